/*
 * Places a vertical wall, 40 by 100 with the hitbox centered, tagged WALLRIGHT; it shows frame 1
 * of the sheet WallLeft uses.
 */
using Otter;
using System;

namespace SuperRefluxPowergridDefense_.entities {
    class WallRight : Entity {
        Spritemap<String> _spriteMap;
        /// <summary>
        /// ScaryGirl removes one point per attack frame, so 1000 frames of contact destroy it.
        /// </summary>
        public int WallHealth = 1000;

        public WallRight(float x, float y)
            : base() {
            X = x;
            Y = y;

            SetHitbox(40, 100, (int)Global.Type.WALLRIGHT);
            Collider.X = -20;
            Collider.Y = -50;


            _spriteMap = new Spritemap<String>("assets/gfx/entities/WallLeftRight.png", 40, 100);
            _spriteMap.Add("main", new int[] { 1 }, 10f, 10f);
            _spriteMap.Play("main");
            _spriteMap.CenterOrigin();

            Graphic = _spriteMap;

        }

        public override void Update() {
            base.Update();

        }

        public override void Render() {
            base.Render();
        }

        public void Destroy() {
            RemoveSelf();
            Scene.Add(new PlayerDeath(X, Y));
        }
    }
}
