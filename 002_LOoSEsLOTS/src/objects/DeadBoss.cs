/*
 * A thrown body that tumbles across the screen, bounces four times on a floor line given at
 * creation, then lies still for a while and disappears. Update holds a small state machine. While
 * bouncing, vertical speed decays each frame, and each landing advances a chain of flags with a
 * smaller restart speed and a random bounce sound. After the fourth landing, rotation stops and a
 * life counter takes over until removal.
 */
using LOoSE_sLOTS.entities;
using LOoSE_sLOTS.Utilities;
using Otter;
using System;
using static Otter.Graphic;

namespace LOoSE_sLOTS.objects
{
    class DeadBoss : Entity
    {
        Spritemap<string> _spriteMap;
        /// <summary>
        /// Horizontal speed and launch angle are random per body. With the angle between 0.5 and
        /// 2.6 radians, sin is positive, so the first move is upward, and cos changes sign near
        /// 1.57, which picks left or right.
        /// </summary>
        private double speed = Rand.Float(2.0f, 6.0f);
        /// <summary>
        /// Vertical speed; it shrinks by 0.1 each frame, so the body rises, slows, then falls once
        /// the value turns negative.
        /// </summary>
        private float decayingnumber = 6f; 
        private double radianAngle = Rand.Float(0.5f, 2.6f); //in radians of course
        /// <summary>
        /// The bounce flags advance one per landing; the fourth landing sets activateremove.
        /// </summary>
        private bool firstbounce = true;
        private bool secondbounce = false;
        private bool thirdbounce = false;
        private bool fourthbounce = false;
        private bool activateremove = false;
        private float triggerremove = 50f;
        private bool isBouncing = true;
        /// <summary>
        /// The floor line: a landing is any frame where Y is greater than _bounceY + _yo.
        /// </summary>
        private float _bounceY;
        private float _yo = 0f;
        /// <summary>
        /// Kept per body, so each one counts down its own life once it has stopped bouncing.
        /// </summary>
        public bool donebouncing = false;
        private bool isLeft = false;
        /// <summary>
        /// Frames the body stays still after its last bounce before it is removed.
        /// </summary>
        private int life = 300;

        public DeadBoss(float x, float y, float bounceY) : base()
        {
            X = x;
            Y = y;
            _bounceY = bounceY;

            SetHitbox(8, 8, (int)Global.Type.DEADBOSS);
            Collider.X = -4f;
            Collider.Y = -4f;

            _spriteMap = new Spritemap<string>("assets/gfx/entities/sniper.png", 50, 50);
            // Only frame 14 of the sniper sheet is used; the tumble comes from rotating that
            // frame.
            _spriteMap.Add("spin", new int[] { 14 }, 2, 2);
            _spriteMap.Play("spin", true);
            _spriteMap.CenterOrigin();
            Layer = 1;
            Graphic = _spriteMap;
        }

        public override void Update()
        {
            base.Update();

            if (isBouncing)
            {
               
                // Horizontal wrap: leaving past the left edge moves the body to X 1435, and past
                // 1440 to X 1; no other motion happens on that frame.
                if (X < 0)
                    X = 1435;
                else if (X >= 1440)
                    X = 1;
                else
                {
                    donebouncing = false;
                    var collider = Collider.Collide(X, Y, (int)Global.Type.DEADBOSS);
                    if (collider != null)
                        X += 0;

                    // isLeft flips the horizontal sign; while it is false, an angle under about
                    // 1.57 radians (cos positive) moves the body left.
                    if (isLeft)
                        X += (float)(speed * (Math.Cos(radianAngle)));
                    else
                        X -= (float)(speed * (Math.Cos(radianAngle)));

                    // With sin at 1 and the value starting at 6, the upward steps are 6, 5.9, 5.8
                    // and so on, and they sum to zero after 121 frames, so a body launched from
                    // the floor lands again after about 121 frames.
                    Y -= (float)(decayingnumber * (Math.Sin(radianAngle)));
                    _spriteMap.Angle += 16f;
                    decayingnumber = decayingnumber - .1f;
                   
                    if (Y > _bounceY + _yo && firstbounce)
                    {

                        firstbounce = false;
                        secondbounce = true;
                        // Each later hop starts from a lower speed, 4, then 2, then 1, so the hops
                        // shrink.
                        decayingnumber = 4f;

                        SoundManager.PlayRequestedSound(RandomBounceSound(), .4f);
                    }
                    else if (Y > _bounceY + _yo && secondbounce)
                    {

                        decayingnumber = 2f;
                        secondbounce = false;
                        thirdbounce = true;

                        SoundManager.PlayRequestedSound(RandomBounceSound(), .4f);
                    }

                    else if (Y > _bounceY + _yo && thirdbounce)
                    {
                        decayingnumber = 1f;
                        thirdbounce = false;
                        fourthbounce = true;

                        SoundManager.PlayRequestedSound(RandomBounceSound(), .4f);
                    }
                    else if (Y > _bounceY + _yo && fourthbounce)
                    {
                        // The fourth landing starts the stop; on the same frame the block below
                        // ends the bouncing.
                        fourthbounce = false;
                        activateremove = true;
                        triggerremove = 30f;

                        SoundManager.PlayRequestedSound(RandomBounceSound(), .4f);
                    }
                    // Resetting the angle leaves the body upright, and clearing isBouncing sends
                    // later updates to the life countdown.
                    if (activateremove)
                    {
                        isBouncing = false;
                        donebouncing = true;

                        _spriteMap.Angle = 0;
                        decayingnumber = 0f;
                        triggerremove -= .5f;


                        var collider1 = Collider.Collide(X, Y, (int)Global.Type.DEADBOSS);
                        if (collider1 != null || X < 0 || X >= 1440 || Y < 0 || Y >= 960)
                        {
                            X += 0f;

                        }
                    }
                }
            }
            else if (donebouncing)
            {
                // Counts down 300 frames, then removes the body.
                if (life > 0)
                    life--;

                if (life <= 0)
                    Destroy();
            }
        }

        /// <summary>
        /// Chooses one of twenty bounce sound names, which the landings play at volume 0.4.
        /// </summary>
        private string RandomBounceSound()
        {
            switch (Rand.Int(1, 21))
            {
                case 1:
                    return "_coinBounce";
                case 2:
                    return "_coinBounce2";
                case 3:
                    return "_coinBounce3";
                case 4:
                    return "_coinBounce4";
                case 5:
                    return "_coinBounce5";
                case 6:
                    return "_coinBounce6";
                case 7:
                    return "_coinBounce7";
                case 8:
                    return "_coinBounce8";
                case 9:
                    return "_coinBounce9";
                case 10:
                    return "_coinBounce10";
                case 11:
                    return "_coinBounce11";
                case 12:
                    return "_coinBounce12";
                case 13:
                    return "_coinBounce13";
                case 14:
                    return "_coinBounce14";
                case 15:
                    return "_coinBounce15";
                case 16:
                    return "_coinBounce16";
                case 17:
                    return "_coinBounce17";
                case 18:
                    return "_coinBounce18";
                case 19:
                    return "_coinBounce19";
                case 20:
                    return "_coinBounce20";
                default:
                    return "_coinBounce";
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
