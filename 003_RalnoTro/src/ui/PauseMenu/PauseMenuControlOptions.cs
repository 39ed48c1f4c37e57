/*
 * Shows a read-only list of Player 1's stored control bindings in a black panel that follows the
 * camera. The constructor imports both sessions' saved data, and the first Update writes the lines
 * as separate PauseMenuNumbers entities. The panel closes on the pause person's escape button or
 * when the static IsDestroy flag is set, unless PauseMenuBubble.IsChangingEscape is true.
 */
using Otter;

namespace RalnoTro.ui.PauseMenu
{
    public class PauseMenuControlOptions : Entity
    {
        private bool _isFirstUpdate = true;
        /// <summary>
        /// Static so other code can close whichever panel is open; Destroy clears it again so the
        /// next panel is not closed on its first update.
        /// </summary>
        public static bool IsDestroy;
        private Session _playerSession = Global.PlayerSession;
        private Session _pausePersonSession = Global.PausePersonSession;
        /// <summary>
        /// x and y are not used; the position is set on each update from the camera instead.
        /// </summary>
        public PauseMenuControlOptions(float x, float y) : base(0f, 0f)
        {
            AddGraphic(Image.CreateRectangle(690, 300, Color.Black));
            Layer = -10;
            Group = 100;

            _playerSession.Data.Import();
            _pausePersonSession.Data.Import();
        }
        public override void Update()
        {
            base.Update();
            X = Scene.CameraX + 10;
            Y = Scene.CameraY + 100;

            if (!PauseMenuBubble.IsChangingEscape)
                if (Global.PausePersonSession.Controller.Button("PPEscape").Pressed || IsDestroy)
                    Destroy();

            // Text is written on the first update rather than in the constructor because WriteWord
            // adds entities through Scene, which is only set once the entity is in a scene.
            if (_isFirstUpdate)
            {
                _isFirstUpdate = false;

                WriteWord(275, 110, "Controller Options: ", Color.White, 1f, -10);

                WriteWord(25, 150, "Player 1 Controls:", Color.Green, 1f, -10);

                WriteWord(25, 170, $"Up:   {_playerSession.Data.GetStringOrDefault("P1Up")}", Color.Green, 1f, -10);
                WriteWord(25, 190, $"Down: {_playerSession.Data.GetStringOrDefault("P1Down")}", Color.Green, 1f, -10);
                WriteWord(25, 210, $"Left: {_playerSession.Data.GetStringOrDefault("P1Left")}", Color.Green, 1f, -10);
                WriteWord(25, 230, $"Right:{_playerSession.Data.GetStringOrDefault("P1Right")}", Color.Green, 1f, -10);
                WriteWord(25, 250, $"Jump: {_playerSession.Data.GetStringOrDefault("P1Jump")}", Color.Green, 1f, -10);
                WriteWord(25, 270, $"Fire: {_playerSession.Data.GetStringOrDefault("P1Fire")}", Color.Green, 1f, -10);
                WriteWord(25, 290, $"Start:{_playerSession.Data.GetStringOrDefault("P1Start")}", Color.Green, 1f, -10);
                WriteWord(25, 310, $"Escape:{_playerSession.Data.GetStringOrDefault("P1Escape")}", Color.Green, 1f, -10);

                WriteWord(25, 350, "Set P1 to Defaults", Color.Green, 1f, -10);

                WriteWord(325, 370, "Go Back", Color.White, 1f, -10);
            }
        }
        /// <summary>
        /// Adds one PauseMenuNumbers per character, 8 px apart, at the given coordinates unchanged;
        /// 'Go Back' starting at 325 puts the final 'k' at 373.
        /// </summary>
        public void WriteWord(float x, float y, string word, Color color, float scale, int layer)
        {
            var xCord = 0;

            for (var i = 0; i < word.Length; i++)
            {
                Scene.Add(new PauseMenuNumbers(x + xCord, y, $"{word[i]}", color, scale, layer));
                xCord += 8;
            }

        }
        public void Destroy()
        {
            // Removes every PauseMenuNumbers in the scene, not only the ones this panel wrote,
            // before removing the panel itself.
            var items = Scene.GetEntities<PauseMenuNumbers>();
            foreach (var i in items)
            {
                i.RemoveSelf();
            }

            IsDestroy = false;
            RemoveSelf();
        }
    }
}
