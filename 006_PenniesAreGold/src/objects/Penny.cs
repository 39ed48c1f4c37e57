/*
 * A penny drifts slowly while it overlaps other pennies, is shoved off walls, and is clamped to a
 * fixed level rectangle. Overlap with other pennies is only re-checked when randomTimer runs out,
 * so the cached flag drives movement between checks. GetAngle sets both the drift heading and, as
 * a side effect, the opposite heading used for the wall shove.
 */
using Otter;
using System;

namespace PenniesAreGold.objects {
    class Penny: Entity {
        private Spritemap<String> _spriteMap;
        private Rectangle rect;
        private double angleInRadians = 1;
        private double reverseAngleInRadians = 1;

        private int firstTimer = 100;
        /// <summary>
        /// The first overlap check comes within the first 1 to 50 updates; later checks are spaced
        /// 300 to 1000 updates apart.
        /// </summary>
        private int randomTimer = Rand.Int(1, 50);
        /// <summary>
        /// Cached overlap result, refreshed only when randomTimer reaches zero.
        /// </summary>
        private bool _amICollidingWithCoins = false;

        public Penny(float x, float y) : base() {
            X = x;
            Y = y;

            // Tagged PENNY, the same type AmICollidingWithCoins searches for.
            SetHitbox(3, 3, (int)Global.Type.PENNY); //allow collision to coins.
            Collider.X = -2;
            Collider.Y = 0;

            rect = new Rectangle((int)X, (int)Y, 10, 10);

            _spriteMap = new Spritemap<string>("assets/gfx/objects/penny.png", 10, 10);
            _spriteMap.Add("spin", new int[] {0, 1, 2, 3, 4, 5, 6, 7}, 5, 5);
            _spriteMap.Add("roll", new int[] {7, 6, 5, 4, 3, 2, 1, 0}, 7, 7);
            _spriteMap.Play("spin", true);
            _spriteMap.CenterOrigin();

            Graphic = _spriteMap;

            angleInRadians = GetAngle(Rand.Float(0, 359)); //random at start
        }

        public override void Update()
        {
            base.Update();

            if (randomTimer <= 0) {
                randomTimer = Rand.Int(300, 1000);
                _amICollidingWithCoins = AmICollidingWithCoins(Collider);
            }

            #region Random movement

            if (_amICollidingWithCoins) {
                float speed = 0.2f;
                X -= speed * (float) Math.Cos(angleInRadians);
                Y -= speed * (float) Math.Sin(angleInRadians);
                ChangeAnimTo("roll");
            }

            // walls
            Collider collision = Collider.Collide(X, Y, (int)Global.Type.SOLID); //walls
            if (collision != null) {
                float speed = 10;
                // The reverse angle is the heading plus 180 degrees, so this shove opposes the
                // drift: a heading of 0 drifts X by -0.2 but shoves it by +10.
                X -= speed * (float) Math.Cos(reverseAngleInRadians);
                Y -= speed * (float) Math.Sin(reverseAngleInRadians);
                ChangeAnimTo("roll");
            }


            if (firstTimer > 0)
                firstTimer--;

            // A new heading is picked only while overlapping; otherwise firstTimer stays at zero
            // and a reroll happens on the first overlapping update.
            if (firstTimer <= 0) {
                //random direction
                if (_amICollidingWithCoins) {
                    angleInRadians = GetAngle(Rand.Float(0, 359));
                    firstTimer = Rand.Int(3, 40);
                }
            }

            if (randomTimer > 0)
                randomTimer--;

            #endregion

            // keep inside the level bounds
            if (X < 16)
                X = 16;
            else if (X > 2864)
                X = 2864;

            if (Y <= 16)
                Y = 16;
            else if (Y > 1904)
                Y = 1904;
        }

        public bool AmICollidingWithCoins(Collider c) {
            Collider collision = c.Collide(X, Y, (int)Global.Type.PENNY);
            if (collision != null) //coins
                return true;
            return false;
        }

        /// <summary>
        /// Takes degrees and returns radians, and also stores the heading plus 180 degrees.
        /// </summary>
        public double GetAngle(float angle) {
            double angleInRadians = MathHelper.ToRadians(angle);
            reverseAngleInRadians = MathHelper.ToRadians(angle + 180);
            return angleInRadians;
        }

        public void ChangeAnimTo(string desiredAnimation) {
            // Skipping an already playing animation keeps it from restarting every frame.
            if (_spriteMap.CurrentAnim != desiredAnimation) {
                _spriteMap.Play(desiredAnimation, true);
            }
        }

        public void Destroy() {
            RemoveSelf();
        }

        public override void Render()
        {
            base.Render();
        }
    }
}
