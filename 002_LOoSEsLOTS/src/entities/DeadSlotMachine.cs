/*
 * Displays a stationary slot machine sprite that stays on its single "dead" frame, tinted with the
 * given color and drawn on the given layer. The "on" and "dying" animations are registered on the
 * sheet but not played here. Destroy takes the entity out of its scene.
 */
using LOoSE_sLOTS.Scenes;
using LOoSE_sLOTS.UI;
using LOoSE_sLOTS.Utilities;
using Otter;


namespace LOoSE_sLOTS.entities
{
    class DeadSlotMachine : Entity
    {
        Spritemap<string> _spriteMap;

        public int Health = 1;
        public bool IsDead = true;

        public DeadSlotMachine(float x, float y, Color color, int layer)
        {
            X = x;
            Y = y;
            X = x;
            Y = y;

            // The sheet is cut into 50x50 frames, and the frame indices below count across that
            // grid from the first frame.
            _spriteMap = new Spritemap<string>("assets/gfx/entities/" + "SlotMachine" + ".png", 50, 50);

            _spriteMap.Add("dead", new int[] { 5 }, 7, 7);
            _spriteMap.Add("on", new int[] {
                0, 1
            }, 7, 7);

            _spriteMap.Add("dying", new int[] {
                2,3,4
            }, 3, 3);

            _spriteMap.Play("dead");
            _spriteMap.Color = color;

            _spriteMap.CenterOrigin();
            Graphic = _spriteMap;
            Layer = layer;
        }

        public override void Update()
        {
            base.Update();
        }

        public void Destroy()
        {
            RemoveSelf();
        }

        public override void Render()
        {
            base.Render();
        }
    }
}
