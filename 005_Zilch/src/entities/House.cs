/*
 * A randomly tinted house that swirls around the player and is later thrown, bouncing until it
 * settles. Another part of the program sets CollidedWithPlayer: while it is true, the house's tag
 * is swapped for the swirl tag and the house orbits above the player on an ellipse that widens
 * with Global.SwirlingObjects. Once CollidedWithPlayer is false and SpringSprangSprung is set, the
 * house flies off at a random speed and angle, spinning. It passes through four bounce stages,
 * each playing a random bounce sound. It then takes back its house tag and rerolls its flight
 * state, ready to be thrown again.
 */
using Otter;
using Zilch.Utilities;
using System;

namespace Zilch.entities
{
    internal class House : Entity
    {
        private Spritemap<string> _spriteMap;
        // SilverBell, Lampost and Grandma are houses with their own tags, sprite and size.
        private Global.Type _tag;
        /// <summary>
        /// Tag carried while the house swirls; it is traded with _tag on entering and leaving the
        /// swirl.
        /// </summary>
        private Global.Type _swirlTag;

        /// <summary>
        /// While true, Update only runs the orbit and never looks at SpringSprangSprung.
        /// </summary>
        public bool CollidedWithPlayer;
        /// <summary>
        /// Turns on the thrown flight; Update clears it after the fourth bounce stage.
        /// </summary>
        public bool SpringSprangSprung;

        /// <summary>
        /// The angle advances by 0.1 radians per update, yet the wrap check compares it against 360
        /// as if it were degrees; the wrap itself keeps the same point on the circle.
        /// </summary>
        private double angle = Rand.Angle;
        /// <summary>
        /// Horizontal step per update, rerolled in 2 to 6 for each flight.
        /// </summary>
        private double speed = Rand.Float(2f, 6f);
        /// <summary>
        /// Vertical speed: it moves the house up while positive, loses 0.1 per update, and is reset
        /// on each bounce.
        /// </summary>
        private float decayingnumber = 6;
        /// <summary>
        /// Launch angle of about 29 to 149 degrees, so its sine is positive and the flight starts
        /// upward.
        /// </summary>
        private double radianAngle = Rand.Float(0.5f, 2.6f);

        /// <summary>
        /// Bounce stage flags, of which at most one is set at a time; they advance first, second,
        /// third, fourth, then activateremove.
        /// </summary>
        private bool firstbounce = true;
        private bool secondbounce = false;
        private bool thirdbounce = false;
        private bool fourthbounce = false;
        private bool activateremove = false;
        private float triggerremove = 50f;

        public bool donebouncing = false;

        public float BounceY = 12;
        private float _yo = 0;
        private bool isLeft = false;

        /// <summary>
        /// A plain house uses the 100x100 image with the HOUSE and C_HOUSE tags; the protected
        /// constructor lets other house kinds pass their own values.
        /// </summary>
        public House(float x, float y) : this(x, y, Global.Type.HOUSE, Global.Type.C_HOUSE, "assets/gfx/objects/House.png", 100, 100)
        {
        }

        protected House(float x, float y, Global.Type tag, Global.Type swirlTag, string image, int width, int height) : base()
        {
            this.X = x;
            this.Y = y;
            _tag = tag;
            _swirlTag = swirlTag;

            // The hitbox is the sprite's size (100x100 for a house), shifted by half its size so
            // it stays centred on the centred sprite origin.
            this.SetHitbox(width, height, tag);
            this.Collider.X = -width / 2;
            this.Collider.Y = -height / 2;

            this._spriteMap = new Spritemap<string>(image, width, height);
            this._spriteMap.Add("main", new int[] { 0 }, 16f, 16f);
            this._spriteMap.CenterOrigin();
            this._spriteMap.Play("main", true);
            // Each instance gets its own random tint.
            this._spriteMap.Color = Color.Random;
            this._spriteMap.FlippedX = false;
            this.Graphic = this._spriteMap;

            Layer = 1;
        }

        public override void Update()
        {
            base.Update();

            if (this.CollidedWithPlayer)
            {
                // The tag is swapped on every swirling update, so colliders looking for the house
                // tag stop finding it.
                Collider.RemoveTag(_tag);
                Collider.AddTag(_swirlTag);
                // The orbit radius follows the swirl count, capped at 50.
                if (Global.SwirlingObjects < 50)
                {
                    // The horizontal radius is twice the count and the vertical radius half of it;
                    // with 10 objects the house stays within ±20 by ±5 of a point 40 above the
                    // player. A random 0.1 to 0.5 radian jitter is added each update.
                    X = Global.PlayerX + (Global.SwirlingObjects * (float)Math.Cos(angle + Rand.Float(0.1f, 0.5f)) * 2f);
                    Y = (Global.PlayerY - 40) + (Global.SwirlingObjects * (float)Math.Sin(angle + Rand.Float(0.1f, 0.5f)) / 2f);
                }
                else
                {
                    X = Global.PlayerX + (50 * (float)Math.Cos(angle + Rand.Float(0.1f, 0.5f)) * 2f);
                    Y = (Global.PlayerY - 40) + (50 * (float)Math.Sin(angle + Rand.Float(0.1f, 0.5f)) / 2f);
                }

                angle += 0.1f;
                if (angle >= 360.0d)
                    angle %= 2 * Math.PI;
            }
            else
            {
                if (SpringSprangSprung)
                {
                    Collider.RemoveTag(_swirlTag);

                    if (X < 0)
                    {
                        // Bounce on the left wall.
                        X += 5;

                        // The angle turns by 90 degrees through a degree round trip; for example,
                        // 1.0 rad (57.3°) becomes 147.3° (2.57 rad), and the cosine flips from
                        // +0.54 to −0.84, which reverses the horizontal motion.
                        float radianToDegree = MathHelper.ToDegrees((float)radianAngle);
                        radianAngle = MathHelper.ToRadians(radianToDegree + 90);
                    }
                    else if (X >= 1440)
                    {
                        // Bounce on the right wall.
                        X -= 5;

                        float radianToDegree = MathHelper.ToDegrees((float)radianAngle);
                        radianAngle = MathHelper.ToRadians(radianToDegree - 90);
                    }
                    else
                    {
                        donebouncing = false;

                        Collider colliding = this.Collider.Collide(this.X, this.Y, 0);
                        if (colliding != null)
                        {
                            X += 0f;
                        }

                        // isLeft chooses the sign of the horizontal step; when false, X moves by
                        // minus speed times cos.
                        if (isLeft)
                            X += (float)speed * (float)Math.Cos(radianAngle);
                        else
                            X -= (float)speed * (float)Math.Cos(radianAngle);

                        Y -= decayingnumber * (float)Math.Sin(radianAngle);

                        // Spins the sprite 16 degrees per update while in flight.
                        this._spriteMap.Angle = this._spriteMap.Angle + 16;

                        // Starting from 6, the vertical speed reaches 0 after 60 updates, and the
                        // house then starts moving down.
                        decayingnumber -= 0.1f;

                        // _yo is 0 here, so each update with Y past BounceY moves one stage on and
                        // resets the vertical speed to 4, 2, then 1.
                        if (Y > BounceY + _yo && firstbounce)
                        {
                            firstbounce = false;
                            secondbounce = true;
                            decayingnumber = 4f;

                            SoundManager.PlayRequestedSound(RandomBounceSound(), 1f);
                        }
                        else if (Y > BounceY + _yo && secondbounce)
                        {
                            decayingnumber = 2f;
                            secondbounce = false;
                            thirdbounce = true;

                            SoundManager.PlayRequestedSound(RandomBounceSound(), 1f);
                        }
                        else if (Y > BounceY + _yo && thirdbounce)
                        {
                            decayingnumber = 1f;
                            thirdbounce = false;
                            fourthbounce = true;

                            SoundManager.PlayRequestedSound(RandomBounceSound(), 1f);
                        }
                        else if (Y > BounceY + _yo && fourthbounce)
                        {
                            fourthbounce = false;
                            activateremove = true;
                            triggerremove = 30f;

                            SoundManager.PlayRequestedSound(RandomBounceSound(), 1f);
                        }

                        // Ends the flight: the tag and upright sprite come back, and speed, angle,
                        // vertical speed and stage flags are rerolled or reset for the next throw.
                        if (activateremove)
                        {
                            Collider.AddTag(_tag);
                            SpringSprangSprung = false;
                            donebouncing = true;

                            this._spriteMap.Angle = 0;

                            triggerremove -= 0.5f;

                            speed = Rand.Float(2f, 6f);
                            decayingnumber = 6;
                            radianAngle = Rand.Float(0.5f, 2.6f);

                            firstbounce = true;
                            secondbounce = false;
                            thirdbounce = false;
                            fourthbounce = false;
                            activateremove = false;
                            donebouncing = false;

                            _yo = 0;
                            Collider collider = this.Collider.Collide(X, Y, 0);
                            if (collider != null || X < 0 || X >= 1440 || Y < 0 || Y >= 960)
                            {
                                X += 0f;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Cases 2 to 7 map to the numbered sound names; case 1 and any other value return the base
        /// name.
        /// </summary>
        private string RandomBounceSound()
        {
            switch (Rand.Int(1, 8))
            {
                case 1:
                    return "_randomBounce";

                case 2:
                    return "_randomBounce1";

                case 3:
                    return "_randomBounce2";

                case 4:
                    return "_randomBounce3";

                case 5:
                    return "_randomBounce4";

                case 6:
                    return "_randomBounce5";

                case 7:
                    return "_randomBounce6";

                default:
                    return "_randomBounce";
            }
        }

        public override void Render()
        {
            base.Render();
        }

        public void Destroy()
        {
            base.RemoveSelf();
        }
    }
}
