/*
 * Animates one collectible gem from a burst: it flies sideways and upward with a random speed and
 * angle, loses height each frame, and makes smaller rebounds each time it sinks below its bounce
 * line. It then settles onto solid ground. Update handles the bounce phase while isBouncing holds,
 * the settling phase once this gem's donebouncing flag is set, and a pickup check on every frame.
 * Picking the gem up adds score and gem counts, plays a bell sound and removes the gem.
 */
using Otter;
using RalnoTro.entities;
using RalnoTro.Utility;

namespace RalnoTro.objects
{
    internal class Gem : Entity
    {
        private Spritemap<string> _spriteMap;

        /// <summary>
        /// Each gem's own; the boss drops 100 at once, and each settles and falls when its own
        /// bouncing ends.
        /// </summary>
        public bool donebouncing = false;

        public Gem(float x, float y, float bounceY) : base()
        {
            X = x;
            Y = y;
            _bounceY = bounceY;

            // The 8x8 hitbox is offset by -4 so it is centred on the gem; the drawn sprite is
            // 12x12 with a centred origin.
            SetHitbox(8, 8, (int)Global.Type.ITEM);

            Collider.X = -4;
            Collider.Y = -4;


            _spriteMap = new Spritemap<string>("assets/gfx/objects/gem.png", 12, 12);
            // Four-frame spin cycle that plays frame 1 again between frames 0 and 2.
            _spriteMap.Add("spin", new int[] { 0, 1, 2, 1 }, 5, 5);
            _spriteMap.Play("spin");
            _spriteMap.CenterOrigin();
            Layer = 1;
            Graphic = _spriteMap;
        }

        /// <summary>
        /// Launch speed between 2 and 6, fixed per gem, so gems from the same burst spread apart.
        /// </summary>
        private double speed = Rand.Float(2, 6);

        /// <summary>
        /// Upward push, lowered by 0.1 each frame; once it turns negative the gem falls. Example:
        /// starting at 6 with a sine near 1, the gem peaks after roughly 60 frames.
        /// </summary>
        private float decayingnumber = 6;
        /// <summary>
        /// Launch angle in radians. Its cosine is positive below about 1.57 and negative above, so
        /// it chooses the drift side as well as the height.
        /// </summary>
        private double radianAngle = Rand.Float(0.5f, 2.6f);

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
                // Going past either side edge wraps the gem to the other side.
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
                    // Touching a SOLID collider flips the sideways direction.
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

                    // With solid ground within speed pixels below, the gem is moved down by speed
                    // instead of lifted.
                    Collider collidedWithBottom = Collider.Collide(X, Y + (float)speed, (int)Global.Type.SOLID);
                    if (collidedWithBottom != null)
                        Y += (float)speed;
                    else
                        Y -= decayingnumber * (float)System.Math.Sin(radianAngle);

                    // Spins 16 degrees per bouncing frame; the angle is reset to 0 when bouncing
                    // ends.
                    _spriteMap.Angle += 16;
                    decayingnumber -= 0.1f;

                    // Crossing below _bounceY (spawn Y + 12 when the boss drops it) resets the
                    // push to 4, then 2, then 1, so each rebound is lower. The fourth crossing
                    // ends bouncing.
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

                        // Once isBouncing is false, this block never runs again, so these resets
                        // happen only once.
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

                // Gems resting below Y 1927 move up one pixel per frame until they reach that
                // line; after that they only fall.
                if (Y > 1927 && !isDoneRising)
                    Y--;
                else
                {
                    isDoneRising = true;
                    Collider collidedWithSolid = Collider.Collide((int)X, (int)Y, (int)Global.Type.SOLID);
                    Collider collidedWithRock = Collider.Collide((int)X, (int)Y, (int)Global.Type.BOTTOMROCK);

                    // Acceleration grows by 0.2 every frame, even while the gem rests on SOLID or
                    // BOTTOMROCK, so a gem whose support disappears drops at the built-up speed.
                    if (collidedWithSolid != null || collidedWithRock != null)
                        Y += 0;
                    else
                        Y += accel;

                    accel += 0.2f;
                }

            }

            // Checked on every frame, so gems can be caught in flight.
            HandleCollisions();
        }

        private string RandomBounceSound()
        {
            // Values 1 to 9 choose a numbered bounce sound; any other value uses the first.
            switch (Rand.Int(1, 10))
            {
                case 1: return "_gemBounce";
                case 2: return "_gemBounce2";
                case 3: return "_gemBounce3";
                case 4: return "_gemBounce4";
                case 5: return "_gemBounce5";
                case 6: return "_gemBounce6";
                case 7: return "_gemBounce7";
                case 8: return "_gemBounce8";
                case 9: return "_gemBounce9";
                default: return "_gemBounce";
            }
        }

        public void HandleCollisions()
        {

            // Overlap with a PLAYER collider collects the gem: the score rises by 2 and both gem
            // counters rise by 1.
            Collider collidedWithPlayer = Collider.Collide((int)X, (int)Y, (int)Global.Type.PLAYER);
            if (collidedWithPlayer != null)
            {
                // destroy gem, player gets score!
                Global.Score += 2;
                Global.GemsInHand++;
                Global.TotalGemsCollected++;

                // Picks one of two bell sounds, both played at the same volume.
                int number = Rand.Int(0, 2);

                if (number == 0)
                    SoundManager.PlayRequestedSound("_bellClunk", 0.3f);
                else
                    SoundManager.PlayRequestedSound("_bellClunk2", 0.3f);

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
