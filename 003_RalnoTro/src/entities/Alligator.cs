/*
 * Drives a boss enemy that, each frame, either scans for the nearest player or walks along a
 * stored heading, bites the player on contact, and on death scatters loot before removing itself.
 * Update is the single driver. ScanAllTargets fills closestPlayer, and GetDirection turns it into
 * angleInRadians, which the movement branches follow until a periodic rescan clears the target.
 * The collision helpers also set state: AmCollidingWithAnything writes isHittingTarget and
 * AmICollidingWithMyFriends writes friendCollider, and later steps in the same frame read both.
 * Subclasses pass their own tag and sprite and override the speed, health, sound and body members.
 */
using System;
using System.Collections.Generic;
using Otter;
using RalnoTro.entities.Bosses;
using RalnoTro.objects;
using RalnoTro.Utility;

namespace RalnoTro.entities
{
    internal class Alligator : Entity
    {
        private Spritemap<string> _spriteMap;

        private Entity closestPlayer;
        private Collider friendCollider;
        private bool isDead;

        private bool isSeekingTarget = true;

        /// <summary>
        /// ScanAllTargets only accepts players at or within this distance. The bound shrinks to
        /// each closer match and is reset to 1670 at every rescan.
        /// </summary>
        private float closestDistance = 1650;

        /// <summary>
        /// Both movement branches use this heading. They subtract its cosine and sine from the
        /// position, so it points from the player back toward this boss.
        /// </summary>
        private double angleInRadians = 1;
        private bool isHittingTarget = false;

        /// <summary>
        /// Frames until the target is dropped and a fresh scan begins.
        /// </summary>
        private int scanAgain = 100;

        private float bossX = 0;
        private float bossY = 0;
        /// <summary>
        /// Frames until a random heading may be chosen; a new heading is only picked while
        /// friendCollider is non-null.
        /// </summary>
        private int headingTimer = 10;

        /// <summary>
        /// Counts down while biting; another bite lands once it reaches zero.
        /// </summary>
        private int hitTimer = 50;

        /// <summary>
        /// Lets the first frame of a contact bite at once; it is reset to true whenever the boss
        /// moves freely.
        /// </summary>
        private bool isFirstContact = true;

        /// <summary>
        /// Set on death. From then on, Update only runs the end timer and skips all movement and
        /// biting.
        /// </summary>
        private bool isAllowedToDie = false;

        /// <summary>
        /// Frames between death and removal, counted down by one per frame.
        /// </summary>
        private int endGameTimer = 400;

        // The boss's own tag; PrairieDog and Ghost pass theirs, with their sprite.
        private int bossTag;

        /// <summary>
        /// The default boss is tagged NONSOLID, so its friend checks look for other NONSOLID
        /// colliders.
        /// </summary>
        public Alligator(float x, float y) : this(x, y, (int)Global.Type.NONSOLID, "assets/gfx/enemies/bossOne.png")
        {
        }

        protected Alligator(float x, float y, int tag, string sprite) : base()
        {
            X = x;
            Y = y;
            bossTag = tag;

            // The 50x50 hitbox is shifted by -20 on both axes, so it sits near the centre of the
            // 100x100 sprite, whose origin is centred below.
            SetHitbox(50, 50, tag);
            Collider.X = -20;
            Collider.Y = -20;

            _spriteMap = new Spritemap<string>(sprite, 100, 100);
            _spriteMap.Add("walk", new int[] { 0 }, 5, 5);
            _spriteMap.Add("attack", new int[] { 1, 0 }, 15, 15);
            _spriteMap.Add("dead", new int[] { 2 }, 15, 15);

            _spriteMap.Play("walk");

            _spriteMap.CenterOrigin();

            Graphic = _spriteMap;
        }

        public override void Update()
        {
            base.Update();

            bossX = X;
            bossY = Y;

            if (isAllowedToDie)
            {
                if (isDead && endGameTimer > 0)
                    endGameTimer--;

                if (isDead && endGameTimer <= 0)
                    Destroy();
            }
            else
            {
                // Branch order matters: while seeking, nothing moves. Touching a friend is checked
                // before touching the player, so in that case isHittingTarget keeps its value from
                // the last call.
                if (isSeekingTarget)
                {
                    ScanAllTargets();
                }
                else if (AmICollidingWithMyFriends())
                {

                    if (!AmICollidingWithWalls())
                    {
                        // Moves half a pixel per frame along the heading while overlapping another
                        // collider with the boss tag and clear of walls.
                        float step = 0.5f;

                        X -= step * (float)Math.Cos(angleInRadians);
                        Y -= (step / 2) * (float)Math.Sin(angleInRadians);
                        ChangeAnimTo("walk");

                        isFirstContact = true;
                    }

                }

                else if (!AmCollidingWithAnything())
                {
                    // Y changes at half the X rate, which flattens vertical movement. Example with
                    // angle π (player straight to the right): cos is -1, so X grows by BossSpeed
                    // each frame and Y stays put.
                    X -= (BossSpeed) * (float)Math.Cos(angleInRadians);
                    Y -= (BossSpeed / 2) * (float)Math.Sin(angleInRadians);
                    ChangeAnimTo("walk");

                    isFirstContact = true;
                }
                else if (isHittingTarget)
                {
                    // Bites on the first contact frame and again each time the hit timer expires.
                    if (isFirstContact || hitTimer <= 0)
                    {
                        // hitTimer is reset to 50 and then decremented in the same frame, so bites
                        // repeat about every 50 frames while contact lasts.
                        hitTimer = 50;
                        isFirstContact = false;
                        HandleCollisions();
                    }
                    ChangeAnimTo("attack");
                    hitTimer--;
                }

                // This check runs before the decrement. After the first 100 frames, the target is
                // dropped every 100 frames and ScanAllTargets runs on the next frame.
                if (scanAgain <= 0)
                {
                    isSeekingTarget = true;
                    closestPlayer = null;
                    closestDistance = 1670;
                    scanAgain = 100;
                }

                if (scanAgain > 0)
                    scanAgain--;

                if (headingTimer > 0)
                    headingTimer--;

                if (headingTimer <= 0)
                {
                    // friendCollider holds the result of the latest AmICollidingWithMyFriends
                    // call. While it is null, the timer stays at zero and is retried every frame.
                    if (friendCollider != null)
                    {
                        angleInRadians = GetAngle(Rand.Float(0, 359));
                        headingTimer = 100;
                    }
                }

                // isDead makes the loot drop happen once. HealthLeft is a virtual property, so
                // each subclass reads its own health value.
                if (HealthLeft <= 0 && !isDead)
                {
                    // do boss things!
                    isDead = true;

                    Global.Score += 1000;

                    SoundManager.PlayRequestedSound(DyingSound);

                    Shared.ChangeAnimTo("dead", _spriteMap);

                    // 50 bodies, 100 gems and one key all spawn at the boss position, each given Y
                    // + 12 as the line it bounces against.
                    for (int i = 0; i < 50; i++)
                    {
                        Scene.Add(Body(X, Y, Y + 12));
                    }

                    for (int i = 0; i < 100; i++)
                    {
                        Scene.Add(new Gem(X, Y, Y + 12));
                    }

                    Scene.Add(new DoorKey(X, Y, Y + 12));

                    endGameTimer = 400;

                    // From the next frame on, the isAllowedToDie branch takes over and counts
                    // endGameTimer down.
                    isAllowedToDie = true;

                }

                // Facing follows the player's X only while not biting, so the sprite does not flip
                // mid-attack.
                if (!isHittingTarget)
                {
                    if (Global.PlayerX <= X)
                        _spriteMap.FlippedX = true;
                    else
                        _spriteMap.FlippedX = false;
                }
            }
        }

        /// <summary>
        /// Keeps the nearest player within closestDistance. Because the test uses &lt;=, a later
        /// player at an equal distance replaces an earlier one. If no player qualifies,
        /// isSeekingTarget stays true and the scan repeats next frame.
        /// </summary>
        public void ScanAllTargets()
        {

            List<Player> players = GetEntities<Player>();

            foreach (Player player in players)
            {
                float distance = Util.Distance(this, player); // get distance to target
                if (distance <= closestDistance)
                {
                    closestDistance = distance;
                    closestPlayer = player;
                }
            }

            if (closestPlayer != null)
            {
                isSeekingTarget = false;
                GetDirection();
            }
        }

        /// <summary>
        /// Both positions are truncated to whole pixels before the angle is taken.
        /// </summary>
        public void GetDirection()
        {

            // player!
            Point goalPosition = new Point((int)closestPlayer.X, (int)closestPlayer.Y);

            // me!
            Point myPosition = new Point((int)X, (int)Y);

            // Atan2 of self minus target gives the direction away from the player. Update
            // subtracts along this direction, which moves the boss toward the player.
            angleInRadians = Math.Atan2(myPosition.Y - goalPosition.Y, myPosition.X - goalPosition.X);

            float angleInDegrees = MathHelper.ToDegrees((float)angleInRadians);
            // Negative results are shifted into the 0–360 degree range; cosine and sine are
            // unchanged, so movement stays the same.
            if (angleInDegrees < 0)
            {
                angleInDegrees += 360f;
                angleInRadians = MathHelper.ToRadians(angleInDegrees);
            }

        }

        /// <summary>
        /// Update passes Rand.Float(0, 359) here to get a random heading in radians.
        /// </summary>
        public double GetAngle(float angle)
        {
            return MathHelper.ToRadians(angle);
        }

        // What sets the bosses apart: speed, health, death cry and body.
        protected virtual float BossSpeed => Global.AlligatorSpeed;
        protected virtual int HealthLeft => Global.AlligatorHealth;
        protected virtual string DyingSound => "_alligatorDying";
        protected virtual Entity Body(float x, float y, float bounceY) => new DeadAlligator(x, y, bounceY);

        public bool AmICollidingWithMyFriends()
        {
            // Looks for another collider carrying the boss's own tag at the current position, and
            // keeps it for the heading timer.
            friendCollider = Collider.Collide(X, Y, bossTag);
            if (friendCollider != null)
                return true;
            else
                return false;
        }

        public bool AmICollidingWithWalls()
        {

            //check sides and bottom
            Collider collidedAbove = Collider.Collide(X, Y - 1, (int)Global.Type.SOLID);
            // Any SOLID collider one pixel above, right, left or below, or a REMOVAL collider one
            // pixel below, counts as a wall.
            Collider collidedRight = Collider.Collide(X + 1, Y, (int)Global.Type.SOLID);
            Collider collidedLeft = Collider.Collide(X - 1, Y, (int)Global.Type.SOLID);
            Collider collidedBelow = Collider.Collide(X, Y + 1, (int)Global.Type.SOLID);

            Collider removalCheck = Collider.Collide(X, Y + 1, (int)Global.Type.REMOVAL);

            if (collidedAbove == null && collidedRight == null && collidedLeft == null && collidedBelow == null && removalCheck == null)
                return false;
            else
                return true;

        }

        public bool AmCollidingWithAnything()
        {
            // Besides returning the answer, this records isHittingTarget, which Update uses for
            // the bite branch and to freeze the sprite's facing.
            Collider collidedWithPlayer = Collider.Collide((int)X, (int)Y, (int)Global.Type.PLAYER);
            if (collidedWithPlayer != null)
            {
                isHittingTarget = true;

                return true;
            }
            else
            {
                isHittingTarget = false;
                return false;
            }

        }

        public void HandleCollisions()
        {
            // Contact is checked again at the moment of the bite, so a player who has just stepped
            // away takes no damage.
            Collider collidedWithPlayer = Collider.Collide((int)X, (int)Y, (int)Global.Type.PLAYER);
            if (collidedWithPlayer != null)
            {

                // Takes one health point per bite.
                Global.PlayerHealth--;
                SoundManager.PlayRequestedSound(RandomOwSound());
            }

        }

        private string RandomOwSound()
        {
            // Values 1 to 6 pick a numbered hurt sound; any other value falls back to the first.
            switch (Rand.Int(1, 7))
            {
                case 1: return "_ancientHurt";
                case 2: return "_ancientHurt2";
                case 3: return "_ancientHurt3";
                case 4: return "_ancientHurt4";
                case 5: return "_ancientHurt5";
                case 6: return "_ancientHurt6";
                default: return "_ancientHurt";
            }
        }

        public void ChangeAnimTo(string desiredAnimation)
        {
            // Playing only on a change keeps a running animation from restarting every frame.
            if (_spriteMap.CurrentAnim != desiredAnimation)
                _spriteMap.Play(desiredAnimation);

        }

        public override void Render()
        {
            base.Render();
        }

        public void Destroy()
        {
            // Clearing the flag stops the end-timer branch before the entity leaves the scene.
            isAllowedToDie = false;
            RemoveSelf();
        }
    }
}
