/*
 * Enemy cat that finds the nearest Player, walks toward it and fires Bullets once it is within 200
 * px. Update picks one state per frame in a fixed order: scanning, slow drift while overlapping a
 * CAT collider, approaching, then shooting. A countdown clears the target every 100 frames to
 * force a fresh scan. A deflected bullet or a sap explosion switches it to the death animation,
 * and reaching that animation's last frame removes the cat and adds a kill and 5 points.
 */
using System;
using System.Collections.Generic;
using CyreNex.Utilities;
using Otter;
using static CyreNex.Global;

namespace CyreNex.entities
{
    class BlueCat : Entity
    {
        Spritemap<string> _spriteMap;

        /// <summary>
        /// Nearest player found so far; a scan only accepts players at or closer than
        /// closestDistanceItem, which starts at 3650 and is reset to 1670 on each rescan.
        /// </summary>
        Entity closestItem;
        float closestDistanceItem = 3650f;

        /// <summary>
        /// Heading from the target back to the cat, so subtracting its cosine and sine moves the
        /// cat toward the target.
        /// </summary>
        double angleInRadians = 1;

        bool isSeekingTarget = true;
        bool isHittingTarget = false;
        int hitTimer;
        /// <summary>
        /// Chosen once per cat, so different cats fire at different intervals.
        /// </summary>
        int hitTimerMax = Rand.Int(100, 150);
        /// <summary>
        /// Last overlapping CAT collider, set by AmICollidingWithMyFriends; while non-null it lets
        /// the heading be randomized.
        /// </summary>
        Collider Cat;
        /// <summary>
        /// Frames until the target is dropped and rescanned.
        /// </summary>
        int scanAgain = 100;

        float troopX = 0;
        float troopY = 0;

        /// <summary>
        /// Countdown before a random heading may replace the aimed one.
        /// </summary>
        int firstTimer = 10;
        bool isFirstShot = true;

        public int EnemyTroopHealth = 10;

        public BlueCat(float x, float y) : base()
        {
            X = x;
            Y = y;
            // 20×20 BLUECAT hitbox shifted by -7 to sit around the centred sprite origin.
            SetHitbox(20,20,new int[] {(int) Global.Type.BLUECAT});
            Collider.X = -7;
            Collider.Y = -7;

            _spriteMap = new Spritemap<string>("assets/gfx/entities/bluecat.png", 46, 50);
            _spriteMap.Add("standRight", new[] { 5 }, 5, 5);
            _spriteMap.Add("standLeft", new[] { 0 }, 5, 5);

            _spriteMap.Add("walkRight", new[] { 5,6}, 5, 5);
            _spriteMap.Add("walkLeft", new[] { 0,1}, 5, 5);

            _spriteMap.Add("shootRight", new[] { 8,9}, 7, 7);
            _spriteMap.Add("shootLeft", new[] { 3,4}, 7, 7);

            _spriteMap.Add("death", new[] {1,2,3,0,1,2,1,3,5,2,7,8}, 3, 3);


            _spriteMap.Play("standLeft");
            _spriteMap.CenterOrigin();

            Graphic = _spriteMap;
            hitTimer = hitTimerMax;
            Layer = 1;
        }

        public override void Update()
        {
            base.Update();

            troopX = X;
            troopY = Y;


            // The cat scores only when the 12-frame death animation reaches index 11; the else
            // branch below freezes all other behaviour while it plays.
            if (_spriteMap.CurrentAnim == "death")
            {
                if (_spriteMap.CurrentFrameIndex == 11)
                {
                    RemoveSelf();
                    Global.kills++;
                    Global.score += 5;
                }


            }
            else
            {
                // Only one branch runs per frame; a frame spent scanning does not move or shoot.
                if (isSeekingTarget)
                {
                    ScanAllTargets();
                }
                else if (AmICollidingWithMyFriends())
                {

                    // Overlapping cats creep along their heading at 0.5 px per frame, but only
                    // when not on a SOLID cell.
                    if (!AmICollidingWithWalls())
                    {
                        float crowdSpeed = 0.5f;
                        X -= crowdSpeed * (float) Math.Cos(angleInRadians);
                        Y -= crowdSpeed * (float) Math.Sin(angleInRadians);
                        ChangeAnimTo("walkRight");
                        // Resetting isFirstShot on every move lets the next stop fire at once.
                        isFirstShot = true;
                    }
                }
                else if (!AmCloseEnoughToAnythingToShootIt())
                {
                    X -= catSpeed * (float) Math.Cos(angleInRadians);
                    Y -= catSpeed * (float) Math.Sin(angleInRadians);
                    ChangeAnimTo("walkLeft");
                    isFirstShot = true;
                    
                }
                else if (isHittingTarget)
                {

                    // "isFirstShot" lets the first shot fire at once after the cat stops moving; after
                    // that it fires every hitTimerMax frames.
                    if ((isFirstShot || hitTimer <= 0))
                    {
                        hitTimer = hitTimerMax;
                        isFirstShot = false;
                        // i can shoot so do it 

                        Scene.Add(new Bullet(X, Y, closestItem));
                        PlayWurgely();



                    }

                    ChangeAnimTo("shootRight");

                    hitTimer--;
                   
                }

                // The heading is recomputed only when scanning, so between scans the cat walks
                // straight toward where the player was.
                if (scanAgain <= 0)
                {
                    isSeekingTarget = true;
                    closestItem = null;
                    closestDistanceItem = 1670;
                    scanAgain = 100;

                }

                if (scanAgain > 0)
                    scanAgain--;


                if (firstTimer > 0)
                    firstTimer--;

                // After the countdown ends, the heading is re-rolled only while Cat is set;
                // otherwise the timer stays at zero until an overlap occurs.
                if (firstTimer <= 0)
                {
                    if (Cat != null)
                    {
                        // GetAngle converts the random degree value to radians.
                        angleInRadians = GetAngle(Rand.Float(0, 359));
                        firstTimer = 100;
                    }
                }


                // Only DEFLECTEDBULLET kills the cat: the bullet is removed and the death
                // animation starts.
                Collider c = Collider.Collide((int) X, (int) Y, new[] {(int) Global.Type.DEFLECTEDBULLET});
                if (c != null)
                {
                    Bullet bul = (Bullet) c.Entity;
                    bul.Destroy();
                    ChangeAnimTo("death");
                    SoundManager.PlayRequestedSound("_catDeath");
                }

                
                // Sap explosions kill on contact without being consumed.
                Collider explosion = Collider.Collide((int) X, (int) Y, new[] {(int) Global.Type.SAPPEXPLOSION});
                if (explosion != null)
                {
                    ChangeAnimTo("death");

                    SoundManager.PlayRequestedSound("_catDeath");
                }
                
                
                
            }
        }

        private void PlayWurgely()
        {
            // Rolls other than 1 to 3 all play the fourth sound.
            int whichSoundToPlay = Rand.Int(1, 5);
            if (whichSoundToPlay == 1)
                SoundManager.PlayRequestedSound("_wurgely");
            else if (whichSoundToPlay == 2)
                SoundManager.PlayRequestedSound("_wurgely2");
            else if (whichSoundToPlay == 3)
                SoundManager.PlayRequestedSound("_wurgely3");
            else
                SoundManager.PlayRequestedSound("_wurgely4");
        }

        /// <summary>
        /// Keeps the nearest player within closestDistanceItem; because the test is &lt;=, a tie
        /// goes to the later player in the list. If no player is in range, the cat stays seeking
        /// and scans again next frame.
        /// </summary>
        public void ScanAllTargets()
        {
        
            List<Player> playerList = base.GetEntities<Player>();
            foreach (Player pl in playerList)
            {
                var d = Util.Distance(this, pl);
                if (d <= closestDistanceItem)
                {
                    closestDistanceItem = d;
                    closestItem = pl;
                }
            }


            if (closestItem != null)
            {
                isSeekingTarget = false;
                GetDirection();
            }
        }
       
        /// <summary>
        /// atan2 of (self minus target) gives the direction from target to cat, and negative angles
        /// are shifted into 0–360. Example: cat at (100,0), target at (0,0) gives 0, so X -=
        /// speed·cos 0 moves the cat left toward the target.
        /// </summary>
        public void GetDirection()
        {
            Point destinationPointItem = new Point((int) closestItem.X, (int) closestItem.Y);
            Point currentPosition = new Point((int) X, (int) Y);
            angleInRadians = Math.Atan2((currentPosition.Y - destinationPointItem.Y),
                (currentPosition.X - destinationPointItem.X));
            float angle = MathHelper.ToDegrees((float) angleInRadians);
            if (angle < 0)
            {
                angle += 360;
                angleInRadians = MathHelper.ToRadians(angle);
            }
        }
        
        public double GetAngle(float angle)
        {
            return MathHelper.ToRadians(angle);
        }

        /// <summary>
        /// Also stores the hit collider in Cat as a side effect, which the heading re-roll depends
        /// on.
        /// </summary>
        public bool AmICollidingWithMyFriends()
        {
            Cat = Collider.Collide(X, Y, new[] {(int) Global.Type.CAT});
            if (Cat != null)
                return true;

            return false;

        }

        public bool AmICollidingWithWalls()
        {
            Collider c = Collider.Collide(X, Y, new[] {(int) Global.Type.SOLID});
            if (c != null)
                return true;

            return false;
        }

        /// <summary>
        /// Sets isHittingTarget as a side effect; it is reached only after a scan has set
        /// closestItem.
        /// </summary>
        public bool AmCloseEnoughToAnythingToShootIt()
        {
            float d = Util.Distance(this, closestItem);
            if (d <= 200)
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
        /// Skips Play when the animation is already running, so calling it every frame does not
        /// restart it.
        /// </summary>
        public void ChangeAnimTo(string desiredAnimation)
        {
            if (_spriteMap.CurrentAnim != desiredAnimation)
                _spriteMap.Play(desiredAnimation);
        }

        /// <summary>
        /// Starts the death animation only; the kill and score are counted when the animation
        /// finishes in Update.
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
