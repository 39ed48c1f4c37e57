using Otter;

namespace RalnoTro.ui
{
    /// <summary>
    /// One glyph of the title, win and lose lettering, pinned to a fixed offset from the camera and
    /// drawn at a whole-number scale.
    /// </summary>
    public class Numbers : Health
    {
        private float _fadeSpeed;
        private float _alpha;

        public Numbers(float x, float y, string charToDisplay, Color color, float fadeSpeed, int scale, int layer, float alpha)
            : base(x, y, charToDisplay, color, scale, layer, (int)Global.Type.NUMBERS, "assets/gfx/ui/WhiteNumbers.png", 10)
        {
            // The glyph fades in by fadeSpeed per update until it reaches its own alpha; stacked
            // copies with smaller alphas make the layered lettering.
            _fadeSpeed = fadeSpeed;
            _alpha = alpha;
            Graphic.Alpha = 0;
        }

        public override void Update()
        {
            base.Update();

            if (Graphic.Alpha < _alpha)
                Graphic.Alpha = System.Math.Min(_alpha, Graphic.Alpha + _fadeSpeed);
        }
    }
}
