/*
 * Clickable tree held at camera offset (570, 70). A left-button press while the mouse is inside
 * its 100×100 rectangle plays a punch sound, increments Global.Clicks and spawns a
 * ClickyBackground flash and one Leaves particle.
 */
using Otter;
using CyreNex.Utilities;
using static CyreNex.Global;

namespace CyreNex.entities
{
    class ClickyTree : Entity
    {
        Spritemap<string> _spriteMap;

        Rectangle rect;
        
        public ClickyTree(float x, float y) : base()
        {
            X = x;
            Y = y;
            SetHitbox(100,100,new int[]{(int)Global.Type.CLICKYTREE});

            // Kept in step with the entity position each frame and used only for the mouse test.
            rect = new Rectangle((int)X,(int)Y,100, 100);
            
            _spriteMap = new Spritemap<string>("assets/gfx/entities/clickytree.png", 100, 100);
            _spriteMap.Add("main", new[] { 0 }, 7, 7);
            _spriteMap.Play("main");

            Graphic = _spriteMap;

            Layer = -2;
        }
        

        public override void Update()
        {
            base.Update();

            X = Scene.CameraX + 570;
            Y = Scene.CameraY  + 70;
            rect.X = (int) X;
            rect.Y = (int) Y;
            
            Vector2 mousePosition = new Vector2((int)Scene.MouseX, (int)Scene.MouseY);


            if (Util.InRect(mousePosition, rect))
            {
                // Pressed is true only on the frame the button goes down, so holding it counts as
                // one click.
                if (PlayerSession.Controller.Button("LeftMouseClick").Pressed)
                {
                    SoundManager.PlayRequestedSound("_punchTree", 1f);
                    Global.Clicks++;
                    once = true;
                    Scene.Add(new ClickyBackground(570, 0));
                    Scene.Add(new Leaves(570, 0));

                }
            }
            else
            {
                ChangeAnimTo("main");
            }
                
        }

        public void ChangeAnimTo(string desiredAnimation)
        {
            if (_spriteMap.CurrentAnim != desiredAnimation)
                _spriteMap.Play(desiredAnimation);
        }
    }
}
