using Otter;
using Zilch.Scenes;
using Zilch.Utilities;

namespace Zilch.entities
{
    /// <summary>
    /// The walker the player steers with WASD. Whatever it touches (bells, houses, lamp posts,
    /// grandmas) starts swirling around it, and it dies when Global.PlayerHealth reaches 0.
    /// </summary>
    internal class Player : Entity
    {
        /// <summary>
        /// Static, so the scenes can freeze the player while their intro dialog is up. The scenes
        /// set it in their Update, after which the movement component runs in the same frame, so
        /// the movement is frozen or let go at once.
        /// </summary>
        public static bool IsFrozen
        {
            get { return _isFrozen; }
            set
            {
                _isFrozen = value;
                if (_current != null)
                    _current.movement.Freeze = value;
            }
        }
        private static bool _isFrozen = false;
        // The player made last, the one the scene on screen holds.
        private static Player _current;

        private Spritemap<string> _spriteMap;
        private BasicMovement movement;
        private bool isDead = false;

        public Player(float x, float y) : base()
        {
            X = x;
            Y = y;

            // 20x40 hitbox shifted by half its size so it stays centred on the centred sprite.
            SetHitbox(20, 40, Global.Type.PLAYER);
            Collider.X = -10;
            Collider.Y = -20;

            _current = this;
            movement = new BasicMovement(400f, 400f, 400f);
            movement.Freeze = IsFrozen;
            Axis axis = Axis.CreateWASD();
            movement.Axis = axis;
            movement.Collider = Collider;
            // Only the map grid (tag SOLID) blocks the player.
            movement.AddCollision((int)Global.Type.SOLID);
            AddComponents(axis, movement);

            _spriteMap = new Spritemap<string>("assets/gfx/entities/player.png", 50, 50);
            _spriteMap.Add("stand", new int[] { 0 }, 3f, 3f);
            _spriteMap.Add("walk", new int[] { 1, 2, 3, 4, 5, 6, 7, 8 }, 3f, 3f);
            _spriteMap.CenterOrigin();
            _spriteMap.Play("stand", true);
            Graphic = _spriteMap;

            Layer = 1;
        }

        /// <summary>
        /// The camera centres on the player and stops at the edges of the 1440x960 level. At the
        /// start point (80, 480) this gives camera (0, 240), where the intro dialog is laid out.
        /// </summary>
        public override void UpdateFirst()
        {
            base.UpdateFirst();

            if (X <= Scene.HalfWidth)
                Scene.CameraX = 0;
            else if (X >= 1440f - Scene.HalfWidth)
                Scene.CameraX = 1440f - Scene.HalfWidth * 2;
            else
                Scene.CameraX = X - Scene.HalfWidth;

            if (Y <= Scene.HalfHeight)
                Scene.CameraY = 0;
            else if (Y >= 960f - Scene.HalfHeight)
                Scene.CameraY = 960f - Scene.HalfHeight * 2;
            else
                Scene.CameraY = Y - Scene.HalfHeight;
        }

        public override void Update()
        {
            base.Update();
            Controller controller = Global.PlayerSession.Controller;

            // Read every frame, because Forest4 swaps in a slower Speed after adding the player.
            movement.Speed = Global.PlayerSpeed;

            Global.PlayerX = X;
            Global.PlayerY = Y;

            if (!IsFrozen && (controller.Button("W").Down || controller.Button("A").Down || controller.Button("S").Down || controller.Button("D").Down))
                Shared.ChangeAnimTo("walk", _spriteMap);
            else
                Shared.ChangeAnimTo("stand", _spriteMap);
            if (controller.Button("A").Pressed) _spriteMap.FlippedX = true;
            if (controller.Button("D").Pressed) _spriteMap.FlippedX = false;

            PickUp();

            if (Global.PlayerHealth <= 0 && !isDead)
            {
                isDead = true;
                Destroy();
            }
        }

        /// <summary>
        /// One pickup per frame: the touched object is told to swirl, and each one widens the
        /// swirl by one step.
        /// </summary>
        private void PickUp()
        {
            Collider found = Collider.Collide(X, Y, Global.Type.SILVERBELL, Global.Type.HOUSE, Global.Type.LAMPOST, Global.Type.GRANDMA);
            if (found == null) return;

            // Bells, lamp posts and grandmas are houses too.
            if (found.Entity is House house && !house.CollidedWithPlayer)
                house.CollidedWithPlayer = true;
            else
                return;

            Global.SwirlingObjects++;
            if (found.Entity is Grandma)
                SoundManager.PlayRequestedSound("_grandma");
            else
                SoundManager.PlayRequestedSound("_pickup");
        }

        public override void Render()
        {
            base.Render();
        }

        /// <summary>
        /// Removes the player and swaps the level for the lose screen.
        /// </summary>
        public void Destroy()
        {
            RemoveSelf();
            Global.GAME.RemoveScene();
            Global.GAME.AddScene(new LoseScreen());
        }
    }
}
