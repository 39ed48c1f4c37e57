using Otter;

namespace RalnoTro.ui
{
    /// <summary>
    /// One glyph pinned to a fixed offset from the camera, used for the HUD and level messages. It
    /// removes itself after destructionTimer updates when that is above 0.
    /// </summary>
    public class MovingNumbers : Health
    {
        private bool isDestructionTimerActive;
        private int _destructionTimer = 0;

        public MovingNumbers(float x, float y, string charToDisplay, Color color, float scale = 1.0f, int layer = -10, int destructionTimer = 0)
            : base(x, y, charToDisplay, color, scale, layer, (int)Global.Type.NUMBERS, "assets/gfx/ui/WhiteNumbers.png", 10)
        {
            // A timer of 0 or less keeps the glyph for good.
            if (destructionTimer > 0)
            {
                isDestructionTimerActive = true;
                _destructionTimer = destructionTimer;
            }
        }

        public override void Update()
        {
            base.Update();

            // Counts updates; the glyph removes itself when the timer runs out.
            if (_destructionTimer > 0) _destructionTimer--;
            if (isDestructionTimerActive && _destructionTimer <= 0) Destroy();
        }
    }
}
