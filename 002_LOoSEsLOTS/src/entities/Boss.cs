/*
 * Drives a boss enemy that picks the nearest slot machine, player or civilian, walks toward it and
 * strikes whatever it touches on a timer. Update runs once per frame. While seeking, it calls
 * ScanAllTargets, which fixes a target and calls GetDirection to set angleInRadians. The movement
 * steps then follow that heading until the rescan timer clears the target. Overlapping another
 * boss slows the walk and, through the scaryGirl field, lets firstTimer re-roll the heading. When
 * Global.BossHealth reaches zero the boss scatters debris and coins, waits 400 frames, then
 * Destroy swaps the scene for WinScreen.
 */
using LOoSE_sLOTS.objects;
using LOoSE_sLOTS.Utilities;
using Otter;
using System;
using System.Collections.Generic;

namespace LOoSE_sLOTS.entities
{
    class Boss : Entity
    {
        private Spritemap<string> _spriteMap;
        /// <summary>
        /// Current target. It is null while seeking, set by ScanAllTargets and cleared by each
        /// rescan.
        /// </summary>
        private Entity closestItem;
        /// <summary>
        /// Last collider found by AmICollidingWithMyFriends. It is refreshed only while that check
        /// runs, and a non-null value lets the firstTimer countdown re-roll the heading.
        /// </summary>
        private Collider scaryGirl;
        /// <summary>
        /// Search radius that shrinks to the best distance found so far. Targets farther than this
        /// are ignored until a rescan resets it to 1670.
        /// </summary>
        private float closestDistanceItem = 1650;
        /// <summary>
        /// Heading in radians. Movement subtracts its cosine and sine from X and Y.
        /// </summary>
        private double angleInRadians = 1;
        private bool isDead;
        private bool isSeekingTarget = true;
        /// <summary>
        /// Set as a side effect of AmCollidingWithAnything and read by Update in the same frame.
        /// </summary>
        private bool isHittingTarget = false;
        /// <summary>
        /// Frames left until the target is dropped and a new scan starts.
        /// </summary>
        private int scanAgain = 100;
        private float scaryGirlX = 0;
        private float scaryGirlY = 0;
        /// <summary>
        /// Counts down to a random heading change, which only happens while scaryGirl holds a
        /// collider; the count then restarts at 100.
        /// </summary>
        private int firstTimer = 10;
        private int hitTimer = 50;
        /// <summary>
        /// Set true after each walking step so that first contact triggers an immediate hit;
        /// cleared when that hit lands.
        /// </summary>
        private bool one = true;
        private bool isAllowedToDie = false;
        /// <summary>
        /// Frames between death and the switch to WinScreen.
        /// </summary>
        private int endGameTimer = 400;

        public Boss(float x, float y)
        {
            X = x;
            Y = y;

            SetHitbox(50, 50, (int)Global.Type.BOSS);

            // The 50x50 hitbox is offset by -20 on both axes, so it spans -20 to 30 around the
            // entity position.
            Collider.X = -20;
            Collider.Y = -20;

            _spriteMap = new Spritemap<string>
                (
                "assets/gfx/entities/boss.png", 100, 100);
            _spriteMap.Add("walk", new int[] { 0, 1, 2, 3 }, 5, 5);
            _spriteMap.Add("attack", new int[] { 4, 5 }, 15, 15);
            _spriteMap.Add("dead", new int[] { 6 }, 15, 15);

            _spriteMap.Play("walk");

            _spriteMap.CenterOrigin();

            Graphic = _spriteMap;
        }

        public override void Update()
        {
            base.Update();

            scaryGirlX = X;
            scaryGirlY = Y;

            #region Begin
            // Once dead, only the end countdown runs; seeking, moving and attacking stop.
            if (isAllowedToDie)
            {
                if (isDead && endGameTimer > 0)
                {
                    endGameTimer--;
                }

                if (isDead && endGameTimer <= 0)
                {
                    Destroy();
                }
            }
            else
            {
                // Only one action runs per frame: scanning, moving slowly while overlapping
                // another boss, walking, or attacking when a target is touched.
                if (isSeekingTarget)
                {
                    ScanAllTargets();
                }
                else if (AmICollidingWithMyFriends())
                {
                    if (!AmICollidingWithWalls())
                    {
                        // While touching another boss, it keeps the same heading at 0.5 per frame
                        // instead of Global.bossSpeed, and it does not move at all if a wall is
                        // also touched.
                        float avoidSpeed = 0.5f;
                        X -= avoidSpeed * (float)Math.Cos(angleInRadians);
                        Y -= avoidSpeed * (float)Math.Sin(angleInRadians);
                        ChangeAnimTo("walk");
                        one = true;
                    }
                }
                else if (!AmCollidingWithAnything())
                {

                    // Subtracting the heading moves the boss toward the target. With the boss at
                    // (100,100) and the target at (200,100), the angle is π and cos is -1, so X
                    // grows.
                    X -= Global.bossSpeed * (float)Math.Cos(angleInRadians);
                    Y -= Global.bossSpeed * (float)Math.Sin(angleInRadians);
                    ChangeAnimTo("walk");
                    one = true;
                }

                else if (isHittingTarget)
                { 
                    // The boss hits on the first frame of contact after walking and again each
                    // time the hit timer, reset to 50, runs out.
                    if (one || hitTimer <= 0)
                    {
                        hitTimer = 50;
                        one = false;
                        HandleCollisions();
                    }
                    ChangeAnimTo("attack");
                    // Counting down after the check puts the next hit 50 frames later: reset to 50
                    // and decremented to 49 in the same frame, it reads 0 at the check 50 frames
                    // on.
                    hitTimer--;
                    
                }
                #endregion

                // The target is dropped about every 100 frames, so a moving or destroyed target is
                // not followed for good. Resetting the radius to 1670 lets the next scan find
                // anything in range.
                if (scanAgain <= 0)
                {
                    isSeekingTarget = true;
                    closestItem = null;
                    closestDistanceItem = 1670;
                    scanAgain = 100;
                }

                if (scanAgain> 0)
                scanAgain--;

                if (firstTimer > 0)
                    firstTimer--;

                // scaryGirl keeps its last value, so the re-roll only happens while the most
                // recent overlap check found another boss. Rand.Float(0, 359) is in degrees, and
                // GetAngle turns it into radians.
                if (firstTimer <= 0)
                {
                    if ((scaryGirl != null))
                    {
                        angleInRadians = GetAngle(Rand.Float(0, 359));
                        firstTimer = 100;
                    }

                }

                // The isDead check makes this block run once. It adds 1000 points and spawns 50
                // DeadBoss and 100 GameCoin entities, each given Y + 12 as the height where it
                // lands.
                if (Global.BossHealth <= 0 && isDead == false)
                {
                    isDead = true;
                    Global.score += 1000;
                    SoundManager.PlayRequestedSound("_iDontWantToDie", 1f);
                    Shared.ChangeAnimTo("dead", _spriteMap);
                    for (int i = 0; i < 50; i++)
                    {
                        Scene.Add(new DeadBoss(X, Y, Y + 12));
                    }

                    for (int i = 0; i < 100; i++)
                    {
                        Scene.Add(new GameCoin(X, Y, Y + 12));
                    }
                    endGameTimer = 400;
                    isAllowedToDie = true;
                }
            }
        }

        /// <summary>
        /// Checks slot machines, then players, then civilians. Because the test is &lt;=, a tie
        /// goes to the type checked later, so a civilian wins over a player at the same distance.
        /// If nothing lies within closestDistanceItem, isSeekingTarget stays true and the scan
        /// repeats next frame.
        /// </summary>
        public void ScanAllTargets()
        {
            List<RealSlotMachine> moneyMakers;
            List<Player> scaryGirls;
            List<Civilian> carefreeCivilians;

            moneyMakers = GetEntities<RealSlotMachine>();
            foreach (RealSlotMachine item in moneyMakers)
            {
                float distance = Util.Distance(this, item);
                if (distance <= closestDistanceItem)
                {
                    closestDistanceItem = distance;
                    closestItem = item;
                }
            }
            scaryGirls = GetEntities<Player>();
            foreach (Player scary in scaryGirls)
            {
                float distance = Util.Distance(this, scary);
                if (distance <= closestDistanceItem)
                {
                    closestDistanceItem = distance;
                    closestItem = scary;
                }
            }
            carefreeCivilians = GetEntities<Civilian>();
            foreach (Civilian free in carefreeCivilians)
            {
                float distance = Util.Distance(this, free);
                if (distance <= closestDistanceItem)
                {
                    closestDistanceItem = distance;
                    closestItem = free;
                }
            }
            if (closestItem != null)
            {
                isSeekingTarget = false;
                GetDirection();
            }

        }

        /// <summary>
        /// Sets a heading that points from the target back to the boss, and Update's subtraction
        /// turns this into travel toward the target. Negative angles are moved into the 0 to 360
        /// degree range; cos and sin give the same direction either way.
        /// </summary>
        public void GetDirection()
        {
            Point sourceItem = new Point((int)closestItem.X, (int)closestItem.Y);
            Point sourceBadGuy = new Point((int)X, (int)Y);

            // get radian from badRobot to target then convert it to usable degrees and back again to radians because there was a radian flip in there somewhere...
            angleInRadians = Math.Atan2(sourceBadGuy.Y - sourceItem.Y, sourceBadGuy.X - sourceItem.X);
            float angleInFrisbees = MathHelper.ToDegrees((float)angleInRadians);

            if (angleInFrisbees < 0)
            {

                angleInFrisbees += 360;
                angleInRadians = MathHelper.ToRadians(angleInFrisbees);
            }
        }

        public double GetAngle(float angle)
        {
            return MathHelper.ToRadians(angle);
        }

        /// <summary>
        /// Tests this boss's collider against every BOSS-tagged collider and stores the result in
        /// scaryGirl, which the heading re-roll reads.
        /// </summary>
        public bool AmICollidingWithMyFriends()
        {
            scaryGirl = Collider.Collide(X, Y, (int)Global.Type.BOSS);

            if (scaryGirl != null)
                return true;
            else
                return false;
        }

        /// <summary>
        /// True when the collider overlaps any COLLIDABLE collider at the current position.
        /// </summary>
        public bool AmICollidingWithWalls()
        {
            Collider collider = Collider.Collide(X, Y, Global.COLLIDABLE);
            Collider collider3 = Collider.Collide(X, Y, Global.COLLIDABLE);
            Collider collider4 = Collider.Collide(X, Y, Global.COLLIDABLE);
            Collider collider5 = Collider.Collide(X, Y, Global.COLLIDABLE);
            if (collider != null || collider3 != null || collider4 != null || collider3 != null)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Uses integer-truncated coordinates. Update's attack branch relies on the side effect:
        /// that branch is reached only when this method returned true, which also set
        /// isHittingTarget.
        /// </summary>
        public bool AmCollidingWithAnything()
        {
            Collider playerHit = Collider.Collide((int)X, (int)Y, Global.Type.PLAYER);
            Collider machineHit = Collider.Collide((int)X, (int)Y, Global.Type.SLOTMACHINE);
            Collider civilianHit = Collider.Collide((int)X, (int)Y, Global.Type.CIVILIAN);

            if (playerHit != null || machineHit != null || civilianHit != null)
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

        /// <summary>
        /// On each hit a touching machine is smashed, the player loses 1 health and a touching
        /// civilian is killed; Update calls it only when hitTimer allows a hit.
        /// </summary>
        public void HandleCollisions()
        {
            // The cast assumes every SLOTMACHINE-tagged collider belongs to a RealSlotMachine; any
            // other entity would throw InvalidCastException.
            Collider machineHit = Collider.Collide((int)X, (int)Y, Global.Type.SLOTMACHINE);
            if (machineHit != null)
            {
                RealSlotMachine machine = (RealSlotMachine)machineHit.Entity;
                SoundManager.PlayRequestedSound("_smash",0.5f);
                machine.Destroy();
            }

            Collider playerHit = Collider.Collide((int)X, (int)Y, Global.Type.PLAYER);
            if (playerHit != null)
            {
                // With hitTimer at 50, a player held in contact loses 1 health every 50 frames.
                Global.PlayerHealth -= 1;
                SoundManager.PlayRequestedSound("_oh", 1);
            }

            Collider civilianHit = Collider.Collide((int)X, (int)Y, Global.Type.CIVILIAN);
            if (civilianHit != null)
            {
                // Civilian.Destroy drops coins, updates the kill count and score, and leaves a
                // body.
                Civilian civilian = (Civilian)civilianHit.Entity;
                civilian.Destroy();
            }
        }

        public void ChangeAnimTo(string desiredAnimation)
        {

            // Calling Play only when the animation changes keeps it from restarting at its first
            // frame on every Update.
            if (_spriteMap.CurrentAnim != desiredAnimation)
                _spriteMap.Play(desiredAnimation);
        }
        public override void Render()
        {
            base.Render();
        }

        /// <summary>
        /// Update calls this when endGameTimer runs out after death. It removes the boss and
        /// replaces the current scene with WinScreen.
        /// </summary>
        public void Destroy()
        {
            isAllowedToDie = false;
            RemoveSelf();

            Global.GAME.RemoveScene();
            Global.GAME.AddScene(new WinScreen());
        }
    }
}
