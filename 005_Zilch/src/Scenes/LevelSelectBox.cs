/*
 * Draws a filled rectangle that is moved every update to the camera position plus its stored
 * offset, so it keeps one place on screen while the camera moves.
 */
using Otter;

namespace Zilch.Scenes
{
    public class LevelSelectBox : Entity
    {
        public int _locationX, _locationY;

        /// <summary>
        /// Position is held as an offset from the camera.
        /// </summary>
        public LevelSelectBox(float x, float y, int rectW, int rectH, Color rectColor)
        {
            // Fractional positions are cut to whole pixels, so 10.7 becomes 10.
            _locationX = (int)x;
            _locationY = (int)y;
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
