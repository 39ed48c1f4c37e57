/*
 * A fixed HUD button that lets the player buy a troop building with coins. Each frame it follows
 * the camera and picks its sprite from hover state and affordability. On a valid click it charges
 * coins, raises the next price, adds score and spawns a TroopBuilding. While coins are at or below
 * the cost, it fades the sprite in proportion to how close the player is to affording it.
 */
using PenniesAreGold;
using PenniesAreGold.objects;
using PenniesAreGold.Utility;
using Otter;

namespace PenniesAreGold.ui
{
    class TroopButton : Entity
    {
        private Spritemap<string> _spriteMap;

        private Rectangle rect;

        float _oX = 0;
        float _oY = 0;

        /// <summary>
        /// Set so the "_buzzReady" sound plays once each time the button becomes affordable. The
        /// sound resets after a purchase.
        /// </summary>
        bool readyBuzzPending = true;

        /// <summary>
        /// Shared flag, also checked alongside MineButton's flag, that blocks buying while a
        /// building is already on the mouse. It is set here on purchase.
        /// </summary>
        public static bool IsTroopBuildingOnMouse = false;

        float opacity = 1;

        /// <summary>
        /// Keeps the given position as a camera offset. The 50x50 rectangle mirrors the hitbox and
        /// is used for the mouse test.
        /// </summary>
        public TroopButton(float x, float y)
        {
            X = x;
            Y = y;
            _oX = x;
            _oY = y;

            SetHitbox(50, 50, (int)Global.Type.TROOPBUTTON);

            rect = new Rectangle((int)X, (int)Y, 50, 50);

            _spriteMap = new Spritemap<string>("assets/gfx/objects/troopButton.png", 45, 50);

            _spriteMap.Add("main", new int[] { 0 }, new float[] { 10, 10 });
            _spriteMap.Add("hover", new int[] { 1 }, new float[] { 10, 10 });
            _spriteMap.Add("ready", new int[] { 2 }, new float[] { 10, 10 });
            _spriteMap.Add("readyHover", new int[] { 3 }, new float[] { 10, 10 });

            _spriteMap.Play("main");

            Graphic = _spriteMap;
            _spriteMap.OutlineColor = Color.Black;

            Layer = -10;
        }

        /// <summary>
        /// The rectangle is moved with the button before the mouse test, so hover detection follows
        /// the camera.
        /// </summary>
        public override void Update()
        {
            base.Update();

            X = Scene.CameraX + _oX;
            Y = Scene.CameraY + _oY;

            rect.X = (int)X;
            rect.Y = (int)Y;

            Vector2 Mouse = new Vector2((int)Scene.MouseX, (int)Scene.MouseY);

            if (Util.InRect(Mouse, rect))
            {
                if (Global.numberOfCoins >= Global.TroopBuildingCost)
                {
                    if (readyBuzzPending)
                    {
                        readyBuzzPending = false;
                        SoundManager.PlayRequestedSound("_buzzReady");
                    }

                    _spriteMap.Play("readyHover");
                }
                else
                {
                    _spriteMap.Play("hover");
                }
                // A purchase needs all four conditions at once. For example, with cost 5 the coins
                // drop by 5, the cost becomes 6 and the score rises by 60, because the bonus uses
                // the raised cost.
                if (Global.PlayerSession.Controller.Button("LeftMouseClick").Pressed && Global.numberOfCoins >= Global.TroopBuildingCost && IsTroopBuildingOnMouse == false && MineButton.IsMiningBuildingOnMouse == false)
                {
                    SoundManager.PlayRequestedSound("_click2");
                    readyBuzzPending = true;
                    opacity = 1;
                    IsTroopBuildingOnMouse = true;
                    Global.numberOfCoins -= Global.TroopBuildingCost;
                    Global.TroopBuildingCost++;
                    Global.Score = Global.Score + Global.TroopBuildingCost * 10;
                    Scene.Add(new TroopBuilding(this.X, this.Y));
                }
            }
            else if (Global.numberOfCoins >= Global.TroopBuildingCost)
            {
                if (readyBuzzPending)
                {
                    readyBuzzPending = false;
                    SoundManager.PlayRequestedSound("_buzzReady");
                }

                _spriteMap.Play("ready");
            }
            else
            {
                _spriteMap.Play("main");
            }



            // Fades by how much of the cost the player holds. For example, with cost 12 and 4
            // coins, 4 ≤ 12/3, so the opacity is 0.2. Holding exactly 12 coins fails every ratio
            // test and falls through to full opacity.
            if (Global.numberOfCoins <= Global.TroopBuildingCost)
            {
                if (Global.numberOfCoins == 0)
                    opacity = 0.1f;
                else if (Global.numberOfCoins <= Global.TroopBuildingCost / 3)
                    opacity = 0.2f;
                else if (Global.numberOfCoins <= Global.TroopBuildingCost / 2)
                    opacity = 0.4f;
                else if (Global.numberOfCoins <= Global.TroopBuildingCost / 1.2)
                    opacity = 0.6f;
                else if (Global.numberOfCoins <= Global.TroopBuildingCost / 1.1)
                    opacity = 0.8f;
                else if (Global.numberOfCoins >= Global.TroopBuildingCost)
                    opacity = 1;

                Graphic.Color = Color.FromHSV(360, 0, 1, opacity);
            }
        }

        public override void Render()
        {
            base.Render();
        }
    }
}
