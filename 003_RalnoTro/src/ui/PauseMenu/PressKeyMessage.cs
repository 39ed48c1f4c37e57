/*
 * Shows a camera-following prompt asking for a key or button, bordered in the colour of player 1
 * to 4 and naming the binding being changed. Its text is written once as PressKeyNumbers entities.
 * It closes the same way as the control options panel: on the escape button or the static
 * IsDestroy flag, unless PauseMenuBubble.IsChangingEscape is set.
 */
using Otter;

namespace RalnoTro.ui.PauseMenu
{
    internal class PressKeyMessage : Entity
    {

        private bool _isFirstUpdate = true;
        private readonly int _player;
        private readonly string _keyBeingChanged;
        public static bool IsDestroy;
        public PressKeyMessage(int player, string keyBeingChanged) : base(0f, 0f)
        {
            _player = player;
            _keyBeingChanged = keyBeingChanged;
            // The coloured 402x242 rectangle is added first and the 400x240 black one over it,
            // both at the entity origin, leaving a 2 px strip of player colour on the right and
            // bottom edges; any player outside 1 to 4 gets only the black rectangle.
            if (player == 1)
                AddGraphic(Image.CreateRectangle(402, 242, Color.Green));

            else if (player == 2)
                AddGraphic(Image.CreateRectangle(402, 242, Color.Cyan));

            else if (player == 3)
                AddGraphic(Image.CreateRectangle(402, 242, Color.Magenta));

            else if (player == 4)
                AddGraphic(Image.CreateRectangle(402, 242, Color.Orange));

            AddGraphic(Image.CreateRectangle(400, 240, Color.Black));
            Layer = -10;
            Group = 100;
        }
        public override void Update()
        {
            base.Update();
            X = Scene.CameraX + 150;
            Y = Scene.CameraY + 100;

            if (!PauseMenuBubble.IsChangingEscape)
                if (Global.PausePersonSession.Controller.Button("PPEscape").Pressed || IsDestroy)
                    Destroy();

            if (_isFirstUpdate)
            {
                _isFirstUpdate = false;

                WriteWord(250, 200, "Press any Key or Button: ", Color.White, 1f, -10);

                // The binding name takes the border colour; for a player number outside 1 to 4,
                // only the prompt line is written.
                if (_player == 1)
                    WriteWord(300, 150, $"{_keyBeingChanged}", Color.Green, 1f, -10);

                else if (_player == 2)
                    WriteWord(300, 150, $"{_keyBeingChanged}", Color.Cyan, 1f, -10);

                else if (_player == 3)
                    WriteWord(300, 150, $"{_keyBeingChanged}", Color.Magenta, 1f, -10);

                else if (_player == 4)
                    WriteWord(300, 150, $"{_keyBeingChanged}", Color.Orange, 1f, -10);
            }
        }
        public void WriteWord(float x, float y, string word, Color color, float scale, int layer)
        {
            var xCord = 0;

            for (var i = 0; i < word.Length; i++)
            {
                Scene.Add(new PressKeyNumbers(x + xCord, y, $"{word[i]}", color, scale, layer));
                xCord += 8;
            }

        }
        /// <summary>
        /// Clears all PressKeyNumbers in the scene and resets IsDestroy before removing itself, so
        /// a later message starts open.
        /// </summary>
        public void Destroy()
        {
            var items = Scene.GetEntities<PressKeyNumbers>();
            foreach (var i in items)
            {
                i.RemoveSelf();
            }

            IsDestroy = false;
            RemoveSelf();
        }
    }
}
