/*
 * Draws a character from its own sprite sheet and keeps a 20x40 hitbox tagged PCHIDDEN centred on
 * its position. Each Update it checks whether that hitbox overlaps anything tagged PICKUPTRUCK. If
 * it does and Global.AllowedToCollideWithTruck is set, it snaps to the truck's stored position, so
 * it is carried along frame after frame.
 */
using Otter;

namespace LOoSE_sLOTS.entities {
    internal class CharacterGettingPickedUp : Entity {

        private Spritemap<string> _spriteMap;
        
        public CharacterGettingPickedUp(float x, float y) : base() {
            // ReSharper disable once RedundantAssignment
            X = x;
            // ReSharper disable once RedundantAssignment
            Y = y;


            X = x;
            Y = y;
            SetHitbox(20, 40, Global.PCHIDDEN);

            // Offsets of half the width and height put the 20x40 box centred on X,Y, which matches
            // the sprite after CenterOrigin.
            Collider.X = -10;
            Collider.Y = -20;
            
            _spriteMap = new Spritemap<string>("assets/gfx/entities/SlotMachineperson.png", 50, 50);
            _spriteMap.Add("dead", new [] {5}, new []{7f, 7f});
            _spriteMap.Add("on", new [] {0, 1}, new []{7f, 7f});
            _spriteMap.Add("dying", new [] {2, 3, 4}, new []{3f, 3f});
            
            _spriteMap.Play("on");
            _spriteMap.CenterOrigin();

            Layer = 2;
            
            Graphic = _spriteMap;
        }

        public override void Update() {
            base.Update();
            
            // Once both conditions hold, the position is rewritten every frame, 30 px left of the
            // truck's point: a truck at (400, 200) puts the character at (370, 200).
            if (AmICollidingWithTruck(Collider) && Global.AllowedToCollideWithTruck) {
                X = Global.PickupTruckX - 30;
                Y = Global.PickupTruckY;
            }
        }
        
        /// <summary>
        /// Tests the given collider at the current X,Y against every collider tagged PICKUPTRUCK;
        /// any hit gives true.
        /// </summary>
        public bool AmICollidingWithTruck(Collider c) {
            var truck = c.Collide(X, Y, Global.PICKUPTRUCK);
            if (truck != null) return true;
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
