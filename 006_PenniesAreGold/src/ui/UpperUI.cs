using Otter;
using PenniesAreGold;

namespace PenniesAreGold.ui
{
    /// <summary>
    /// The backdrop bar behind the HUD, kept at a fixed spot on screen like the digits over it.
    /// </summary>
    class UpperUI : Entity
    {
        private Image _image;
        private float _oX = 0;
        private float _oY = 0;

        public UpperUI(float x, float y)
        {
            X = x;
            Y = y;
            _oX = x;
            _oY = y;
            _image = new Image(Assets.BACKDROPUI);
            Graphic = _image;
            // Above the world, but under the HUD digits and buttons at layer -10.
            Layer = -9;
        }

        public override void Update()
        {
            base.Update();
            X = Scene.CameraX + _oX;
            Y = Scene.CameraY + _oY;
        }
    }
}
