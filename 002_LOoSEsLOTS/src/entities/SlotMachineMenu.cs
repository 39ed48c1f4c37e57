/*
 * Draws a menu slot machine that falls down the screen and wraps. Each Update moves it down by 5
 * plus a growing extra speed, and the extra grows by a random 0.2 to 0.5 per frame until it
 * reaches the machine's own cap of 2 to 10. Past Y 1010 it jumps back to -50, so it keeps falling
 * in a loop.
 */
using LOoSE_sLOTS.UI;
using LOoSE_sLOTS.Utilities;
using Otter;

namespace LOoSE_sLOTS.entities {
    internal class SlotMachineMenu : Entity {
        private Spritemap<string> _spriteMap;
        
        private float faster = 0;
        /// <summary>
        /// Each machine rolls its own cap, so machines fall at different top speeds.
        /// </summary>
        private float dedicatedSpeed = Rand.Float(2f, 10f);

        public SlotMachineMenu(float x, float y) : base() {
            // ReSharper disable once RedundantAssignment
            X = x;
            // ReSharper disable once RedundantAssignment
            Y = y;

            X = x;
            Y = y;
            SetHitbox(20, 40, Global.SLOT_MACHINE);

            Collider.X = -10;
            Collider.Y = -20;
            
            _spriteMap = new Spritemap<string>("assets/gfx/entities/SlotMachine.png", 50, 50);
            _spriteMap.Add("dead", new [] {5}, new []{7f, 7f});
            _spriteMap.Add("on", new [] {0, 1}, new []{7f, 7f});
            _spriteMap.Add("dying", new [] {2, 3, 4}, new []{3f, 3f});
            
            _spriteMap.Play("on");
            _spriteMap.CenterOrigin();

            Layer = 2;
            
            Graphic = _spriteMap;
        }

        public override void Update() {
            base.Update();
            
            Y += 5 + faster;
            // The last step can overshoot the cap by up to 0.5, so top speed lies between 7 and
            // 15.5 px per frame; a cap of 3 is reached after about 6 to 15 frames.
            if (faster < dedicatedSpeed) {
                faster += Rand.Float(0.2f, 0.5f);
            }
            // Only Y resets on the wrap; faster stays at its cap, so the machine re-enters at full
            // speed.
            if (Y >= 1010) Y = -50;

        }
        
        public void Destroy() {
            RemoveSelf();
        }

        public override void Render() {
            base.Render();
        }
    }
}
