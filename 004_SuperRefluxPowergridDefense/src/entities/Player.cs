using Otter;
using System;

namespace SuperRefluxPowergridDefense_.entities {
    /// <summary>
    /// The player walks with W/A/S/D, stopped by the map's solid tiles, and the camera follows it.
    /// Walking over fuel picks it up, up to PlayerCarryingCapacity; touching a generator hands it
    /// over.
    /// </summary>
    class Player : Entity {
        Spritemap<String> _spriteMap;
        BasicMovement movement = new BasicMovement(500, 500, 500);
        public int CarriedFuel = 0;

        public Player(float x, float y)
            : base() {
            X = x;
            Y = y;

            SetHitbox(14, 20, (int)Global.Type.PLAYER);
            Collider.X = -7;
            Collider.Y = -10;

            Axis axis = Axis.CreateWASD();
            movement.Axis = axis;
            movement.Collider = Collider;
            movement.AddCollision((int)Global.Type.SOLID);
            movement.Speed = Global.PlayerSpeed;
            AddComponents(axis, movement);

            _spriteMap = new Spritemap<String>(Assets.PLAYER, 32, 32);
            _spriteMap.Add("idle", new int[] { 0 }, 10f, 10f);
            _spriteMap.Play("idle");
            _spriteMap.CenterOrigin();

            Graphic = _spriteMap;
        }

        /// <summary>
        /// Keeps the camera on the player, inside the 1440x960 playfield.
        /// </summary>
        public override void UpdateFirst() {
            base.UpdateFirst();
            Scene.CameraX = Math.Clamp(X - Scene.HalfWidth, 0, 1440 - Scene.HalfWidth * 2);
            Scene.CameraY = Math.Clamp(Y - Scene.HalfHeight, 0, 960 - Scene.HalfHeight * 2);
        }

        public override void Update() {
            base.Update();
            Global.PlayerX = X;
            Global.PlayerY = Y;
            Global.PlayerCurrentAnim = _spriteMap.CurrentAnim;

            Collider fuel = Collider.Collide(X, Y, Global.Type.FUEL);
            if (fuel != null && CarriedFuel < Global.PlayerCarryingCapacity) {
                fuel.Entity.RemoveSelf();
                CarriedFuel++;
                SoundManager.PlayRequestedSound("_pickupFuel", 1f);
            }

            Collider generator = Collider.Collide(X, Y, Global.Type.GENERATOR);
            if (generator != null && CarriedFuel > 0) {
                ((Generator)generator.Entity).AddFuel(CarriedFuel);
                CarriedFuel = 0;
                SoundManager.PlayRequestedSound("_pickup", 1f);
            }
        }
    }
}
