using Otter;

namespace SuperRefluxPowergridDefense_.entities {
    /// <summary>
    /// A spark of the beam's trail. It fades out and removes itself.
    /// </summary>
    class BlueParticle : Entity {
        Image _image;

        public BlueParticle(float x, float y)
            : base() {
            X = x;
            Y = y;

            _image = new Image(Assets.BLUEPARTICLE);
            _image.CenterOrigin();
            Graphic = _image;
        }

        public override void Update() {
            base.Update();
            _image.Alpha -= 0.05f;
            if (_image.Alpha <= 0) RemoveSelf();
        }
    }
}
