/*
 * Shows a civilian's body as frame 2 of the civilian sheet, using the tint and scale passed by
 * Civilian.Destroy so it matches the living civilian. It has no hitbox and stays until Destroy
 * removes it.
 */
using Otter;

namespace LOoSE_sLOTS.entities
{
    class DeadCivilian : Entity
    {
        private Spritemap<string> _spriteMap;

        public DeadCivilian(float x, float y, Color color, float scale)
        {
            X = x;
            Y = y;

            _spriteMap = new Spritemap<string>
                (
                "assets/gfx/entities/civilian.png", 50, 50);
            _spriteMap.Add("dead", new int[] { 2 }, 5, 5);

            _spriteMap.Play("dead");

            _spriteMap.Color = color;
            _spriteMap.Scale = scale;

            _spriteMap.CenterOrigin();

            Graphic = _spriteMap;
            Layer = 1;
                     
        }

        public override void Update()
        {
            base.Update();
        }

        public void Destroy()
        {
            RemoveSelf();
        }
    }
}
