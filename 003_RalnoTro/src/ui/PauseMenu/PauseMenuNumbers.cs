using Otter;

namespace RalnoTro.ui.PauseMenu
{
    /// <summary>
    /// One glyph of the control options panel. Group 100 keeps it updating while gameplay is paused.
    /// </summary>
    public class PauseMenuNumbers : Health
    {
        public PauseMenuNumbers(float x, float y, string charToDisplay, Color color, float scale = 1.0f, int layer = -10)
            : base(x, y, charToDisplay, color, scale, layer, (int)Global.Type.PAUSEMENUNUMBERS, "assets/gfx/ui/WhiteNumbers.png", 10)
        {
            Group = 100;
        }
    }
}
