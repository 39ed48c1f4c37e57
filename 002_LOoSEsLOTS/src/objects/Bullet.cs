/*
 * An enemy shot that flies in a straight line toward where its target stood when it was fired. The
 * constructor sets up a spinning sprite and a small hitbox, then GetDirection fixes the angle
 * once. Each Update moves the shot by Global.enemyBulletSpeed, counts down its life, and checks
 * for slot machines, the player and civilians, damaging what it hits and removing itself.
 */
using LOoSE_sLOTS.entities;
using LOoSE_sLOTS.Utilities;
using Otter;
using System;
using static Otter.Graphic;

namespace LOoSE_sLOTS.objects
{
    class Bullet : Entity
    {
        Spritemap<string> _spriteMap;
        double angleInRadians = 1; //in radians of course
        private Entity _destiny;
        /// <summary>
        /// Frames left before removal; 150 updates if nothing is hit.
        /// </summary>
        private int life = 150;
        public Bullet(float x, float y, Entity destiny) : base()
        {
            X = x;
            Y = y;
            _destiny = destiny;
            _spriteMap = new Spritemap<string>("assets/gfx/entities/bullet.png", 10, 10);
            _spriteMap.Add("spin", new int[] { 0, 1, 2, 3, 2, 1 }, 5, 5);
            // The 4 by 4 hitbox is shifted by -2 so it is centred on the position, matching the
            // centred sprite origin.
            SetHitbox(4, 4, Global.Type.BULLET);
            Collider.X = -2f;
            Collider.Y = -2f;
            _spriteMap.CenterOrigin();
            _spriteMap.Play("spin", true);
            Graphic = _spriteMap;

            GetDirection();
        }

        public override void Update()
        {
            base.Update();
            // Subtracting moves the bullet along the reverse of the angle, which GetDirection
            // measures from target to bullet, so the bullet heads toward the target.
            X -= (Global.enemyBulletSpeed) * ((float)Math.Cos(angleInRadians));
            Y -= (Global.enemyBulletSpeed) * ((float)Math.Sin(angleInRadians));

            if (life <= 0)
                Destroy();

            if (life > 0)
                life --;

            HandleCollisions();
        }
        
        /// <summary>
        /// Each hit type is tested separately, so a bullet that overlaps several types on one frame
        /// affects each of them.
        /// </summary>
        public void HandleCollisions()
        {
            var machineHit = Collider.Collide((int)X, (int)Y, Global.Type.SLOTMACHINE);
            Collider playerHit;
            Collider civilianHit;
            if (machineHit != null)
            {
                RealSlotMachine slotMachine = (RealSlotMachine)machineHit.Entity;
                slotMachine.Health--;
                Destroy();
            }
            playerHit = Collider.Collide((int)X, (int)Y, Global.Type.PLAYER);
            if (playerHit != null)
            {
                // A player hit costs 5 health, drops a coin 50 pixels below that settles at Y +
                // 32, and plays a random hey sound.
                Global.PlayerHealth -= 5;
                Scene.Add(new GameCoin(X, Y + 50, Y + 32));
                SoundManager.PlayRequestedSound(RandomHey(), 1f);
                Destroy();
            }
            civilianHit = Collider.Collide((int)X, (int)Y, Global.Type.CIVILIAN);
            if (civilianHit != null)
            {
                Civilian civilian = (Civilian)civilianHit.Entity;
                civilian.Health--;
                if (civilian.Health <= 0)
                    civilian.Destroy();
                Destroy();
            }
        }

        private string RandomHey()
        {
            switch (Rand.Int(1, 5))
            {
                case 1:
                    return "_hey";
                case 2:
                    return "_hey2";
                case 3:
                    return "_hey3";
                case 4:
                    return "_hey4";
                default:
                    return "_hey";
            }
        }

        /// <summary>
        /// Aims once, at the target's position when fired; the bullet does not follow the target.
        /// From (100, 100) toward a target at (100, 200), Atan2(-100, 0) is -90 degrees, stored as
        /// 270, so each update makes Y grow by the speed. Adding 360 leaves cos and sin unchanged.
        /// </summary>
        public void GetDirection()
        {
            Point target = new Point((int)_destiny.X, (int)_destiny.Y);
            Point bullet = new Point((int)X, (int)Y);

            angleInRadians = Math.Atan2(bullet.Y - target.Y, bullet.X - target.X);

            var degrees = MathHelper.ToDegrees((float)angleInRadians);
            if (degrees < 0)
            {
                degrees += 360;
                angleInRadians = MathHelper.ToRadians(degrees);
            }
        }
        public void Destroy()
        {
            RemoveSelf();
        }
        public override void Render()
        {
            base.Render();
        }
    }
}
