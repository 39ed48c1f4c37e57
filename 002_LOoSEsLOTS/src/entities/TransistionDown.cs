using Otter;

namespace LOoSE_sLOTS.entities
{
    /// <summary>
    /// Full-screen curtain added when the intro character is crushed. It slides down off the
    /// screen, uncovering the title behind it, and then removes itself.
    /// </summary>
    class TransistionDown : Entity
    {
        private Image _image;
        private float speed = 8f;

        public TransistionDown(float x, float y) : base()
        {
            X = x;
            Y = y;

            _image = new Image("assets/gfx/entities/transistiondown.png");
            Graphic = _image;
            // Drawn over the title text and the falling menu machines.
            Layer = -100;
        }

        public override void Update()
        {
            base.Update();

            Y += speed;

            // Gone once its top edge passes the bottom of the 720x480 screen.
            if (Y >= Global.I_MH)
                Destroy();
        }

        public void Destroy()
        {
            RemoveSelf();
        }
    }
}
