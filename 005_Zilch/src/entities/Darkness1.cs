/*
 * Draws darkness.png as a 1440x960 overlay with a centred origin that tracks the player. Its
 * constructor position is replaced on every update by Global.PlayerX and Global.PlayerY.
 */
using Otter;

namespace Zilch.entities
{
    internal class Darkness1 : Entity
    {
        private Spritemap<string> _spriteMap;

        public Darkness1(float x, float y) : base()
        {
            this.X = x;
            this.Y = y;

            this._spriteMap = new Spritemap<string>("assets/gfx/ui/darkness.png", 1440, 960);
            // The one-entry frame list holds frame 1 of the sheet on screen as a still image.
            this._spriteMap.Add("walkRight", new int[] { 1 }, 3f, 3f);
            this._spriteMap.CenterOrigin();
            this._spriteMap.Play("walkRight", true);
            this._spriteMap.FlippedX = false;
            this.Graphic = this._spriteMap;

            Layer = -1;
        }

        public override void Update()
        {
            base.Update();

            X = Global.PlayerX;
            Y = Global.PlayerY;
        }

        public override void Render()
        {
            base.Render();
        }

        public void Destroy()
        {
            base.RemoveSelf();
        }
    }
}
