/*
 * A car that drives down 3 px per update and is removed once it passes y = 960. If its hitbox
 * overlaps a house, lamppost, silver bell or grandma, it adds 20 to the score, may play a bing,
 * flags every tagged object of those kinds, and destroys itself loudly, leaving a DeadCar.
 * Otherwise, touching the player costs health, decided by the scenes on the game stack.
 */
using System;
using System.Collections.Generic;
using Otter;
using Zilch.entities;
using Zilch.Utilities;
using Zilch.Scenes;

namespace Zilch.entities
{
    class CarDown : Entity
    {
        Spritemap<string> _spriteMap;
        bool isDead;
        bool _isLeft;
        Color _color;


        public CarDown(float x, float y, bool isLeft)
        {
            X = x;
            Y = y;
            _isLeft = isLeft;

            // The 40 by 20 hitbox is moved 20 px left so it is centred on X, matching the sprite's
            // centred origin, and spans Y to Y + 20.
            SetHitbox(40, 20, Global.Type.CAR);

            Collider.X = -20;
            Collider.Y = 0;

            _spriteMap = new Spritemap<string>("assets/gfx/entities/carDown.png", 50, 50);
            _spriteMap.Add("drive", new int[] { 0, 1 }, 3, 3);
            _spriteMap.CenterOrigin();
            _spriteMap.Play("drive");

            if (isLeft) _spriteMap.FlippedX = true;

            // The random tint is kept in _color so the DeadCar left behind has the same colour.
            _spriteMap.Color = Color.Random;
            _color = _spriteMap.Color;

            this.Graphic = _spriteMap;

            Layer = 1;
        }

        public override void Update()
        {
            base.Update();


            // From a spawn at Y = -30, Y first exceeds 960 after 331 updates; that exit uses the
            // quiet Destroy, so no DeadCar appears.
            Y += 3;

            //Destroy self if we go outside of the bounds.
            if (Y > 960) Destroy();


            if(AmCollidingWithObjects())
            {
                isDead = true;
                Global.Score += 20;
                // The bing plays only if SwirlingObjects had reached 15; the counter is reset to 0
                // on every hit.
                if (Global.SwirlingObjects >= 15)// add sound to add score boost
                    SoundManager.PlayRequestedSound(RandomBingSound(), 1);
                Global.SwirlingObjects = 0;



                // Every SilverBell, House, Lampost and Grandma carrying its tag is flagged, not
                // only the one hit: BounceY goes 12 px below its Y for bells, 112 for houses and
                // lampposts, and 52 for grandmas.
                List<SilverBell> bells = GetEntities<SilverBell>();
                foreach(SilverBell item in bells)
                {
                    if(item.Collider.HasTag(Global.Type.C_SILVERBELL))
                    {
                        item.CollidedWithPlayer = false;
                        item.SpringSprangSprung = true;
                        item.BounceY = item.Y + 12;
                    }
                }
                List<House> houses = GetEntities<House>();
                foreach (House item in houses)
                {
                    if (item.Collider.HasTag(Global.Type.C_HOUSE))
                    {
                        item.CollidedWithPlayer = false;
                        item.SpringSprangSprung = true;
                        item.BounceY = item.Y + 112;
                    }
                }
                List<Lampost> lampost = GetEntities<Lampost>();
                foreach (Lampost item in lampost)
                {
                    if (item.Collider.HasTag(Global.Type.C_LAMPOST))
                    {
                        item.CollidedWithPlayer = false;
                        item.SpringSprangSprung = true;
                        item.BounceY = item.Y + 112;
                    }
                }
                List<Grandma> grandma = GetEntities<Grandma>();
                foreach (Grandma item in grandma)
                {
                    if (item.Collider.HasTag(Global.Type.C_GRANDMA))
                    {
                        item.CollidedWithPlayer = false;
                        item.SpringSprangSprung = true;
                        item.BounceY = item.Y + 52;
                    }
                }

                Destroy(true);
            }



            // isDead stops a car that hit an object this update from also hurting the player.
            if ( !isDead )
            {
                //If we're colliding with the player...
                Collider collider = Collider.Collide((int)X, (int)Y, Global.Type.PLAYER);
                if (collider != null)
                {
                    Stack<Scene> scene = Global.GAME.Scenes;

                    // Each stacked scene is compared with Global.GAME.GetScene<Forest10>(): a
                    // match takes 1 health, and any other scene sets health to 0. This repeats on
                    // every update the car overlaps the player.
                    foreach (Scene item in scene)
                    {
                        if(item == Global.GAME.GetScene<Forest10>() )
                        {
                            --Global.PlayerHealth;
                        }
                        else
                        {
                            Global.PlayerHealth = 0;
                        }
                    }

                    SoundManager.PlayRequestedSound(RandomYelpSound(), .5f);
                }

            }
        }
        /// <summary>
        /// Probes the hitbox at the current position against all four object tags and returns true
        /// if any one overlaps.
        /// </summary>
        public bool AmCollidingWithObjects()
        {
            //If we're colliding with any of the objects...
            Collider c_collider = Collider.Collide((int)X, (int)Y, Global.Type.C_HOUSE);
            Collider l_collider = Collider.Collide((int)X, (int)Y, Global.Type.C_LAMPOST);
            Collider s_collider = Collider.Collide((int)X, (int)Y, Global.Type.C_SILVERBELL);
            Collider g_collider = Collider.Collide((int)X, (int)Y, Global.Type.C_GRANDMA);


            if (s_collider != null || c_collider != null || l_collider != null || g_collider != null)
                return true;
            else
                return false;
        }



        /// <summary>
        /// A roll of 1 to 7 picks one of seven bing clips; any other roll falls back to "_bing".
        /// </summary>
        string RandomBingSound()
        {
            switch (Rand.Int(1, 8))
            {
                case 1: return "_bing";
                case 2: return "_bing1";
                case 3: return "_bing2";
                case 4: return "_bing3";
                case 5: return "_bing4";
                case 6: return "_bing5";
                case 7: return "_bing6";
            }
            return "_bing";
        }

        /// <summary>
        /// Same scheme with ten yelp clips for rolls 1 to 10.
        /// </summary>
        string RandomYelpSound()
        {
            switch (Rand.Int(1, 11))
            {
                case 1: return "_yelp";
                case 2: return "_yelp1";
                case 3: return "_yelp2";
                case 4: return "_yelp3";
                case 5: return "_yelp4";
                case 6: return "_yelp5";
                case 7: return "_yelp6";
                case 8: return "_yelp7";
                case 9: return "_yelp8";
                case 10: return "_yelp9";
            }
            return "_yelp";
        }

        public override void Render()
        {
            base.Render();
        }
        /// <summary>
        /// Both paths remove the car; a loud one first adds a DeadCar built from X, Y, _isLeft,
        /// _color and Y + 100 to Global.GAME.Scene.
        /// </summary>
        public void Destroy(bool isLoud = false)
        {
            if (isLoud) Global.GAME.Scene.Add(new DeadCar(X, Y, _isLeft, _color, Y + 100));
            RemoveSelf();
        }
    }
}
