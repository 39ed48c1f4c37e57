/*
 * Shows a one-shot explosion at a given point: on creation it sets a typed hitbox, starts a
 * six-frame animation and plays a sound, and each update removes it once the last frame is
 * reached.
 */
using CyreNex.Utilities;
using Otter;
using TiledSharp;

namespace CyreNex.UI
{
    class SappExplosion : Entity
    {
        private Spritemap<string> _spriteMap;

        public SappExplosion(float x, float y) 
        {
            X = x;
            Y = y;
            SetHitbox(250, 250, (int)Global.Type.SAPPEXPLOSION);
            // Moves the 250-by-250 hitbox inside the 700-by-400 sprite frame.
            Collider.X = 200;
            Collider.Y = 100;
            _spriteMap = new Spritemap<string>("assets/gfx/ui/SappExplosion.png", 700, 400);
            _spriteMap.Add("main", new[] { 0, 1, 2, 3, 4, 5 }, 10, 10);
            _spriteMap.Play("main");
            Graphic = _spriteMap;
            SoundManager.PlayRequestedSound("_sappExplosion", 1.0f);
            Layer = -1;
        }

        public override void Update()
        {
            base.Update();

            if (_spriteMap.CurrentAnim == "main" && _spriteMap.CurrentFrameIndex == 5)
            {
                RemoveSelf();
            }
        }

        public override void Render()
        {
            base.Render();
        }
    }
}
