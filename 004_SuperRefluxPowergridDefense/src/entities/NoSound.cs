/*
 * A mute toggle pinned to a fixed screen offset. Each update it follows the camera, and a left
 * click inside its 17x49 box or a press of M flips SoundManager.isSoundEnabled and swaps its
 * frame. The isOn field holds the one record of which state it is in.
 */
using Otter;
using System;

namespace SuperRefluxPowergridDefense_.entities {
    /// <summary>
    /// A sound toggle that stays fixed on screen; clicking it or pressing M mutes or resumes the
    /// effects.
    /// </summary>
    class NoSound : Entity {
        Spritemap<String> _spriteMap;
        Rectangle rect;

        int _pX = 0;
        int _pY = 0;

        public NoSound(float x, float y)
            : base() {
            X = x;
            Y = y;

            // Kept as the screen offset; X and Y are rewritten from the camera each update.
            _pX = (int)x;
            _pY = (int)y;

            rect = new Rectangle((int)X, (int)Y, 17, 49);
            _spriteMap = new Spritemap<String>(Assets.NOSOUND, 17, 49);

            _spriteMap.Add("on", new int[] { 1 }, new float[] { 10f, 10f });
            _spriteMap.Add("off", new int[] { 0 }, new float[] { 10f, 10f });

            _spriteMap.Play("on", true);
            Graphic = _spriteMap;
            Layer = -10;
        }

        public override void Update() {
            base.Update();

            X = Scene.CameraX + _pX;
            Y = Scene.CameraY + _pY;
            rect.X = (int)X;
            rect.Y = (int)Y;

            Vector2 mouse = new Vector2((int)Scene.MouseX, (int)Scene.MouseY);
            if (Util.InRect(mouse, rect)) {
                // A click and an M press in the same frame each toggle, which leaves the state
                // unchanged.
                if (Global.PlayerSession.Controller.Button("LeftMouseClick").Pressed)
                    TriggerSoundChange();
            }

            if (Global.PlayerSession.Controller.Button("M").Pressed) {
                TriggerSoundChange();
            }
        }

        bool isOn = true;
        public void TriggerSoundChange() {
            if (isOn) {
                ChangeAnimTo("off");
                isOn = false;

                // In both branches the click is played while sound is still enabled.
                SoundManager.PlayRequestedSound("_click", 1f);
                SoundManager.isSoundEnabled = false;
            }
            else {
                ChangeAnimTo("on");
                isOn = true;
                SoundManager.isSoundEnabled = true;
                SoundManager.PlayRequestedSound("_click", 1f);
            }
        }

        public void ChangeAnimTo(string desiredAnimation) {
            // Skips Play when that animation is already current, so it is not restarted.
            if (_spriteMap.CurrentAnim != desiredAnimation)
                _spriteMap.Play(desiredAnimation, true);
        }
    }
}
