using Otter;

namespace RalnoTro.ui
{
    /// <summary>
    /// The title image. It starts above the screen and slides down until its top reaches the top
    /// of the view.
    /// </summary>
    class Title : Entity
    {
        private Image _image;
        private float _speed = 4;

        public Title(int x, int y) : base(0, 0)
        {
            X = x;
            Y = y;
            _image = new Image("assets/gfx/ui/title.png");
            Graphic = _image;
            // Behind the lettering, which sits on layer 1.
            Layer = 2;
        }

        public override void Update()
        {
            base.Update();
            // 4 pixels a frame, so from -460 it is in place after 115 frames.
            if (Y < 0)
                Y += _speed;
            if (Y > 0)
                Y = 0;
        }
    }
}
