using Otter;

namespace Zilch.Scenes
{
    public class LevelSelectBox : Entity
    {
        public int _locationX, _locationY;

        /// <summary>
        /// rectH is passed as the rectangle width and rectW as its height. Position is held as an
        /// offset from the camera.
        /// </summary>
        public LevelSelectBox(float x, float y, int rectH, int rectW, Color rectColor)
        {
            _locationX = (int)x;
            _locationY = (int)y;
            AddGraphic(Image.CreateRectangle(rectH, rectW, rectColor));
            Layer = 0;
        }

        public override void Update()
        {
            base.Update();
            // Re-pinned each frame so the box stays fixed on screen while the camera moves.
            X = Scene.CameraX + _locationX;
            Y = Scene.CameraY + _locationY;
        }
    }
}
