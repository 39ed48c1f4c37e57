/*
 * Places a vertical wall, 40 by 100 with the hitbox centered on its position, tagged WALLLEFT so
 * ScaryGirl can find and damage it.
 */
using Otter;
using System;

namespace SuperRefluxPowergridDefense_.entities {
    class WallLeft : Entity {
        Spritemap<String> _spriteMap;
        /// <summary>
        /// ScaryGirl removes one point per attack frame, so 1000 frames of contact destroy it.
        /// </summary>
        public int WallHealth = 1000;

        public WallLeft(float x, float y)
            : base() {
            X = x;
            Y = y;

            SetHitbox(40, 100, (int)Global.Type.WALLLEFT);
            Collider.X = -20;
            Collider.Y = -50;


            _spriteMap = new Spritemap<String>("assets/gfx/entities/WallLeftRight.png", 40, 100);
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
