using Otter;
using System;
using RalnoTro.Utility;

namespace RalnoTro.entities.MapEntities
{
    /// <summary>
    /// One piece of dug dirt that flies out, bounces four times at the _bounceY line, then falls
    /// until it sits on ground and is removed after deathTimerMax frames, or earlier when a player
    /// touches it.
    /// </summary>
    class FlyingDirt : Entity
    {

        private Spritemap<string> _spriteMap;
        private float _bounceY;
        /// <summary>
        /// Horizontal step per frame is speed * cos(radianAngle), so with 4 to 8 and angles near
        /// pi/2 the sideways drift stays small, e.g. 6 * cos(1.5) is about 0.42.
        /// </summary>
        private double speed = Rand.Float(4, 8);
        private float decayingnumber = 6;
        /// <summary>
        /// Range 0.5 to 2.6 radians gives positive and negative cosines, so the same isLeft flag
        /// can send the piece either way.
        /// </summary>
        private double radianAngle = Rand.Float(0.5f, 2.6f);

        // if hit side, move left or right till the ground again!
        private bool firstbounce = true, secondbounce = false, thirdbounce = false, fourthbounce = false, activateremove = false;
        /// <summary>
        /// Only ever set and lowered once removal starts; nothing reads it to decide removal.
        /// </summary>
        private float triggerremove = 5;
        private bool donebouncing = false;

        private bool isBouncing = true;

        /// <summary>
        /// Added to _bounceY in every bounce test, so raising it lowers the line where bounces
        /// trigger.
        /// </summary>
        private float _bounceYOffset = 0;

        private bool runOnce;

        private bool isLeft = false;

        private float accel = 0;

        //the bound that is set on a tile where we want to despawn the tile, where instead of it falling, it falls until this time is reached, then despawns
        private int deathTimer = 0;
        /// <summary>
        /// Frames to wait while resting on SOLID or BOTTOMROCK, about 5 seconds at 60 frames per
        /// second.
        /// </summary>
        private int deathTimerMax = 300;


        /// <summary>
        /// bounceY is the screen Y below which the piece counts as landing on each bounce.
        /// </summary>
        public FlyingDirt(float x, float y, float bounceY) : base(0f, 0f)
        {
            X = x;
            Y = y;
            _bounceY = bounceY;
            _spriteMap = new Spritemap<string>("assets/gfx/maps/Tiles.png", 32, 32);

            _spriteMap.Add("walkLeft", new[] { 0, 1, 2, 3, 4, 5, 6, 7, 8, 9 }, 7, 7);
            _spriteMap.Add("walkRight", new[] { 0 }, 7, 7);


            // An 8 by 8 hitbox shifted by -4 on both axes so it is centred on X, Y like the sprite
            // origin.
            SetHitbox(8, 8, Global.Type.FLYINGDIRT);

            Collider.X = -4;
            Collider.Y = -4;

            _spriteMap.CenterOrigin();

            _spriteMap.Alpha = 0.5f;
            // The source tile is 32 pixels, so at 0.2 scale the piece draws about 6 pixels wide, a
            // little smaller than its hitbox.
            _spriteMap.Scale = 0.2f;

            _spriteMap.Play("walkLeft");
            Graphic = _spriteMap;


        }

        public override void Update()
        {
            base.Update();

            //on the first update and all only, check if in a solid, if it is remove it.
            //this happens because we generate it inside of the solid.
            if (!runOnce)
            {
                // Only the spawn frame is checked; after that, touching a solid flips direction
                // instead of removing the piece.
                runOnce = true;
                Collider collider = Collider.Collide(X, Y, (int)Global.Type.SOLID);

                if (collider != null)
                {

                    // RemoveSelf does not return here, so the rest of this frame's update still
                    // runs.
                    RemoveSelf();

                }
            }

            // Once bouncing ends this branch is skipped for good, because isBouncing is never set
            // true again.
            if (isBouncing == true)
            {

                //when looping around, we dont want infinite bounces so make sure not to do anything here!
                if (X < 4)
                {
                    // Wraps across the 4 to 720 playfield; the wrap frame does no movement or
                    // bounce check, so a piece cannot bounce again at the edge in the same frame.
                    X = Global.MW;
                }
                else if (X > Global.MW)
                {
                    X = 4;
                }
                else
                {
                    donebouncing = false;
                    // Touching anything flips sideways direction, so hitting a wall sends the
                    // piece back the other way.
                    Collider collider = Collider.Collide(X, Y, (int)Global.Type.SOLID);
                    if (collider != null)
                    {
                        if (isLeft == true)
                        {
                            isLeft = false;
                        }
                        else isLeft = true;
                    }

                    if (isLeft == true)
                        X += (float)speed * (float)Math.Cos(radianAngle);
                    else
                        X -= (float)speed * (float)Math.Cos(radianAngle);

                    // If the ground is one speed step below, the piece drops by speed instead of
                    // rising by the arc.
                    collider = Collider.Collide(X, Y + (float)speed, (int)Global.Type.SOLID);
                    if (collider != null)
                        Y += (float)speed;
                    else
                        Y -= decayingnumber * (float)Math.Sin(radianAngle);


                    //spin baby spin Yahooooooo from fireball script but modified.
                    _spriteMap.Angle += 16;


                    //its a simple gravity script where the speed is constantly dropping.
                    //to add more gravity make a secondary velocity with no limit.

                    decayingnumber -= 0.1f;
                    // Each crossing below the bounce line moves to the next stage and gives a
                    // smaller lift: 6, then 4, 2, 1. Every frame lowers the lift by 0.1, so it
                    // turns negative and the piece falls back.
                    if (Y > _bounceY + _bounceYOffset && firstbounce == true)
                    {
                        firstbounce = false;
                        secondbounce = true;
                        decayingnumber = 4;
                        SoundManager.PlayRequestedSound(RandomBounceSound(), 0.1f);
                    }
                    else if (Y > _bounceY + _bounceYOffset && secondbounce == true)
                    {
                        decayingnumber = 2;
                        secondbounce = false;
                        thirdbounce = true;
                        SoundManager.PlayRequestedSound(RandomBounceSound(), 0.1f);
                    }
                    else if (Y > _bounceY + _bounceYOffset && thirdbounce == true)
                    {
                        decayingnumber = 1;
                        thirdbounce = false;
                        fourthbounce = true;
                        SoundManager.PlayRequestedSound(RandomBounceSound(), 0.1f);
                    }
                    else if (Y > _bounceY + _bounceYOffset && fourthbounce == true)
                    {
                        fourthbounce = false;
                        activateremove = true;
                        triggerremove = 0;
                        SoundManager.PlayRequestedSound(RandomBounceSound(), 0.1f);
                    }


                    // Runs the frame after the fourth bounce is set, and only once, because
                    // isBouncing goes false here.
                    if (activateremove == true)
                    {
                        isBouncing = false;
                        donebouncing = true;
                        _spriteMap.Angle = 0;
                        decayingnumber = 30;
                        triggerremove -= 0.5f;
                        collider = Collider.Collide(X, Y, (int)Global.Type.SOLID);
                        if (collider != null ||
                            X < 0 ||
                            X >= Global.MW ||
                            Y < 0 || Y >= Global.MH)
                        {
                            // Adds 0, so this check has no effect on position.
                            X += 0;
                        }
                    }

                }
            }

            //if we are on top of a bounce and not moving then check collide on a bounce move, 
            if (donebouncing)
            {



                // Position is cast to int, so sub-pixel positions are tested at the truncated
                // whole pixel.
                Collider solidcollider = Collider.Collide((int)X, (int)Y, Global.Type.SOLID);
                Collider rockCollider = Collider.Collide((int)X, (int)Y, Global.Type.BOTTOMROCK);
                //if its a new collider it needs a new system to damage.
                if (solidcollider != null || rockCollider != null)
                {
                    Y += 0;
                    // Landing starts the countdown once, so removal comes deathTimerMax frames
                    // after the piece first touched ground.
                    if (deathTimer == 0)
                        deathTimer = deathTimerMax;

                }
                else
                    Y += accel;

                // Fall speed grows by 0.2 every frame, even while resting, so after leaving a
                // ledge it drops fast.
                accel += 0.2f;



                // In the air the timer is zero until the piece lands, so it keeps falling; it is
                // removed on the frame its countdown runs out.
                if (deathTimer > 0 && --deathTimer == 0)
                    Destroy();


            }



            // Still runs after RemoveSelf above, so a player touching a piece on that frame can
            // score it.
            HandleCollisions();
        }



        private string RandomBounceSound()
        {
            // Rand.Int(1, 9) appears to give 1 to 8; the return after the switch covers any other
            // value.
            switch (Rand.Int(1, 9))
            {
                case 1: return "_ballBounce";
                case 2: return "_ballBounce2";
                case 3: return "_ballBounce3";
                case 4: return "_ballBounce4";
                case 5: return "_ballBounce5";
                case 6: return "_ballBounce6";
                case 7: return "_ballBounce7";
                case 8: return "_ballBounce8";
            }
            return "_ballBounce";
        }


        public void HandleCollisions()
        {
            Collider collider = Collider.Collide((int)X, (int)Y, Global.Type.PLAYER);
            if (collider != null)
            {
                // Each piece can score only once, since Destroy removes it in the same call.
                Global.Score++;
                Global.DirtInHand++;
                SoundManager.PlayRequestedSound("_blip", 1);
                Destroy();
            }
        }

        public void Destroy()
        {
            RemoveSelf();

        }


        public override void Render()
        {
            base.Render();
        }


    }
}
