using Otter;
using PenniesAreGold.objects;
using PenniesAreGold.Utility;

namespace PenniesAreGold.player
{
    /// <summary>
    /// The player: walks with W/A/S/D, is stopped by the solid map layer, drags the camera along
    /// and picks up the pennies it walks over.
    /// </summary>
    class Player : Entity
    {
        private Image _image;
        private BasicMovement movement = new BasicMovement(400, 400, 400);

        public Player(float x, float y)
        {
            X = x;
            Y = y;

            // A new player starts with full health; the rest of the totals carry over.
            Global.PlayerHealth = 300;

            SetHitbox(16, 16, (int)Global.Type.PLAYER);
            Collider.X = -8;
            Collider.Y = -8;

            Axis axis = Axis.CreateWASD();
            movement.Axis = axis;
            movement.Collider = Collider;
            movement.AddCollision((int)Global.Type.SOLID);
            AddComponents(axis, movement);
            movement.Speed = Global.PlayerSpeed;

            _image = new Image(Assets.PLAYER);
            _image.CenterOrigin();
            Graphic = _image;
        }

        public override void Added()
        {
            base.Added();

            // The camera helper moves the camera of the scene it is in, so each level gets its own.
            Global.cam = new Camera(0, 0);
            Scene.Add(Global.cam);
        }

        public override void UpdateFirst()
        {
            base.UpdateFirst();

            // Centred on the player, but never showing past the edges of the map.
            Global.cam.adjustToPlayer(Global.MW, Global.MH, X, Y);
        }

        public override void Update()
        {
            base.Update();

            Global.PlayerX = X;
            Global.PlayerY = Y;

            // One penny is picked up per frame, even when several overlap.
            Collider collide = Collider.Collide(X, Y, (int)Global.Type.PENNY);
            if (collide != null)
            {
                Penny penny = (Penny)collide.Entity;
                Global.numberOfCoins++;
                Global.totalNumberOfCoins++;
                SoundManager.PlayRequestedSound("_niceClick");
                penny.Destroy();
            }

            if (Global.PlayerHealth <= 0)
            {
                Global.GAME.RemoveScene();
                Global.GAME.AddScene(new LoseScreen());
                RemoveSelf();
            }
        }
    }
}
