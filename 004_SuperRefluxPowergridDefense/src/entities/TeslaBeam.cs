/*
 * Drives a projectile that circles near its spawn point until a ScaryGirl is in range, then flies
 * straight at it. ScanAllTargets picks the nearest ScaryGirl within closestDistanceItem, and
 * GetDirection fixes the heading once. After that, Update moves the beam 9 pixels per frame and
 * checks for a hit, which destroys both entities. A 30-frame lifetime starts counting only once a
 * target is found.
 */
using System;
using System.Collections.Generic;
using Otter;


namespace SuperRefluxPowergridDefense_.entities {
    class TeslaBeam : Entity {
        Spritemap<String> _spriteMap;

        bool isSeekingTarget = true;
        Entity closestItem;
        float closestDistanceItem = Global.startingDistance;
        double angleInRadians = 1;
        public int GeneratorHealth = 100;
        float thisX = 0;
        float thisY = 0;
        float startingX = 0;
        float startingY = 0;
        public int deathTimer = 30;
        /// <summary>
        /// Orbit phase in radians, starting at a random angle.
        /// </summary>
        double angle = Rand.Angle;
        /// <summary>
        /// Frames of flight before the trail starts; after that a BlueParticle is added every
        /// frame.
        /// </summary>
        int particleTimer = 10;
        bool isReadySoundDue = true;
        bool isFireSoundDue = true;

        public TeslaBeam(float x, float y)
            : base() {
            X = x;
            Y = y;
            startingX = x;
            startingY = y;

            SetHitbox(10, 10, (int)Global.Type.TESLABEAM);
            Collider.X = -5;
            Collider.Y = -5;
            _spriteMap = new Spritemap<String>("assets/gfx/entities/Sparkle.png", 20, 20);
            _spriteMap.Add("main", new int[] { 0, 1, 2, 3, 4 }, 10f, 10f);
            _spriteMap.Play("main");
            _spriteMap.CenterOrigin();

            Graphic = _spriteMap;
        }

        public override void Update() {
            base.Update();
            thisX = X;
            thisY = Y;

            // The beam keeps the heading set when it locked and does not follow a moving target.
            if (isSeekingTarget) ScanAllTargets();
            else {
                if (!AmICollidingWithScaryGirl()) {
                    if (isFireSoundDue) {
                        isFireSoundDue = false;
                        SoundManager.PlayRequestedSound("_teslaFireBeam", 1f);
                    }
                    if (particleTimer <= 0) Scene.Add(new BlueParticle(X, Y));
                    if (particleTimer > 0) particleTimer--;
                    float myMovement = 9f;

                    X -= myMovement * (float)Math.Cos(angleInRadians);
                    Y -= myMovement * (float)Math.Sin(angleInRadians);

                }
            }

            // Because the countdown needs closestItem, a beam waiting for targets never expires;
            // after locking it lasts about 30 frames, roughly 270 pixels at 9 per frame.
            if (deathTimer > 0 && closestItem != null) deathTimer--;

            if (deathTimer <= 0) Destroy();
        }

        public void ScanAllTargets() {
            List<ScaryGirl> girlFound = GetEntities<ScaryGirl>();
            foreach (ScaryGirl girl in girlFound) {
                float dist = Util.Distance(this, girl);
                if (dist <= closestDistanceItem) {
                    closestDistanceItem = dist;
                    closestItem = girl;
                }
            }

            if (closestItem != null) {
                isSeekingTarget = false;
                GetDirection();
            }
            else {
                if (isReadySoundDue) {
                    isReadySoundDue = false;
                    SoundManager.PlayRequestedSound("_teslaBeamReady", 1f);
                }

                // While idle, the beam circles its spawn point at radius 10, advancing 0.1 radians
                // per frame.
                X = startingX - 10 * (float)Math.Cos(angle);
                Y = startingY - 10 * (float)Math.Sin(angle);
                angle += 0.1f;
                if (angle >= 360) angle = 1;
            }
        }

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

        /// <summary>
        /// On contact this destroys both the enemy and this beam, and returning true makes Update
        /// skip movement this frame.
        /// </summary>
        public bool AmICollidingWithScaryGirl() {
            Collider scaryGirl = Collider.Collide(X, Y, Global.Type.SCARYGIRL);
            if (scaryGirl != null) {
                ScaryGirl sg = (ScaryGirl)scaryGirl.Entity;
                sg.Destroy();
                Destroy();
                return true;
            }
            return false;

        }

        public override void Render() {
            base.Render();
        }

        public void Destroy() {
            RemoveSelf();
        }
    }
}
