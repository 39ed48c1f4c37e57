/*
 * Shows a dead sniper: frame 14 of the sniper sheet, centered at the given position, with no
 * hitbox. Sniper.Update adds one when its death animation reaches frame 11, and Destroy removes it
 * from the scene.
 */
using Otter;

namespace LOoSE_sLOTS.entities
{
    class DeadSniper : Entity
    {
        private Spritemap<string> _spriteMap;

        public DeadSniper(float x, float y) : base(0, 0)
        {
            X = x;
            Y = y;
            _spriteMap = new Spritemap<string>("assets/gfx/entities/sniper.png", 50, 50);
            _spriteMap.Add("death", new int[] { 14 }, 5, 5);
            _spriteMap.Play("death");
            _spriteMap.CenterOrigin();
            Graphic = _spriteMap;
        }

        public override void Update()
        {
            base.Update();

        }
        public void Destroy()
        {
            if (_spriteMap.CurrentAnim != "death")
                _spriteMap.Play("death");
            RemoveSelf();
        }
        public override void Render()
        {
            base.Render();
        }

    }
}
