/*
 * Static bed prop: a single-frame 32×64 sprite drawn on layer -1, with no hitbox or update logic.
 */
using Otter;

namespace CyreNex.entities
{
    class Bed : Entity
    {
        Spritemap<string> _spriteMap;
        public Bed(float x, float y) : base()
        {
            X = x;
            Y = y;
            _spriteMap = new Spritemap<string>("assets/gfx/entities/bed.png", 32, 64);
            _spriteMap.Add("main", new [] { 0 }, 3, 3);
            _spriteMap.Play("main");
            Graphic = _spriteMap;
            Layer = -1;
        }
    }
}
