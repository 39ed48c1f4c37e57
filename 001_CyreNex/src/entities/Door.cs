/*
 * Door prop: a 40×50 sprite with a matching DOOR-tagged hitbox on layer 1, and no update logic of
 * its own.
 */
using Otter;
using static CyreNex.Global;

namespace CyreNex.entities
{
    class Door : Entity
    {
        Spritemap<string> _spriteMap;

        public Door(float x, float y) : base()
        {
            X = x;
            Y = y;
            SetHitbox(40,50,new int[]{(int)Global.Type.DOOR});
            _spriteMap = new Spritemap<string>("assets/gfx/entities/door.png", 40, 50);
            _spriteMap.Add("main", new[] { 0 }, 3, 3);
            _spriteMap.Play("main");
            Graphic = _spriteMap;

            Layer = 1;
        }
        
    }
}
