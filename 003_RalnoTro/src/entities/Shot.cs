/*
 * Built by Player.Shoot at the player's centre, a blast deals its damage on its first update only,
 * checking each boss tag on its own, and removes itself a few updates later. The box and the
 * sprite are both 64 pixels and centred on X and Y.
 */
using Otter;
using RalnoTro.Utility;

namespace RalnoTro.entities
{
    /// <summary>
    /// The shotgun blast: a short-lived EXPLOSION box in front of the player. Dirt it overlaps is
    /// dug out by the dirt itself; a boss it overlaps loses one health, once per blast.
    /// </summary>
    class Shot : Entity
    {
        private Spritemap<string> _spriteMap;
        private int lifeTimer = 6;
        private bool hasHit;

        /// <summary>
        /// x and y are the player's centre; the blast is 64x64, centred 24 pixels out along the
        /// direction.
        /// </summary>
        public Shot(float x, float y, int dirX, int dirY) : base(0f, 0f)
        {
            // Player passes X + 12, so a player at X = 100 facing right puts the blast centre at
            // 112 + 24 = 136; Shoot zeroes dirX while aiming up or down.
            X = x + dirX * 24;
            Y = y + dirY * 24;

            SetHitbox(64, 64, Global.Type.EXPLOSION);
            // Shifting the collider by half its size centres the box on X and Y, matching
            // CenterOrigin on the sprite.
            Collider.X = -32;
            Collider.Y = -32;

            _spriteMap = new Spritemap<string>("assets/gfx/objects/explosion.png", 32, 32);
            _spriteMap.Add("boom", new int[] { 0, 1, 2, 3 }, 2, 2);
            _spriteMap.Play("boom");
            _spriteMap.CenterOrigin();
            // The 32-pixel frames doubled cover the same 64-pixel box as the hitbox.
            _spriteMap.Scale = 2;
            Graphic = _spriteMap;
            Layer = -1;
        }

        public override void Update()
        {
            base.Update();

            if (!hasHit)
            {
                // Set before the checks, so a boss that walks into the box on a later update takes
                // no damage from it.
                hasHit = true;
                if (Collider.Collide(X, Y, Global.Type.ALLIGATOR) != null)
                {
                    Global.AlligatorHealth--;
                    SoundManager.PlayRequestedSound(RandomHurtSound(), 0.5f);
                }
                if (Collider.Collide(X, Y, Global.Type.PRAIRIEDOG) != null)
                {
                    Global.PrairieDogHealth--;
                    SoundManager.PlayRequestedSound(Rand.Int(0, 2) == 0 ? "_praireDogYip" : "_praireDogYip2", 0.5f);
                }
                if (Collider.Collide(X, Y, Global.Type.GHOST) != null)
                {
                    Global.GhostHealth--;
                    SoundManager.PlayRequestedSound("_monsterYell", 0.5f);
                }
            }

            // Counts updates: a lifeTimer of 6 reaches 0 and removes the blast on the sixth
            // update.
            if (lifeTimer > 0)
                lifeTimer--;
            if (lifeTimer <= 0)
                RemoveSelf();
        }

        private string RandomHurtSound()
        {
            switch (Rand.Int(1, 12))
            {
                case 1: return "_alligatorHurt";
                case 2: return "_alligatorHurt2";
                case 3: return "_alligatorHurt3";
                case 4: return "_alligatorHurt4";
                case 5: return "_alligatorHurt5";
                case 6: return "_alligatorHurt6";
                case 7: return "_alligatorHurt7";
                case 8: return "_alligatorHurt8";
                case 9: return "_alligatorHurt9";
                case 10: return "_alligatorHurt10";
                case 11: return "_alligatorHurt11";
                default: return "_alligatorHurt";
            }
        }
    }
}
