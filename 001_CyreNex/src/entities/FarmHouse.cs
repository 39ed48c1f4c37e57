/*
 * Farmhouse prop whose collider is a five-point polygon tagged SOLID rather than a box, so solid
 * checks follow the outline of the building inside its 200×200 sprite. Update and Render only call
 * the base.
 */
using Otter;

namespace CyreNex.entities
{
    class FarmHouse : Entity
    {
        Spritemap<string> _spriteMap;

        PolygonCollider newCollider;
        public FarmHouse(float x, float y) : base()
        {
            X = x;
            Y = y;

            // Values pair up as (x, y) vertices: (10,55), (90,7), (190,30), (185,170) and
            // (10,170).
            Polygon p = new Polygon(new []{10f,55,
                                            90f,7, 
                                            190f,30, 
                                            185,170,
                                            10,170});
            
            newCollider  = new PolygonCollider(p, new[] { (int)Global.Type.SOLID });
            
            Collider = newCollider;
            
            _spriteMap = new Spritemap<string>("assets/gfx/entities/FarmHouse.png", 200, 200);
            _spriteMap.Add("main", new[] { 0 }, 3, 3);
            _spriteMap.Play("main");
            
            Graphic = _spriteMap;

           
            
            Layer = 2;
        }

        public override void Update()
        {
            base.Update();
        }

        public override void Render()
        {
            base.Render();
         
        }
    }
}
