using Otter;

namespace RalnoTro.ui
{
    /// <summary>
    /// Same glyph as MovingNumbers, for the on-screen control hints.
    /// </summary>
    public class NumbersUI : MovingNumbers
    {
        public NumbersUI(float x, float y, string charToDisplay, Color color, float scale = 1.0f, int layer = -10, int destructionTimer = 0)
            : base(x, y, charToDisplay, color, scale, layer, destructionTimer)
        {
        }
    }
}
