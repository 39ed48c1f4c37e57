/*
 * A fuel can with a 12x16 hitbox tagged FUEL, centred on its position like its centred 16x16
 * sprite; Destroy removes it and leaves a PlayerDeath effect at that spot.
 */
using Otter;
using System;

namespace SuperRefluxPowergridDefense_.entities {
    /// <summary>
    /// A can of fuel for the player to carry to a generator.
    /// </summary>
    class Fuel : Entity {
        Spritemap<String> _spriteMap;
        public int FuelHealth = 100;

        public Fuel(float x, float y)
            : base() {
            X = x;
            Y = y;

            SetHitbox(12, 16, (int)Global.Type.FUEL);
            // Half the hitbox size, so the box stays centred on X and Y.
            Collider.X = -6;
            Collider.Y = -8;

            _spriteMap = new Spritemap<String>(Assets.FUEL, 16, 16);
            _spriteMap.Add("main", new int[] { 0 }, 10f, 10f);
            _spriteMap.Play("main");
            _spriteMap.CenterOrigin();

            Graphic = _spriteMap;
        }

        public void Destroy() {
            RemoveSelf();
            Scene.Add(new PlayerDeath(X, Y));
        }
    }
}
