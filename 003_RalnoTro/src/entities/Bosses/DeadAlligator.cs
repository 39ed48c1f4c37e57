/*
 * Animates a defeated boss being thrown. The sprite spins, moves sideways at a random speed and
 * angle, and wraps between X of 4 and Global.MW. It falls back past a floor line four times, each
 * rebound weaker than the last. After the fourth crossing it stops upright and is removed 300
 * updates later. Update runs the whole sequence through one-shot stage flags, and a public static
 * flag shared by every instance tells whether bouncing is over.
 */
using System;
using Otter;
using RalnoTro.entities.Controllers;

namespace RalnoTro.entities.Bosses
{
    class DeadAlligator : Entity
    {

        private const uint hidingSpotLeftX = 0;
        /// <summary>
        /// Past either bound the sprite reappears at the other; the left one is used 4 units in.
        /// </summary>
        private const uint hidingSpotRightX = Global.MW;

        private Spritemap<string> _spriteMap;
        private float _bounceY;

        private bool isBouncing = true;

        private float _bounceYOffset = 0;

        private bool isLeft = false;

        /// <summary>
        /// The sideways step is speed times cos(radianAngle), which runs from about 0.88 to about
        /// -0.86 over this range, so the real direction depends on the angle as well as isLeft;
        /// speed 4 at angle 0.5 moves about 3.5 units.
        /// </summary>
        private double speed = Rand.Float(2, 6);
        /// <summary>
        /// Y falls by this times sin(radianAngle), which is positive over the whole range, and this
        /// drops 0.1 per update, so from 6 the sprite rises for 60 updates before sinking.
        /// </summary>
        private float decayingnumber = 6; // starts bouncing
        private double radianAngle = Rand.Float(.5f, 2.6f);
        private int life = 300;

        /// <summary>
        /// Any instance still bouncing sets this false every update, which holds a landed
        /// instance's countdown until none is bouncing.
        /// </summary>
        public static bool donebouncing = false;

        float triggerremove = 50;
        bool activateremove = false;
        bool firstbounce = true;
        bool secondbounce = false;
        bool thirdbounce = false;
        bool fourthbounce = false;

        public DeadAlligator(float x, float y, float bounceY) : base(0, 0)
        {
            X = x;
            Y = y;
            _bounceY = bounceY;

            SetHitbox(100, 100, (int)GameTags.enemyKillBox);

            Collider.X = 0;
            Collider.Y = 0;

            _spriteMap = new Spritemap<string>("assets/gfx/enemies/bossOne.png", 100, 100);
            _spriteMap.Add("spin", new int[1] { 2 }, 2, 2);
            _spriteMap.Play("spin");
            _spriteMap.CenterOrigin();

            Layer = 1;
            Graphic = _spriteMap;
        }

        public override void Update()
        {
            base.Update();

            if (isBouncing)
            {
                // A wrap takes the whole update; no movement runs on that frame.
                if (X < hidingSpotLeftX + 4)
                {
                    X = hidingSpotRightX;
                }
                else if (X > hidingSpotRightX)
                {
                    X = hidingSpotLeftX + 4;
                }
                else
                {

                    donebouncing = false;
                    //Collide with walls
                    Collider xWallCollison = Collider.Collide(X, Y, (int)GameTags.room);
                    if (xWallCollison != null)
                    {
                        if (isLeft)
                        {
                            isLeft = false;
                        }
                        else
                        {
                            isLeft = true;
                        }
                    }

                    if (isLeft)
                    {
                        X += (float)speed * (float)Math.Cos(radianAngle);
                    }
                    else
                    {
                        X -= (float)speed * (float)Math.Cos(radianAngle);
                    }

                    Collider yWallCollison = Collider.Collide(X, Y + (float)speed, (int)GameTags.room);
                    if (yWallCollison != null)
                    {
                        Y += (float)(speed);
                    }
                    else
                    {
                        Y -= decayingnumber * (float)Math.Sin(radianAngle);
                    }
                    _spriteMap.Angle += 16;

                    decayingnumber -= .1f;

                    // Each crossing of the floor line starts a lower bounce, with lift 4, then 2,
                    // then 1. The else-if chain advances only one stage per update, and the fourth
                    // crossing ends bouncing.
                    if(Y > _bounceY + _bounceYOffset && (firstbounce))
                    {
                        firstbounce = false;
                        secondbounce = true;
                        decayingnumber = 4;
                    }
                    else if (Y > _bounceY + _bounceYOffset && (secondbounce))
                    {
                        decayingnumber = 2;
                        secondbounce = false;
                        thirdbounce = true;
                    }
                    else if (Y > _bounceY + _bounceYOffset && (thirdbounce))
                    {
                        decayingnumber = 1;
                        thirdbounce = false;
                        fourthbounce = true;
                    }
                    else if (Y > _bounceY + _bounceYOffset && (fourthbounce))
                    {
                        fourthbounce = false;
                        activateremove = true;
                        triggerremove = 0;
                    }



                    // Runs only once, in the update of the fourth crossing, since clearing
                    // isBouncing keeps later updates out of this branch.
                    if (activateremove)
                    {

                        isBouncing = false;
                        donebouncing = true;

                        _spriteMap.Angle = 0;

                        decayingnumber = 30;

                        triggerremove -= .5f;

                        Collider outofBoundY = Collider.Collide(X, Y, (int)GameTags.room);
                        if (!(outofBoundY is null && !(X < 0 || X >= Global.MW || Y < 0 || Y >= Global.MH)))
                        {
                            X += 0;
                        }
                    }
                }
            }
            else if (donebouncing)
            {
                // Removal follows 300 counted updates after landing.
                if (life > 0)
                    life -= 1;
                if (life <= 0)
                {
                    Destroy();
                }
            }
        }

        public override void Render()
        {
            base.Render();
        }

        public void Destroy()
        {

            RemoveSelf();
        }
    }

}
