/*
 * Draws a sound on/off icon held at a fixed spot on screen and toggles the shared
 * SoundManager.isSoundEnabled flag when the icon is clicked or M is pressed. The icon's own isOn
 * flag and the global flag are flipped together in TriggerSoundChange, and a click sound marks
 * each change.
 */
using Otter;

namespace CyreNex.Utilities
{
    class NoSound : Entity
    {
        Spritemap<string> _spriteMap;
        Rectangle rect;

        // A new scene's toggle starts as the sound was left.
        bool isOn = SoundManager.isSoundEnabled;
        int _pX = 0;
        int _pY = 0;
        public NoSound(float x, float y) : base()
        {
            X = x;
            Y = y;

            _pX = (int)x;
            _pY = (int)y;

            rect = new Rectangle((int)X, (int)Y, 17,49);
            _spriteMap = new Spritemap<string>(Assets.NOSOUND, 17, 49);

            _spriteMap.Add("on", new int[] { 1 });
            _spriteMap.Add("off", new int[] { 0 });
            _spriteMap.Play(isOn ? "on" : "off", true);
            Graphic = _spriteMap;

            Layer = -10;
        }
        public override void Update()
        {
            base.Update();
            // Re-pinning to the camera each frame keeps the icon and its hit rectangle at the same
            // spot on screen as the camera scrolls; the rectangle must follow because the mouse is
            // read in scene coordinates.
            X = Scene.CameraX + _pX;
            Y = Scene.CameraY + _pY;

            rect.X = (int)X;
            rect.Y = (int)Y;

            Vector2 touch = new Vector2((int)Scene.MouseX, (int)Scene.MouseY);

            // A mouse click over the icon and the M key each toggle; if both fire in the same
            // frame the sound flips twice and ends where it started.
            if (Util.InRect(touch, rect))
            {
                if (Global.PlayerSession.Controller.Button("LeftMouseClick").Pressed)
                    TriggerSoundChange();
            }

            if (Global.PlayerSession.Controller.Button("M").Pressed)
                TriggerSoundChange();
        }
        public void TriggerSoundChange()
        {
            // When turning sound off the click is requested before the flag is cleared so it still
            // plays; when turning on, the flag is set first for the same reason.
            if (isOn) //lower the sound
            {
                ChangeAnimTo("off");
                isOn = false;

                SoundManager.PlayRequestedSound("_click", 1);
                SoundManager.isSoundEnabled = false;
            }
            else
            {
                ChangeAnimTo("on");
                isOn = true;
                SoundManager.isSoundEnabled = true;

                SoundManager.PlayRequestedSound("_click", 1);
            }
        }

        public void ChangeAnimTo(string desiredAnimation)
        { //this change animation takes what anim the player want to change to and applies it to the players animation if it isnt already playing that animation.
            if (_spriteMap.CurrentAnim != desiredAnimation)
                _spriteMap.Play(desiredAnimation, true);
        }

        public override void Render()
        {
            base.Render();
        }

        public void Destroy()
        {
            RemoveSelf();
        }
    }
}
