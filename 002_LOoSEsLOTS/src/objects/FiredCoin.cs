/*
 * A coin fired by the player along a fixed angle at Global.PlayerFiredCoinSpeed. Each Update moves
 * it, counts down its life and checks for hits on slot machines, civilians, snipers and the boss.
 * Destroy always leaves a GameCoin behind, so a fired coin drops one whether it hits something or
 * runs out of life.
 */
using LOoSE_sLOTS.entities;
using LOoSE_sLOTS.Utilities;
using Otter;
using System;
using static Otter.Graphic;

namespace LOoSE_sLOTS.objects
{
    class FiredCoin : Entity
    {
        Spritemap<string> _spriteMap;
        double angleInRadians = 1; //in radians of course
        private int life = 150;
        /// <summary>
        /// destiny is the travel angle in radians, used as it is given. As in Bullet, the position
        /// is reduced by cos and sin, so the angle must point from the target back to the shooter.
        /// </summary>
        public FiredCoin(float x, float y, double destiny) : base()
        {
            X = x;
            Y = y;

            _spriteMap = new Spritemap<string>("assets/gfx/entities/Coin.png", 10, 10);
            _spriteMap.Add("spin", new int[] { 0, 1, 2, 3, 2, 1 }, 5, 5);
            SetHitbox(4, 4, Global.Type.FIREDCOIN);
            Collider.X = -2f;
            Collider.Y = -2f;
            _spriteMap.CenterOrigin();
            _spriteMap.Play("spin", true);
            Graphic = _spriteMap;
            
            angleInRadians = destiny;
        }

        public override void Update()
        {
            base.Update();
            X -= (Global.PlayerFiredCoinSpeed) * ((float)Math.Cos(angleInRadians));
            Y -= (Global.PlayerFiredCoinSpeed) * ((float)Math.Sin(angleInRadians));

            // After 150 frames the coin is destroyed, which also drops a GameCoin.
            if (life <= 0)
                Destroy();

            if (life > 0)
                life--;

            HandleCollisions();
        }

        /// <summary>
        /// A hit lowers the Health of a slot machine, civilian or sniper, or Global.BossHealth for
        /// the boss; civilians and snipers are removed at zero or below.
        /// </summary>
        public void HandleCollisions()
        {
            var machineHit = Collider.Collide((int)X, (int)Y, Global.Type.SLOTMACHINE);
            Collider civilianHit;
            Collider sniperHit;
            Collider bossHit;
            if (machineHit != null)
            {
                RealSlotMachine slotMachine = (RealSlotMachine)machineHit.Entity;
                slotMachine.Health--;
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

            sniperHit = Collider.Collide((int)X, (int)Y, Global.Type.SNIPER);
            if (sniperHit != null)
            {
                Sniper sniper = (Sniper)sniperHit.Entity;
                sniper.Health--;
                SoundManager.PlayRequestedSound("_sniperHurt",1f);
                if (sniper.Health <= 0)
                    sniper.Destroy();
                Destroy();
            }

            bossHit = Collider.Collide((int)X, (int)Y, Global.Type.BOSS);
            if (bossHit != null)
            {
                SoundManager.PlayRequestedSound("_bossHurt", 1f);
                Global.BossHealth --;
                Destroy();
            }
        }

        /// <summary>
        /// Every removal, by hit or by timeout, leaves a GameCoin at this spot that settles 12
        /// pixels lower.
        /// </summary>
        public void Destroy()
        {
            Scene.Add(new GameCoin(X, Y, Y + 12f));
            RemoveSelf();
        }
        public override void Render()
        {
            base.Render();
        }
    }
}
