/*
 * Brief flash shown after a tree click: it pins itself 520 px right of the camera and removes
 * itself when its three-frame animation reaches the last frame.
 */
using Otter;
using static CyreNex.Global;

namespace CyreNex.entities
{
    class ClickyBackground : Entity
    {
        Spritemap<string> _spriteMap;
        public ClickyBackground(float x, float y) : base()
        {
            X = x;
            Y = y;
            _spriteMap = new Spritemap<string>("assets/gfx/entities/clickbackground.png", 200, 480);
            _spriteMap.Add("main", new[] { 0,1,2}, 3, 3);
            _spriteMap.Play("main");
            Graphic = _spriteMap;

            Layer = -1;
        }

        public override void Update()
        {
            base.Update();

            // Following the camera every frame means the constructor's position matters only until
            // the first update.
            X = Scene.CameraX + 520;
            Y = Scene.CameraY  + 0;
            if (_spriteMap.CurrentAnim == "main" && _spriteMap.CurrentFrameIndex == 2)
                RemoveSelf();



        }   
        
    }
}
