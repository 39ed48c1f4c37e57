using Otter;

namespace RalnoTro.ui
{
    /// <summary>
    /// One small glyph pinned to a fixed offset from the camera; the cells are 5x5.
    /// </summary>
    public class SmallNumbers : Health
    {
        public SmallNumbers(float x, float y, string charToDisplay, Color color, float scale = 1.0f, int layer = -10)
            : base(x, y, charToDisplay, color, scale, layer, (int)Global.Type.SMALLNUMBERS, "assets/gfx/ui/SmallWhiteNumbers.png", 5)
        {
        }
    }
}
