/*
 * Draws a 1440x960 darkness image with a centred origin that follows the player. The constructor's
 * position only holds until the first update, which copies the shared player coordinates onto the
 * entity.
 */
using Otter;

namespace Zilch.entities
{
    internal class Darkness : Entity
    {
        private Spritemap<string> _spriteMap;

        public Darkness(float x, float y) : base()
        {
            this.X = x;
            this.Y = y;

            this._spriteMap = new Spritemap<string>("assets/gfx/ui/darkness2.png", 1440, 960);
            // Only frame 1 of the sheet is listed, so the looping animation shows one still image.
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
