using Otter;
using System;

namespace PenniesAreGold.objects {
    /// <summary>
    /// A penny falling down the menu from a random spot along the top; it is gone once it has
    /// fallen past the given height.
    /// </summary>
    class MenuPenny: Entity {
        private Spritemap<String> _spriteMap;
        private float _maxY;
        private float _speed = Rand.Float(1, 4);

        public MenuPenny(float maxX, float maxY) : base() {
            X = Rand.Float(0, maxX);
            Y = -10;
            _maxY = maxY;

            _spriteMap = new Spritemap<string>(Assets.MENUPENNY, 10, 10);
            _spriteMap.Add("spin", new int[] {0, 1, 2, 3, 4, 5, 6, 7}, 5, 5);
            _spriteMap.Play("spin", true);
            _spriteMap.CenterOrigin();

            Graphic = _spriteMap;
            // Behind the menu text at layer 1.
            Layer = 2;
        }

        public override void Update()
        {
            base.Update();

            Y += _speed;
            if (Y > _maxY)
                RemoveSelf();
        }
    }
}
