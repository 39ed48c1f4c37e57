/*
 * A screen-fixed button. When clicked after its cooldown, it places a MiningFacility at its own
 * position, adds to Global.Score and starts a cooldown twice as long as the last. Each Update does
 * four things: keeps the button and its hit rectangle at a camera-relative spot, picks one of four
 * frames from hover state and readiness, plays a ready buzz once per cooldown, and fades the
 * sprite's alpha while counting down. A click is ignored while either this class's or
 * TroopButton's on-mouse flag is set.
 */
using Otter;
using PenniesAreGold;
using PenniesAreGold.objects;
using PenniesAreGold.Utility;

namespace PenniesAreGold.ui
{
    class MineButton : Entity
    {
        private Spritemap<string> _spriteMap;
        /// <summary>
        /// Set here on each placement and checked before the next; this class never clears it.
        /// </summary>
        public static bool IsMiningBuildingOnMouse = false;
        private Rectangle rect;
        private float _oX = 0;
        private float _oY = 0;
        /// <summary>
        /// Frames left in the cooldown; 0 or less means ready.
        /// </summary>
        private float miningTimer = 0;
        /// <summary>
        /// Numerator of the fade alpha. It is reset to 50 on each click and rises by one per
        /// cooldown frame.
        /// </summary>
        private float opacityTimer = 50;
        public float miningTimerStart = 2; // in frames...60fps
        /// <summary>
        /// Makes _buzzReady play once per cooldown, whether or not the mouse is over the button.
        /// </summary>
        private bool readyBuzzPending = true;

        public MineButton(float x, float y)
        {
            X = x;
            Y = y;
            _oX = x;
            _oY = y;
            SetHitbox(50, 50, (int)Global.Type.MININGBUTTON);
            // Rectangle used for the mouse test; Update moves it to the entity's position before
            // testing.
            rect = new Rectangle((int)X, (int)Y, 50, 50);
            _spriteMap = new Spritemap<string>("assets/gfx/objects/miningButton.png", 45, 50);
            _spriteMap.Add("main", new[] { 0 }, 10, 10);
            _spriteMap.Add("hover", new[] { 1 }, 10, 10);
            _spriteMap.Add("ready", new[] { 2 }, 10, 10);
            _spriteMap.Add("readyHover", new[] { 3 }, 10, 10);

            _spriteMap.Play("main");
            base.Graphic = _spriteMap;
            _spriteMap.OutlineColor = Color.Black;
            Layer = -10;
        }
        public override void Update()
        {
            base.Update();
            X = Scene.CameraX + _oX;
            Y = Scene.CameraY + _oY;
            rect.X = (int)X; rect.Y = (int)Y;
            Vector2 point = new Vector2((int)Scene.MouseX, (int)Scene.MouseY);
            if (Util.InRect(point, rect))
            {
                if (miningTimer <= 0)
                {
                    if (readyBuzzPending == true)
                    {
                        readyBuzzPending = false;
                        SoundManager.PlayRequestedSound("_buzzReady");
                    }
                    _spriteMap.Play("readyHover");
                }
                else _spriteMap.Play("hover");
                if (Global.PlayerSession.Controller.Button("LeftMouseClick").Pressed == true && miningTimer <= 0 && IsMiningBuildingOnMouse == false && TroopButton.IsTroopBuildingOnMouse == false)
                {
                    SoundManager.PlayRequestedSound("_click2");
                    // The cooldown doubles before use: from the starting 2, placements wait 4, 8,
                    // then 16 frames, and the score gains the same 4, 8, 16.
                    miningTimerStart *= 2;
                    miningTimer = miningTimerStart;
                    readyBuzzPending = true;
                    opacityTimer = 50;
                    IsMiningBuildingOnMouse = true;
                    Global.Score += (long)miningTimerStart;
                    Scene.Add(new MiningFacility(X, Y));
                }
            }
            else if (miningTimer <= 0)
            {
                if (readyBuzzPending == true)
                {
                    readyBuzzPending = false;
                    SoundManager.PlayRequestedSound("_buzzReady");
                }
                _spriteMap.Play("ready");
            }
            else _spriteMap.Play("main");

            // Alpha is opacityTimer over miningTimerStart. For a 256-frame cooldown it starts at
            // 51/256 and climbs by 1/256 a frame, and it is not updated on the frame the timer
            // reaches 0.
            if (miningTimer > 0) { miningTimer--; opacityTimer++; if (miningTimer != 0) _spriteMap.Color = Color.FromHSV(360, 0, 1, opacityTimer / miningTimerStart); }
        }
        public override void Render()
        {
            base.Render();
        }
    }
}
