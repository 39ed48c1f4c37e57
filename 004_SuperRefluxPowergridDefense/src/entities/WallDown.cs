/*
 * Places a horizontal wall, 100 by 40 with the hitbox centered on its position, tagged WALLDOWN so
 * ScaryGirl can find and damage it.
 */
using Otter;
using System;

namespace SuperRefluxPowergridDefense_.entities {
    class WallDown : Entity {
        Spritemap<String> _spriteMap;
        /// <summary>
        /// ScaryGirl removes one point per attack frame, so 1000 frames of contact destroy it.
        /// </summary>
        public int WallHealth = 1000;

        public WallDown(float x, float y)
            : base() {
            X = x;
            Y = y;

            SetHitbox(100, 40, (int)Global.Type.WALLDOWN);
            Collider.X = -50;
            Collider.Y = -20;



            _spriteMap = new Spritemap<String>("assets/gfx/entities/WallDown.png", 100, 40);
            _spriteMap.Add("main", new int[] { 0 }, 10f, 10f);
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
