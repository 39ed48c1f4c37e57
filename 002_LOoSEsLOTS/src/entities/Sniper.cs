/*
 * Drives an enemy sniper that picks the nearest slot machine, player or civilian, walks toward it,
 * and shoots bullets at it once within 100 units. When it dies it becomes coins and a corpse.
 * Update runs one branch per update, in priority order: scan for a target, creep while overlapping
 * another Enemy hitbox, close in, or fire. ScanAllTargets stores the target and calls
 * GetDirection, and every movement branch uses the angle it sets. Shared counters trigger a rescan
 * every 100 updates and, while the sniper overlaps another enemy, a random new heading.
 */
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using TiledSharp;

using Otter;
using LOoSE_sLOTS.objects;
using LOoSE_sLOTS.Utilities;

namespace LOoSE_sLOTS.entities
{
    class Sniper : Entity
    {
        private Spritemap<string> _spriteMap;
        public int Health = 10;
        /// <summary>
        /// Search radius for ScanAllTargets and, once a target is found, its distance. Only targets
        /// at or below this value are chosen, and a rescan resets it to 1670.
        /// </summary>
        private float closestDistanceItem = 3650;
        private Entity closestItem;
        /// <summary>
        /// Enemy collider found by the last AmICollidingWithMyFriends call. It stays set until that
        /// check runs again, and the heading randomization in Update reads it.
        /// </summary>
        private Collider troop;
        private bool isSeekingTarget = true;
        /// <summary>
        /// Heading pointing from the target to the sniper, so subtracting its cosine and sine moves
        /// the sniper toward the target.
        /// </summary>
        private double angleInRadians = 1;
        private bool isHittingTarget = false;
        private int scanAgain = 100;
        private float troopX = 0;
        private float troopY = 0;
        private int firstTimer = 10;
        /// <summary>
        /// Updates left before the next shot while in range.
        /// </summary>
        private int hitTimer = Rand.Int(40, 50);
        /// <summary>
        /// When true, the next in-range update fires at once. Walking sets it again, so a sniper
        /// shoots as soon as it closes in.
        /// </summary>
        bool one = true;

        public Sniper(float x, float y) : base(0, 0)
        {
            X = x;
            Y = y;
            X = x;
            Y = y;
            // An 8 by 20 hitbox offset by (-5, -10), tagged Enemy so other snipers' overlap checks
            // detect it.
            SetHitbox(8, 20, (int)Global.Collider.Enemy);
            Collider.X = -5;
            Collider.Y = -10;
            _spriteMap = new Spritemap<string>("assets/gfx/entities/sniper.png", 50, 50);
            _spriteMap.Add("standRight", new int[] { 1}, 5, 5);
            _spriteMap.Add("standLeft", new int[] { 0}, 5, 5);
            _spriteMap.Add("walkRight", new int[] { 1, 2}, 5, 5);
            _spriteMap.Add("walkLeft", new int[] { 0, 3}, 5, 5);
            _spriteMap.Add("shootRight", new int[] { 4, 5 }, 5, 5);
            _spriteMap.Add("shootLeft", new int[] { 6, 7 }, 5, 5);

            // Ends on frame 14, the frame DeadSniper keeps showing.
            _spriteMap.Add("death", new int[] {1, 8, 9, 10, 11, 12, 13, 14}, 5, 5);
            _spriteMap.Play("standLeft");
            _spriteMap.CenterOrigin();
            Graphic = _spriteMap;
        }

        public override void Update()
        {
            base.Update();
            troopX = X;
            troopY = Y;

            if (_spriteMap.CurrentAnim == "death")
            {
                // Reaching frame 11 ends the sniper: five coins drop, a DeadSniper takes its
                // place, and the global kill, score and sniper counters change.
                if (_spriteMap.CurrentFrame == 11)
                {
                    SoundManager.PlayRequestedSound("_iDontWantToDie", 1);
                    Scene.Add(new GameCoin(X, Y, Y + 12));
                    Scene.Add(new GameCoin(X, Y, Y + 12));
                    Scene.Add(new GameCoin(X, Y, Y + 12));
                    Scene.Add(new GameCoin(X, Y, Y + 12));
                    Scene.Add(new GameCoin(X, Y, Y + 12));
                    RemoveSelf();
                    Scene.Add(new DeadSniper(X, Y));
                    Global.kills += 1;
                    Global.score += 10;
                    Global.NumberOfSnipers -= 1;
                }
            }
            else
            {
                if (isSeekingTarget)
                {
                    ScanAllTargets();
                }
                else if (AmICollidingWithMyFriends())
                {
                    // While overlapping another Enemy hitbox, the sniper creeps at 0.5 per update
                    // along its heading, unless it also overlaps an Item hitbox such as a wall.
                    if (!AmICollidingWithWalls())
                    {
                        float speed = 0.5f;
                        X -= speed * (float)System.Math.Cos(angleInRadians);
                        Y -= speed * (float)System.Math.Sin(angleInRadians);

                        ChangeAnimTo("walkRight");
                        one = true;
                    }
                }
                else if (!AmCloseEnoughToAnythingToShootIt())
                {
                    // Farther than 100 units from the target: move at the shared troop speed along
                    // the heading.
                    X -= Global.troopSpeed * (float)System.Math.Cos(angleInRadians);
                    Y -= Global.troopSpeed * (float)System.Math.Sin(angleInRadians);
                    ChangeAnimTo("walkLeft");
                    one = true;
                }
                else if (isHittingTarget)
                {
                    // The range check has just set isHittingTarget, so this branch runs whenever
                    // the target is within 100 units. A shot fires on the first in-range update or
                    // when hitTimer runs out, and hitTimer is then re-rolled with Rand.Int(40,
                    // 50).
                    if ((one == true) || (hitTimer <= 0))
                    {
                        hitTimer = Rand.Int(40, 50);
                        one = false;
                        Scene.Add(new Bullet(X, Y, closestItem));
                        SoundManager.PlayRequestedSound("_shot", 0.2f);
                    }
                    ChangeAnimTo("shootRight");
                    hitTimer--;
                }
                // The check comes before the decrement, so the reset value 100 drops to 99 in the
                // same update.
                if (scanAgain <= 0)
                {
                    isSeekingTarget = true;
                    closestItem = null;
                    closestDistanceItem = 1670;
                    scanAgain = 100;
                }

                if (scanAgain > 0)
                    scanAgain -= 1;
                if (firstTimer > 0)
                    firstTimer -= 1;
                // When firstTimer expires and the last overlap check found another enemy, the
                // heading becomes a random angle from 0 to 359 degrees and the timer restarts at
                // 100. That angle holds until the next GetDirection.
                if (firstTimer <= 0)
                {
                    if (troop != null)
                    {
                        angleInRadians = GetAngle(Rand.Float(0,359));
                        firstTimer = 100;
                    }
                }

            }
        }
        /// <summary>
        /// Checks slot machines, then players, then civilians; because the comparison is &lt;=, a
        /// tie goes to the type checked later. If nothing lies within closestDistanceItem,
        /// isSeekingTarget stays true and the scan repeats next update.
        /// </summary>
        public void ScanAllTargets()
        {
            List<RealSlotMachine> itemTmp;
            itemTmp = GetEntities<RealSlotMachine>();
            foreach (Entity machine in itemTmp)
            {
                float distanceTmp = Util.Distance(this, machine);
                if (distanceTmp <= closestDistanceItem)
                {
                    closestDistanceItem = distanceTmp;
                    closestItem = machine;
                }
            }

            List<Player> playerTmp;
            playerTmp = GetEntities<Player>();
            foreach (Entity player in playerTmp)
            {
                float distanceTmp = Util.Distance(this, player);
                if (distanceTmp <= closestDistanceItem)
                {
                    closestDistanceItem = distanceTmp;
                    closestItem = player;
                }
            }

            List<Civilian> civilianTmp;
            civilianTmp = GetEntities<Civilian>();
            foreach (Entity civilian in civilianTmp)
            {
                float distanceTmp = Util.Distance(this, civilian);
                if (distanceTmp <= closestDistanceItem)
                {
                    closestDistanceItem = distanceTmp;
                    closestItem = civilian;
                }
            }

            if (closestItem != null)
            {
                isSeekingTarget = false;
                GetDirection();
            }
        }
        public void GetDirection()
        {
            Point item = new Point((int)closestItem.X, (int)closestItem.Y);
            Point sniper = new Point((int)X, (int)Y);
            // Coordinates are truncated to integers first. Atan2 yields -pi to pi, and negative
            // results are shifted into 0 to 2 pi. Example: a target straight below gives -90
            // degrees, which becomes 270 degrees. Sin of that is -1, so Y -= speed * sin increases
            // Y, moving toward the target.
            angleInRadians = System.Math.Atan2(sniper.Y - item.Y, sniper.X - item.X);

            float angleInDegrees = MathHelper.ToDegrees((float)angleInRadians);
            if (angleInDegrees < 0)
            {
                angleInDegrees += 360;
                angleInRadians = MathHelper.ToRadians(angleInDegrees);
            }
        }
        public double GetAngle(float angle)
        {
            return MathHelper.ToRadians(angle);
        }
        public bool AmICollidingWithMyFriends()
        {
            // Side effect: the found collider is kept in troop for Update's heading randomization.
            troop = Collider.Collide(X, Y, (int)Global.Collider.Enemy);
            if (troop != null)
                return true;
            else
                return false;
        }
        public bool AmICollidingWithWalls()
        {
            Collider wall = Collider.Collide(X, Y, (int)Global.Collider.Item);
            if (wall != null)
                return true;
            else
                return false;
        }
        public bool AmCloseEnoughToAnythingToShootIt()
        {
            // Sets isHittingTarget to match the result; Update's firing branch reads it right
            // after this call.
            if (Util.Distance(this, closestItem) <= 100)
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
        public void ChangeAnimTo(string desiredAnimation)
        {
            if (_spriteMap.CurrentAnim != desiredAnimation)
                _spriteMap.Play(desiredAnimation);
        }
        /// <summary>
        /// Only starts the death animation; Update removes the sniper and spawns the drops when the
        /// animation reaches frame 11.
        /// </summary>
        public void Destroy()
        {
            if (_spriteMap.CurrentAnim != "death")
                _spriteMap.Play("death");
        }
        public override void Render()
        {
            base.Render();
        }

    }
}
