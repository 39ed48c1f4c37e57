/*
 * Drives an enemy that picks the nearest object, walks toward it and damages whatever it touches.
 * Each Update either runs ScanAllTargets, which stores the closest entity in closestItem and turns
 * it into a heading through GetDirection, or, once locked, moves along that heading and calls the
 * collision helpers, which leave their results in isHittingTarget and touchedGirl. Every 100
 * frames the lock is dropped and a fresh scan starts, so the heading is refreshed about that
 * often. Destroy leaves fuel and a death effect behind.
 */
using Otter;
using System;
using System.Collections.Generic;

namespace SuperRefluxPowergridDefense_.entities {
    class ScaryGirl : Entity {
        Spritemap<String> _spriteMap;
        bool isSeekingTarget = true;
        Entity closestItem;
        /// <summary>
        /// Search radius that doubles as the best distance found so far: each match shrinks it, so
        /// a later candidate must be at least as close.
        /// </summary>
        float closestDistanceItem = Global.startingDistance;
        /// <summary>
        /// Angle from the target back toward this entity; movement subtracts its cosine and sine,
        /// which carries the entity toward the target.
        /// </summary>
        double angleInRadians = 1;
        /// <summary>
        /// Last result of AmICollidingWithMyFriends, read later by the heading timer.
        /// </summary>
        Collider touchedGirl;
        /// <summary>
        /// Set by AmCollidingWithAnything to match its return value on every call.
        /// </summary>
        bool isHittingTarget = false;
        int scanAgain = 100;
        float scaryGirlX = 0;
        float scaryGirlY = 0;
        int headingTimer = 10;
        int hitTimer = 50;
        /// <summary>
        /// True until the first attack frame after walking, so the hit sound plays at once on each
        /// new contact.
        /// </summary>
        bool isFirstContact = true;

        public ScaryGirl(float x, float y) : base() {
            X = x;
            Y = y;
            SetHitbox(10, 20, (int)Global.Type.SCARYGIRL);
            // Shifts the 10 by 20 hitbox by (-5, -13) so it sits around the centered sprite's
            // origin.
            Collider.X = -5;
            Collider.Y = -13;
            _spriteMap = new Spritemap<String>("assets/gfx/entities/ScaryGirl.png", 46, 56);
            _spriteMap.Add("walk", new int[] { 0, 1, 2, 3 }, 5f, 5f);
            _spriteMap.Add("attack", new int[] { 4, 5 }, 15f, 15f);
            _spriteMap.Play("walk");
            _spriteMap.CenterOrigin();

            Graphic = _spriteMap;
        }

        public override void Update() {
            base.Update();
            scaryGirlX = X;
            scaryGirlY = Y;

            // A frame spent seeking does not move the entity; a target locked by the scan is
            // followed from the next frame.
            if (isSeekingTarget) ScanAllTargets();
            else {//I'm locked onto a target
                // Touching another monster or a target: walk at scaryGirlSpeed unless blocked, else
                // attack. With neither, the 0.5 step below applies, and only while no wall tag is
                // touched.
                if (AmICollidingWithMyFriends() || AmCollidingWithAnything()) {//with my friends
                    // Only another enemy is touched here, so the entity keeps walking along its
                    // heading at Global.scaryGirlSpeed instead of stopping.
                    if (!AmCollidingWithAnything()) {
                        X -= Global.scaryGirlSpeed * (float)Math.Cos(angleInRadians);
                        Y -= Global.scaryGirlSpeed * (float)Math.Sin(angleInRadians);
                        ChangeAnimTo("walk");
                        isFirstContact = true;

                    }
                    else if (isHittingTarget) {
                        // The sound plays on the first contact frame and then once every 50
                        // frames, since hitTimer restarts at 50 here and loses one per attack
                        // frame.
                        if (isFirstContact || hitTimer <= 0) {
                            hitTimer = 50;
                            isFirstContact = false;
                            SoundManager.PlayRequestedSound("_scaryGirlHit", 0.5f);
                        }
                        ChangeAnimTo("attack");


                        // Damage lands on every attack frame, one point per touched object, so a
                        // Tesla with 100 health falls after 100 frames of contact and a wall with
                        // 1000 after 1000.
                        HandleCollisions();
                        hitTimer--;
                    }
                }
                else if (!AmICollidingWithWalls()) {
                    // Example: with a heading of 0 radians, X drops by 0.5 each frame, moving
                    // toward a target lying to the left.
                    float myMovement = 0.5f;

                    X -= myMovement * (float)Math.Cos(angleInRadians);
                    Y -= myMovement * (float)Math.Sin(angleInRadians);
                    ChangeAnimTo("walk");
                    isFirstContact = true;
                }
            }

            // The lock is released with a radius 20 wider than the starting one, so a target now
            // slightly farther away can still be chosen by the next frame's scan.
            if (scanAgain <= 0) {
                isSeekingTarget = true;
                closestItem = null;
                closestDistanceItem = Global.startingDistance + 20;
                scanAgain = 100;
            }


            // scanAgain counts down in both states, so rescans come every 100 frames regardless of
            // what the entity is doing.
            if (scanAgain > 0) scanAgain--;

            if (headingTimer > 0) headingTimer--;
            // With headingTimer spent and the last friend check having found another enemy, a
            // random heading of 0 to 359 degrees is taken and the timer restarts at 100; the next
            // rescan can replace it.
            if (headingTimer <= 0) {
                if (touchedGirl != null) {
                    angleInRadians = GetAngle(Rand.Float(0, 359));
                    headingTimer = 100;
                }
            }
        }

        /// <summary>
        /// Checks the targets first, then the four wall types, against one shared best distance, so
        /// the winner is the nearest entity of any type within the radius, with ties going to the
        /// later one because of &lt;=. GetDirection reruns after each group that leaves a result,
        /// so the final heading points at the overall winner. With nothing in range, seeking
        /// continues next frame.
        /// </summary>
        public void ScanAllTargets() {
            List<Tesla> teslaFound = GetEntities<Tesla>();
            foreach (Tesla tesla in teslaFound) {
                float dist = Util.Distance(this, tesla);
                if (dist <= closestDistanceItem) {
                    closestDistanceItem = dist;
                    closestItem = tesla;
                }
            }

            List<Player> playerFound = GetEntities<Player>();
            foreach (Player player in playerFound) {
                float dist = Util.Distance(this, player);
                if (dist <= closestDistanceItem) {
                    closestDistanceItem = dist;
                    closestItem = player;
                }
            }

            List<Generator> generatorFound = GetEntities<Generator>();
            foreach (Generator generator in generatorFound) {
                float dist = Util.Distance(this, generator);
                if (dist <= closestDistanceItem) {
                    closestDistanceItem = dist;
                    closestItem = generator;
                }
            }

            List<Fuel> fuelFound = GetEntities<Fuel>();
            foreach (Fuel fuel in fuelFound) {
                float dist = Util.Distance(this, fuel);
                if (dist <= closestDistanceItem) {
                    closestDistanceItem = dist;
                    closestItem = fuel;
                }
            }

            List<Grid> gridFound = GetEntities<Grid>();
            foreach (Grid grid in gridFound) {
                float dist = Util.Distance(this, grid);
                if (dist <= closestDistanceItem) {
                    closestDistanceItem = dist;
                    closestItem = grid;
                }
            }

            if (closestItem != null) {
                isSeekingTarget = false;
                GetDirection();
            }

            List<WallDown> downFound = GetEntities<WallDown>();
            foreach (WallDown down in downFound) {
                float dist = Util.Distance(this, down);
                if (dist <= closestDistanceItem) {
                    closestDistanceItem = dist;
                    closestItem = down;
                }
            }

            if (closestItem != null) {
                isSeekingTarget = false;
                GetDirection();
            }

            List<WallUp> upFound = GetEntities<WallUp>();
            foreach (WallUp up in upFound) {
                float dist = Util.Distance(this, up);
                if (dist <= closestDistanceItem) {
                    closestDistanceItem = dist;
                    closestItem = up;
                }
            }

            if (closestItem != null) {
                isSeekingTarget = false;
                GetDirection();
            }

            List<WallLeft> leftFound = GetEntities<WallLeft>();
            foreach (WallLeft left in leftFound) {
                float dist = Util.Distance(this, left);
                if (dist <= closestDistanceItem) {
                    closestDistanceItem = dist;
                    closestItem = left;
                }
            }

            if (closestItem != null) {
                isSeekingTarget = false;
                GetDirection();
            }

            List<WallRight> rightFound = GetEntities<WallRight>();
            foreach (WallRight right in rightFound) {
                float dist = Util.Distance(this, right);
                if (dist <= closestDistanceItem) {
                    closestDistanceItem = dist;
                    closestItem = right;
                }
            }

            if (closestItem != null) {
                isSeekingTarget = false;
                GetDirection();
            }
        }

        /// <summary>
        /// Coordinates are truncated to int before Atan2; for self at (100, 50) and target at (0,
        /// 50) it gives atan2(0, 100) = 0, and Update then decreases X. Negative results are
        /// shifted by 360 degrees, which leaves cosine and sine unchanged.
        /// </summary>
        public void GetDirection() {
            Point targetPoint;
            Point ownPoint;

            targetPoint = new Point((int)closestItem.X, (int)closestItem.Y);
            ownPoint = new Point((int)X, (int)Y);

            angleInRadians = Math.Atan2(ownPoint.Y - targetPoint.Y, ownPoint.X - targetPoint.X);

            float angleInDegrees = MathHelper.ToDegrees((float)angleInRadians);
            if (angleInDegrees < 0) {
                angleInDegrees += 360;

                angleInRadians = MathHelper.ToRadians(angleInDegrees);
            }
        }

        public double GetAngle(float angle) {
            return MathHelper.ToRadians(angle);
        }

        public bool AmICollidingWithMyFriends() {
            touchedGirl = Collider.Collide(X, Y, Global.Type.SCARYGIRL);
            if (touchedGirl != null) return true;
            return false;
        }

        public bool AmICollidingWithWalls() {

            Collider wallUp = Collider.Collide((int)X, (int)Y, Global.Type.WALLUP);
            if (wallUp != null) return true;

            Collider wallRight = Collider.Collide((int)X, (int)Y, Global.Type.WALLRIGHT);
            if (wallRight != null) return true;

            Collider wallLeft = Collider.Collide((int)X, (int)Y, Global.Type.WALLLEFT);
            if (wallLeft != null) return true;

            Collider wallDown = Collider.Collide((int)X, (int)Y, Global.Type.WALLDOWN);
            if (wallUp != null || wallRight != null || wallLeft != null || wallDown != null) return true;
            return false;
        }

        /// <summary>
        /// Checks the tags in a fixed order and stops at the first overlap.
        /// </summary>
        public bool AmCollidingWithAnything() {//tesla,spups)

            Collider tesla = Collider.Collide((int)X, (int)Y, Global.Type.TESLA);
            if (tesla != null) { isHittingTarget = true; return true; };

            Collider player = Collider.Collide((int)X, (int)Y, Global.Type.PLAYER);
            if (player != null) { isHittingTarget = true; return true; };

            Collider generator = Collider.Collide((int)X, (int)Y, Global.Type.GENERATOR);
            if (generator != null) { isHittingTarget = true; return true; };

            Collider fuel = Collider.Collide((int)X, (int)Y, Global.Type.FUEL);
            if (fuel != null) { isHittingTarget = true; return true; };

            Collider grid = Collider.Collide((int)X, (int)Y, Global.Type.GRID);
            if (grid != null) { isHittingTarget = true; return true; };

            Collider spups = Collider.Collide((int)X, (int)Y, Global.Type.TESLASPEEDMACHINE);
            if (spups != null) { isHittingTarget = true; return true; };

            Collider wallDown = Collider.Collide((int)X, (int)Y, Global.Type.WALLDOWN);
            if (wallDown != null) { isHittingTarget = true; return true; };

            Collider wallUp = Collider.Collide((int)X, (int)Y, Global.Type.WALLUP);
            if (wallUp != null) { isHittingTarget = true; return true; };

            Collider wallLeft = Collider.Collide((int)X, (int)Y, Global.Type.WALLLEFT);
            if (wallLeft != null) { isHittingTarget = true; return true; };

            Collider wallRight = Collider.Collide((int)X, (int)Y, Global.Type.WALLRIGHT);
            if (wallRight != null) { isHittingTarget = true; return true; };

            isHittingTarget = false;
            return false;
        }

        /// <summary>
        /// Unlike AmCollidingWithAnything, checks every tag without stopping, so touching a wall
        /// and a Tesla together damages both in one frame. Each cast relies on the tagged collider
        /// belonging to the matching class.
        /// </summary>
        public void HandleCollisions() {

            Collider tesla = Collider.Collide((int)X, (int)Y, Global.Type.TESLA);
            if (tesla != null) {
                Tesla tmp = (Tesla)tesla.Entity;
                tmp.TeslaHealth--;
                if (tmp.TeslaHealth <= 0) tmp.Destroy();

            }

            Collider player = Collider.Collide((int)X, (int)Y, Global.Type.PLAYER);
            if (player != null) {
                // The player loses one point of global health and the hurt sound is requested on
                // each attack frame.
                Global.PlayerHealth--;
                SoundManager.PlayRequestedSound("_playerHurt", 1f);

            }

            Collider generator = Collider.Collide((int)X, (int)Y, Global.Type.GENERATOR);
            if (generator != null) {
                Generator tmp = (Generator)generator.Entity;
                tmp.GeneratorHealth--;
                if (tmp.GeneratorHealth <= 0) tmp.Destroy();

            }

            Collider fuel = Collider.Collide((int)X, (int)Y, Global.Type.FUEL);
            if (fuel != null) {
                Fuel tmp = (Fuel)fuel.Entity;
                tmp.FuelHealth--;
                if (tmp.FuelHealth <= 0) tmp.Destroy();

            }

            Collider grid = Collider.Collide((int)X, (int)Y, Global.Type.GRID);
            if (grid != null) {
                Grid tmp = (Grid)grid.Entity;
                tmp.GridHealth--;
                if (tmp.GridHealth <= 0) tmp.Destroy();

            }

            Collider spups = Collider.Collide((int)X, (int)Y, Global.Type.TESLASPEEDMACHINE);
            if (spups != null) {
                TeslaSpeedMachine tmp = (TeslaSpeedMachine)spups.Entity;
                tmp.TeslaSpeedMachineHealth--;
                if (tmp.TeslaSpeedMachineHealth <= 0) tmp.Destroy();

            }

            Collider wallDown = Collider.Collide((int)X, (int)Y, Global.Type.WALLDOWN);
            if (wallDown != null) {
                WallDown tmp = (WallDown)wallDown.Entity;
                tmp.WallHealth--;
                if (tmp.WallHealth <= 0) tmp.Destroy();

            }

            Collider wallUp = Collider.Collide((int)X, (int)Y, Global.Type.WALLUP);
            if (wallUp != null) {
                WallUp tmp = (WallUp)wallUp.Entity;
                tmp.WallHealth--;
                if (tmp.WallHealth <= 0) tmp.Destroy();

            }

            Collider wallLeft = Collider.Collide((int)X, (int)Y, Global.Type.WALLLEFT);
            if (wallLeft != null) {
                WallLeft tmp = (WallLeft)wallLeft.Entity;
                tmp.WallHealth--;
                if (tmp.WallHealth <= 0) tmp.Destroy();

            }

            Collider wallRight = Collider.Collide((int)X, (int)Y, Global.Type.WALLRIGHT);
            if (wallRight != null) {
                WallRight tmp = (WallRight)wallRight.Entity;
                tmp.WallHealth--;
                if (tmp.WallHealth <= 0) tmp.Destroy();

            }

        }

        /// <summary>
        /// Calls Play only on a change, so the running animation is not restarted each frame.
        /// </summary>
        public void ChangeAnimTo(string desiredAnimation) {
            if (_spriteMap.CurrentAnim != desiredAnimation) _spriteMap.Play(desiredAnimation);
        }

        public override void Render() {
            base.Render();
        }

        /// <summary>
        /// TeslaBeam calls this on a hit; the Fuel pickup and the PlayerDeath effect are added at
        /// this position before the entity removes itself.
        /// </summary>
        public void Destroy() {
            Scene.Add(new Fuel(X, Y));
            Scene.Add(new PlayerDeath(X, Y));
            RemoveSelf();
        }
    }
}
