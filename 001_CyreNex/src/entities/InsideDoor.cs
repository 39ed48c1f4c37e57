/*
 * Indoor door prop: a 64×50 sprite with a narrower 40×50 hitbox tagged INSIDEDOOR on layer 1, and
 * no behaviour of its own.
 */
using Otter;
using static CyreNex.Global;

namespace CyreNex.entities
{
    class InsideDoor : Entity
    {
        Spritemap<string> _spriteMap;

        public InsideDoor(float x, float y) : base()
        {
            X = x;
            Y = y;
            SetHitbox(40,50, new int[]{(int)Global.Type.INSIDEDOOR});
            _spriteMap = new Spritemap<string>("assets/gfx/entities/doorInside.png", 64, 50);
            _spriteMap.Add("main", new[] { 0 }, 3, 3);
            _spriteMap.Play("main");
            Graphic = _spriteMap;

            Layer = 1;
        }
        
    }
}
