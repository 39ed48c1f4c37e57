using Otter;
using PenniesAreGold.ui;
using PenniesAreGold.Utility;

namespace PenniesAreGold.objects
{
    /// <summary>
    /// Bought with the troop button, it hangs on the mouse until a click puts it down; from then on
    /// it sends out a troop every troopTimerStart frames.
    /// </summary>
    class TroopBuilding : Entity
    {
        private Image _image;
        private bool isPlaced = false;
        private int troopTimer = 0;
        public int troopTimerStart = 120; // in frames...60fps

        public TroopBuilding(float x, float y)
        {
            X = x;
            Y = y;
            SetHitbox(32, 32, (int)Global.Type.TROOPBUILDING);
            Collider.X = -16;
            Collider.Y = -16;
            _image = new Image(Assets.TROOPBUILDING);
            _image.CenterOrigin();
            Graphic = _image;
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
                    TroopButton.IsTroopBuildingOnMouse = false;
                    SoundManager.PlayRequestedSound("_click2");
                }
                return;
            }

            if (troopTimer > 0)
                troopTimer--;

            if (troopTimer <= 0)
            {
                troopTimer = troopTimerStart;
                Scene.Add(new Troop(X, Y, false));
            }
        }
    }
}
