using Otter;
using System;

namespace SuperRefluxPowergridDefense_.entities {
    /// <summary>
    /// Burns delivered fuel. While it burns it adds its output to Global.TotalGlobalPower, never
    /// past MaxPowerOutput, and takes it back when the fuel runs out or it is destroyed.
    /// </summary>
    class Generator : Entity {
        Spritemap<String> _spriteMap;
        public int GeneratorHealth = 100;
        /// <summary>
        /// Twenty generators at full output give MaxPowerOutput.
        /// </summary>
        public const float PowerOutput = 290;
        public const int FramesPerFuel = 600;
        int burnFrames = 0;
        float output = 0;

        public Generator(float x, float y)
            : base() {
            X = x;
            Y = y;

            SetHitbox(30, 30, (int)Global.Type.GENERATOR);
            Collider.X = -15;
            Collider.Y = -15;

            _spriteMap = new Spritemap<String>(Assets.GENERATOR, 46, 56);
            _spriteMap.Add("off", new int[] { 0 }, 10f, 10f);
            _spriteMap.Add("on", new int[] { 1, 2 }, 10f, 10f);
            _spriteMap.Play("off");
            _spriteMap.CenterOrigin();

            Graphic = _spriteMap;
        }

        public void AddFuel(int fuel) {
            burnFrames += fuel * FramesPerFuel;
        }

        public override void Update() {
            base.Update();
            if (burnFrames > 0) {
                burnFrames--;
                if (output == 0) {
                    output = Math.Min(PowerOutput, Global.MaxPowerOutput - Global.TotalGlobalPower);
                    Global.TotalGlobalPower += output;
                    _spriteMap.Play("on");
                }
            }
            else if (_spriteMap.CurrentAnim == "on") {
                StopOutput();
                _spriteMap.Play("off");
            }
        }

        void StopOutput() {
            Global.TotalGlobalPower -= output;
            output = 0;
        }

        public void Destroy() {
            StopOutput();
            RemoveSelf();
            Scene.Add(new PlayerDeath(X, Y));
        }
    }
}
