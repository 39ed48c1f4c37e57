using Otter;

namespace Zilch.Scenes
{
    /// <summary>
    /// Draws a 204 by 204 orange square and puts it at offset 198, 148 from the camera on every
    /// update, so it stays fixed on screen.
    /// </summary>
    public class UIBoxBorder : Entity
    {
        public UIBoxBorder(float x, float y)
        {
            AddGraphic(Image.CreateRectangle(204, 204, Color.Orange));
            Layer = 0;
        }

        public override void Update()
        {
            base.Update();
            X = Scene.CameraX + 198;
            Y = Scene.CameraY + 148;
        }
    }
}
