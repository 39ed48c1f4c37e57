using Otter;

namespace RalnoTro.ui.PauseMenu
{
    /// <summary>
    /// One glyph of the press-a-key prompt. Group 100 keeps it updating while gameplay is paused.
    /// </summary>
    public class PressKeyNumbers : Health
    {
        public PressKeyNumbers(float x, float y, string charToDisplay, Color color, float scale = 1.0f, int layer = -10)
            : base(x, y, charToDisplay, color, scale, layer, (int)Global.Type.PRESSKEYNUMBERS, "assets/gfx/ui/WhiteNumbers.png", 10)
        {
            Group = 100;
        }
    }
}
