/*
 * Animates a key dropped at a point: it arcs sideways and upward at a random speed and angle, then
 * makes smaller rebounds each time it sinks past its bounce line, then rises or falls onto solid
 * ground. Update runs the bounce phase while isBouncing is set and the settle phase while the
 * static donebouncing flag is set. It checks for pickup every frame, so the key can be collected
 * in mid-air. Pickup raises the score, sets the global key flag and removes the key.
 */
using Otter;
using RalnoTro.entities;
using RalnoTro.Utility;

namespace RalnoTro.objects
{
    internal class DoorKey : Entity
    {
        private Spritemap<string> _spriteMap;

        /// <summary>
        /// Static, so every DoorKey shares one value and other classes can read it. It is cleared
        /// on each bounce frame and set when the fourth bounce ends.
        /// </summary>
        public static bool donebouncing = false;

        public DoorKey(float x, float y, float bounceY) : base()
        {
            X = x;
            Y = y;
            _bounceY = bounceY;

            // The 20x20 hitbox is moved by -10 on both axes to centre it on the key's position.
            SetHitbox(20, 20, (int)Global.Type.KEY);

            Collider.X = -10;
            Collider.Y = -10;


            _spriteMap = new Spritemap<string>("assets/gfx/objects/key.png", 20, 20);
            _spriteMap.Add("spin", new int[] { 0 }, 5, 5);
            _spriteMap.Play("spin");
            _spriteMap.CenterOrigin();
            Layer = -1;
            Graphic = _spriteMap;
        }

        /// <summary>
        /// Random launch speed between 2 and 6, used for sideways motion and for the downward push
        /// near floors.
        /// </summary>
        private double speed = Rand.Float(2, 6);

        /// <summary>
        /// Upward push per frame. It drops by 0.1 each frame, so the key rises, slows, then falls.
        /// Example: starting at 6 with an angle near 1.57, it climbs 6, 5.9, 5.8 pixels and so on,
        /// and starts falling after about 60 frames.
        /// </summary>
        private float decayingnumber = 6;
        /// <summary>
        /// Launch angle in radians. Its cosine is positive below about 1.57 and negative above, so
        /// the angle also decides which side the key drifts to.
        /// </summary>
        private double radianAngle = Rand.Float(0.5f, 2.6f);

        /// <summary>
        /// Bounce stage flags. At most one is true at a time, and none are after the fourth bounce.
        /// </summary>
        private bool firstbounce = true, secondbounce = false, thirdbounce = false, fourthbounce = false;
        private bool activateremove = false;
        private float triggerremove = 50;
        private bool isBouncing = true;
        private float _bounceYOffset = 0;
        private bool isLeft = false;
        private float accel = 0;
        private float _bounceY;
        private bool isDoneRising;

        public override void Update()
        {
            base.Update();

            if (isBouncing)
            {
                // Leaving the play area on either side wraps the key to the opposite edge.
                if (X < 4)
                {
                    X = Global.MW;
                }
                else if (X > Global.MW)
                {
                    X = 4;
                }
                else
                {

                    donebouncing = false;

                    // if we're touching a wall on the side, switch from direction one way to the other
                    Collider collidedWithWall = Collider.Collide(X, Y, (int)Global.Type.SOLID);
                    // Overlapping a SOLID collider reverses the sideways direction.
                    if (collidedWithWall != null)
                    {
                        if (isLeft)
                            isLeft = false;
                        else
                            isLeft = true;

                    }

                    // this one goes left
                    if (isLeft)
                        X += ((float)speed * (float)System.Math.Cos(radianAngle));
                    else
                        X -= ((float)speed * (float)System.Math.Cos(radianAngle));

                    // If a SOLID lies within speed pixels below, the key is moved down by speed;
                    // otherwise it moves by the decaying push.
                    Collider collidedWithBottom = Collider.Collide(X, Y + (float)speed, (int)Global.Type.SOLID);
                    if (collidedWithBottom != null)
                        Y += (float)speed;
                    else
                        Y -= decayingnumber * (float)System.Math.Sin(radianAngle);

                    _spriteMap.Angle += 16;
                    decayingnumber -= 0.1f;

                    // Each time Y passes below _bounceY (spawn Y + 12 when the boss drops it), the
                    // push is reset to a smaller value: 4, then 2, then 1, giving lower rebounds.
                    // The fourth crossing ends the bounce phase.
                    if (Y > _bounceY + _bounceYOffset && firstbounce)
                    {
                        firstbounce = false;
                        secondbounce = true;
                        decayingnumber = 4;
                        SoundManager.PlayRequestedSound(RandomBounceSound(), 0.5f);

                    }
                    else if (Y > _bounceY + _bounceYOffset && secondbounce)
                    {
                        decayingnumber = 2;
                        secondbounce = false;
                        thirdbounce = true;

                        SoundManager.PlayRequestedSound(RandomBounceSound(), 0.5f);
                    }
                    else if (Y > _bounceY + _bounceYOffset && thirdbounce)
                    {
                        decayingnumber = 1;
                        thirdbounce = false;
                        fourthbounce = true;

                        SoundManager.PlayRequestedSound(RandomBounceSound(), 0.5f);
                    }
                    else if (Y > _bounceY + _bounceYOffset && fourthbounce)
                    {
                        fourthbounce = false;
                        activateremove = true;
                        triggerremove = 0;
                        SoundManager.PlayRequestedSound(RandomBounceSound(), 0.5f);
                    }

                    if (activateremove)
                    {

                        // Ends bouncing for good and resets the spin to upright.
                        isBouncing = false;
                        donebouncing = true;

                        _spriteMap.Angle = 0;
                        decayingnumber = 30;
                        triggerremove -= 0.5f;

                        // check if we're colliding with solid or on out of bounds!
                        Collider collision = Collider.Collide(X, Y, (int)Global.Type.SOLID);

                        if (collision == null && !(X < 0) && !(X >= Global.MW) && !(Y < 0) && !(Y >= Global.MH))
                        {
                            Y = Y;
                        }
                        else
                        {
                        }

                    }

                }

            }

            if (donebouncing)
            {

                // A key resting below Y 1927 climbs one pixel per frame until it reaches that
                // line; after that it only falls.
                if (Y > 1927 && !isDoneRising)
                    Y--;
                else
                {
                    isDoneRising = true;
                    Collider collidedWithSolid = Collider.Collide((int)X, (int)Y, (int)Global.Type.SOLID);
                    Collider collidedWithRock = Collider.Collide((int)X, (int)Y, (int)Global.Type.BOTTOMROCK);

                    // The key falls faster each frame while it does not overlap SOLID or
                    // BOTTOMROCK. accel keeps growing while the key rests, so if its support
                    // vanishes it drops at the built-up speed.
                    if (collidedWithSolid != null || collidedWithRock != null)
                        Y += 0;
                    else
                        Y += accel;

                    accel += 0.2f;
                }

            }

            // Runs on every frame, in both phases.
            HandleCollisions();
        }

        private string RandomBounceSound()
        {
            // Values 1 to 9 pick a numbered bounce sound; any other value uses the first.
            switch (Rand.Int(1, 10))
            {
                case 1: return "_keyBounce";
                case 2: return "_keyBounce2";
                case 3: return "_keyBounce3";
                case 4: return "_keyBounce4";
                case 5: return "_keyBounce5";
                case 6: return "_keyBounce6";
                case 7: return "_keyBounce7";
                case 8: return "_keyBounce8";
                case 9: return "_keyBounce9";
                default: return "_keyBounce";
            }
        }

        private string RandomPickupSound()
        {
            // Values 1 to 6 pick a numbered pickup sound; any other value uses the first.
            switch (Rand.Int(1, 6))
            {
                case 1: return "_keyPickup";
                case 2: return "_keyPickup2";
                case 3: return "_keyPickup3";
                case 4: return "_keyPickup4";
                case 5: return "_keyPickup5";
                case 6: return "_keyPickup6";
                default: return "_keyPickup";
            }
        }

        public void HandleCollisions()
        {
            // Any overlap with a PLAYER collider collects the key, and it is removed in the same
            // frame.
            Collider collidedWithPlayer = Collider.Collide((int)X, (int)Y, (int)Global.Type.PLAYER);
            if (collidedWithPlayer != null)
            {
                // destroy key, player gets score!
                Global.Score += 200;
                Global.HasKey = true;
                SoundManager.PlayRequestedSound(RandomPickupSound(), 0.5f);
                Destroy();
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
