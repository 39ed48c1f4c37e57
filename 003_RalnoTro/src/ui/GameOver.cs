/*
 * Shows a looping two-frame animation from a sheet of 91 by 11 pixel cells at the given point,
 * drawn on layer 1.
 */
using Otter;

namespace RalnoTro.ui
{
    class GameOver : Entity
    {
        private Spritemap<string> _spriteMap;
        public GameOver(float x, float y)
        {
            X = x;
            Y = y;
            _spriteMap = new Spritemap<string>("assets/gfx/ui/GameOver.png", 91, 11);
            _spriteMap.Add("main", new int[] { 0, 1 }, new float[] { 10, 10 });
            _spriteMap.Play("main", true);
            Graphic = _spriteMap;
            Layer = 1;
        }
    }
}
