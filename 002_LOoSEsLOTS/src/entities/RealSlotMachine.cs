/*
 * Models a breakable slot machine. Health is not changed in the code shown here, but once it
 * reaches 0 the machine plays its dying animation. On the dying animation's frame index 2 it
 * switches to dead, removes its collider, spawns 10 GameCoin objects, plays a smash sound, adds a
 * DeadSlotMachine with the same colour and layer, and removes itself. The colour and the draw
 * layer are chosen at random in the constructor.
 */
using LOoSE_sLOTS.UI;
using LOoSE_sLOTS.Utilities;
using Otter;

namespace LOoSE_sLOTS.entities {
    internal class RealSlotMachine : Entity {

        private Spritemap<string> _spriteMap;
        
        public bool IsDead;

        /// <summary>
        /// Keeps the random layer so the DeadSlotMachine replacement is drawn at the same depth.
        /// </summary>
        private readonly int _layer;
        public int Health = 10;

        public RealSlotMachine(float x, float y) : base() {
            // ReSharper disable once RedundantAssignment
            X = x;
            // ReSharper disable once RedundantAssignment
            Y = y;


            X = x;
            Y = y;
            // The 20x40 body is tagged SLOT_MACHINE, the same tag that IntroCharacter and
            // SlotMachine test against.
            SetHitbox(20, 40, Global.SLOT_MACHINE);

            Collider.X = -10;
            Collider.Y = -20;
            
            _spriteMap = new Spritemap<string>("assets/gfx/entities/SlotMachine.png", 50, 50);
            _spriteMap.Add("dead", new [] {5}, new []{7f, 7f});
            _spriteMap.Add("on", new [] {0, 1}, new []{7f, 7f});
            _spriteMap.Add("dying", new [] {2, 3, 4}, new []{3f, 3f});
            
            _spriteMap.Play("on");
            _spriteMap.Color = Color.Random;
            _spriteMap.CenterOrigin();
            Graphic = _spriteMap;

            Layer = Rand.Int(0, 2);
            _layer = Layer;
        }
        
        public override void Update() {
            base.Update();
            
            // Keeps requesting dying every frame from the moment Health reaches 0 until IsDead is
            // set.
            if (Health <= 0 && !IsDead) {
                Shared.ChangeAnimTo("dying", _spriteMap);
            }
            
            // Makes it dead
            if (_spriteMap.CurrentAnim == "dying" && _spriteMap.CurrentFrameIndex == 2 && !IsDead) {
                Shared.ChangeAnimTo("dead", _spriteMap);

                // The collider shrinks to a 20x20 box on the lower half and is then taken off the
                // entity, so the wreck no longer collides.
                Collider.X = -10;
                Collider.Y = 0;
                Collider.Width = 20;
                Collider.Height = 20;

                RemoveCollider(Collider);
                // Blocks both the health check and this block on any later frame.
                IsDead = true;

                for (int i = 0; i < 10; i++) {
                    // Ten coins start at the machine's position; the third argument is 12 px below
                    // it.
                    Global.GAME.Scene.Add(new objects.GameCoin(X, Y, Y + 12));
                }

                SoundManager.PlayRequestedSound("_smash", 0.5f);

                // The replacement gets this machine's colour and stored layer, so only the look
                // changes.
                Scene.Add(new DeadSlotMachine(X, Y, _spriteMap.Color, _layer));
                Destroy();
            }
        }
        
        private string RandomStart() {
            switch(Rand.Int(1, 3)) {
                case 1: return "_bleep";
                case 2: return "_bleepTwo";
            }
            return "_bleep";
        }
        
        /// <summary>
        /// True if the collider at X,Y touches another machine body or anything COLLIDABLE.
        /// </summary>
        public bool AmICollidingWithFloor(Collider c) {
            var machine = c.Collide(X, Y, Global.SLOT_MACHINE);
            var floor = c.Collide(X, Y, Global.COLLIDABLE);
            if (floor != null || machine != null) return true;
            return false;
        }
        
        public void Destroy() {
            RemoveSelf();
        }

        public override void Render() {
            base.Render();
        }
    }
}
