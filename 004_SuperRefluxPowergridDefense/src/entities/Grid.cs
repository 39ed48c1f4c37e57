using Otter;
using System;

namespace SuperRefluxPowergridDefense_.entities {
    /// <summary>
    /// The power grid charges the battery from the generators' power, and sets the two gauge
    /// divisors (0..58) that PowerCell and BatteryCell show.
    /// </summary>
    class Grid : Entity {
        Spritemap<String> _spriteMap;
        public int GridHealth = 100;
        /// <summary>
        /// Battery gained per update for each unit of power.
        /// </summary>
        public const float ChargeRate = 0.001f;

        public Grid(float x, float y)
            : base() {
            X = x;
            Y = y;

            SetHitbox(40, 30, (int)Global.Type.GRID);
            Collider.X = -20;
            Collider.Y = -15;

            _spriteMap = new Spritemap<String>(Assets.GRID, 46, 56);
            _spriteMap.Add("main", new int[] { 0 }, 10f, 10f);
            _spriteMap.Play("main");
            _spriteMap.CenterOrigin();

            Graphic = _spriteMap;
        }

        public override void Update() {
            base.Update();
            Global.Battery = Math.Min(Global.MaxBattery, Global.Battery + Global.TotalGlobalPower * ChargeRate);
            Global.currentDivisor = Divisor(Global.TotalGlobalPower, Global.MaxPowerOutput);
            Global.batteryDivisor = Divisor(Global.Battery, Global.MaxBattery);
        }

        /// <summary>
        /// The gauge frame for a value: 0 when empty, 58 when full.
        /// </summary>
        public static int Divisor(float value, float max) {
            return Math.Clamp((int)(value / max * 58), 0, 58);
        }

        public void Destroy() {
            RemoveSelf();
            Scene.Add(new PlayerDeath(X, Y));
        }
    }
}
