/*
 * Draws a filled rectangle that is pinned to the camera. Each update places it at camera position
 * plus the stored locationX and locationY offset, so it stays fixed on screen.
 */
using Otter;

namespace Zilch.Scenes
{
    public class UIBox : Entity
    {
        public int _locationX, _locationY;

        public UIBox(float x, float y, int rectW, int rectH, int locationX, int locationY, Color rectColor)
        {
            _locationX = locationX;
            _locationY = locationY;
            AddGraphic(Image.CreateRectangle(rectW, rectH, rectColor));
            Layer = 0;
        }

        public override void Update()
        {
            base.Update();
            X = Scene.CameraX + _locationX;
            Y = Scene.CameraY + _locationY;
        }
    }
}
