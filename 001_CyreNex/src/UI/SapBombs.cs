/*
 * Runs a HUD button that arms a bomb, plus the bomb that then follows the cursor. The button stays
 * at a fixed screen spot and shows an on frame while Global.SapBombs is at least 1. A left click
 * inside the button, with a bomb in stock and no cursor bomb already out, spends one bomb, may
 * reset the sap bar, marks every CatShipSpawner, and adds an ActualSapBomb. That bomb tracks the
 * mouse and, on the next left click, places a SappExplosion and removes itself.
 */
using CyreNex.entities;

namespace CyreNex.UI
{
    //When a Sapp Bomb is available, click its icon to have it appear, then click on the map to blow up the cats!
    internal class ActualSapBomb : Otter.Entity
    {
        /// <summary>
        /// A single-frame sprite cut from a 32 by 24 sheet.
        /// </summary>
        private Otter.Spritemap<string> _spriteMap;

        public ActualSapBomb(float x, float y)
        {
            X = x;
            Y = y;
            _spriteMap = new Otter.Spritemap<string>("assets/gfx/ui/SappBomb.png", 32, 24);
            _spriteMap.Add("main", new int[] { 0 }, 3, 3);
            _spriteMap.Play("main", true);
            Graphic = _spriteMap;

            Layer = -1;
        }

        public override void Update()
        {
            base.Update();

            // Takes the mouse position every frame, so the bomb's starting spot is replaced at
            // once.
            X = Scene.MouseX;
            Y = Scene.MouseY;

            var controller = Global.PlayerSession.Controller;

            if (controller.Button("LeftMouseClick").Pressed)
            {
                // The explosion is placed 350 to the left of and 200 above the cursor. Removing
                // the bomb afterwards lets the button arm another one.
                Scene.Add(new SappExplosion(X - 350, Y - 200));
                RemoveSelf();
            }
        }
    }

    internal class SapBombs : Otter.Entity
    {
        private Otter.Spritemap<string> _spriteMap;

        /// <summary>
        /// The constructor position, kept as an offset from the camera.
        /// </summary>
        private float startingPositionX = 16;
        private float startingPositionY = 2;

        /// <summary>
        /// A 50 by 50 click area, the same size as the button's frames. Update moves it with the
        /// button so the mouse test matches what is drawn.
        /// </summary>
        private Otter.Rectangle rect;

        public SapBombs(float x, float y)
        {
            X = x;
            Y = y;

            startingPositionX = X;
            startingPositionY = Y;

            rect = new Otter.Rectangle((int)X, (int)Y, 50, 50);


            _spriteMap = new Otter.Spritemap<string>("assets/gfx/ui/SappBombs.png", 50, 50);
            _spriteMap.Add("off", new int[] { 0 });
            _spriteMap.Add("on", new int[] { 1 });
            _spriteMap.Play("off", true);
            Graphic = _spriteMap;

            Layer = -2;
        }

        public override void Update()
        {
            base.Update();
            X = Scene.CameraX + startingPositionX;
            Y = Scene.CameraY + startingPositionY;

            rect.X = (int)X;
            rect.Y = (int)Y;

            // Shows the on frame while at least one bomb is in stock.
            if (Global.SapBombs >= 1) { ChangeAnimTo("on"); } else { ChangeAnimTo("off"); }


            var mousePos = new Otter.Vector2((int)Scene.MouseX, (int)Scene.MouseY);
            var controller = Global.PlayerSession.Controller;
            if (Otter.Util.InRect(mousePos, rect))
            {
                if (controller.Button("LeftMouseClick").Pressed)
                {
                    var sapBomb = GetEntities<ActualSapBomb>();
                    // No second cursor bomb while one is already out.
                    if (Global.SapBombs >= 1 && sapBomb.Count == 0)
                    {
                        // The count is lowered before the check below, so that check sees the
                        // remaining stock.
                        Global.SapBombs -= 1;

                        if (Global.SapBombs < 8) // If you lost your sap bomb
                        {
                            Global.SapBar -= Global.SapBar; // Sap bar resets to 0
                            Global.Increaser *= 2; //Sap bar fills in half the amount of time
                        }

                        // Sets once to true on every CatShipSpawner in the scene before the cursor
                        // bomb appears.
                        foreach(CatShipSpawner c in GetEntities<CatShipSpawner>())
                        {
                            c.once = true;
                        }

                        // The bomb starts at the button's position and moves to the mouse on its
                        // first Update.
                        Scene.Add(new ActualSapBomb(X, Y));
                    }
                }
            }
        }

        /// <summary>
        /// Plays the animation only when it differs from the current one, so it is not restarted
        /// every frame.
        /// </summary>
        public void ChangeAnimTo(string desiredAnimation)
        {
            if (_spriteMap.CurrentAnim != desiredAnimation)
            {
                _spriteMap.Play(desiredAnimation, true);
            }
        }
    }
}
