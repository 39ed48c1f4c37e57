using Otter;
using PenniesAreGold.ui;
using PenniesAreGold.Utility;

namespace PenniesAreGold.objects
{
    /// <summary>
    /// Bought with the mine button, it hangs on the mouse until a click puts it down; from then on
    /// it digs up a penny every pennyTimerStart frames.
    /// </summary>
    class MiningFacility : Entity
    {
        private Image _image;
        private bool isPlaced = false;
        private int pennyTimer = 0;
        public int pennyTimerStart = 120; // in frames...60fps

        public MiningFacility(float x, float y)
        {
            X = x;
            Y = y;
            SetHitbox(32, 32, (int)Global.Type.MININGFACILITY);
            Collider.X = -16;
            Collider.Y = -16;
            _image = new Image(Assets.MININGFACILITY);
            _image.CenterOrigin();
            Graphic = _image;
            pennyTimer = pennyTimerStart;
        }

        public override void Update()
        {
            base.Update();

            if (isPlaced == false)
            {
                X = Scene.MouseX;
                Y = Scene.MouseY;
                if (Global.PlayerSession.Controller.Button("LeftMouseClick").Pressed)
                {
                    isPlaced = true;
                    MineButton.IsMiningBuildingOnMouse = false;
                    SoundManager.PlayRequestedSound("_click2");
                }
                return;
            }

            if (pennyTimer > 0)
                pennyTimer--;

            if (pennyTimer <= 0)
            {
                pennyTimer = pennyTimerStart;
                SoundManager.PlayRequestedSound("_pulse", 0.5f);
                Scene.Add(new Penny(X, Y));
            }
        }
    }
}
