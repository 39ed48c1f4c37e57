using Otter;
using System;

namespace SuperRefluxPowergridDefense_.entities {
    /// <summary>
    /// The death effect left by anything destroyed. It plays once and removes itself.
    /// </summary>
    class PlayerDeath : Entity {
        Spritemap<String> _spriteMap;
        int lifeTimer = 30;

        public PlayerDeath(float x, float y)
            : base() {
            X = x;
            Y = y;

            _spriteMap = new Spritemap<String>(Assets.PLAYERDEATH, 46, 56);
            _spriteMap.Add("die", new int[] { 0, 1, 2, 3, 4, 5 }, 5f, 5f);
            _spriteMap.Play("die");
            _spriteMap.CenterOrigin();

            Graphic = _spriteMap;
            SoundManager.PlayRequestedSound("_deathForEverything", 1f);
        }

        public override void Update() {
            base.Update();
            // Six frames of five updates each, then it is gone.
            lifeTimer--;
            if (lifeTimer <= 0) RemoveSelf();
        }
    }
}
