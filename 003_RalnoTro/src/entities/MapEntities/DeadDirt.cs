/*
 * Places a still dirt tile at a given position, drawn from frame 10 of the 32-pixel Tiles.png
 * sheet on layer 2; it sets no hitbox and adds no update logic.
 */
using Otter;


namespace RalnoTro.entities.MapEntities
{
    class DeadDirt : Entity
    {

        private Spritemap<string> _spriteMap;




        public DeadDirt(float x, float y) : base(0f, 0f)
        {
            X = x;
            Y = y;

            _spriteMap = new Spritemap<string>("assets/gfx/maps/Tiles.png", 32, 32);

            _spriteMap.Add("main", new[] { 10 }, 7, 7);

            _spriteMap.Play("main");
            Graphic = _spriteMap;


            Layer = 2;
        }

        public override void Render()
        {
            base.Render();
        }


    }
}
