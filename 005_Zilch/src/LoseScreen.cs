/*
 * Shows the death screen over the title image, with the current score and health, then waits for
 * input. On its first Update it writes its labels into Global.GAME.Scene and requests the "_wurg"
 * sound. R restarts at the first forest with health 1 and keeps the score. Enter or a left click
 * resets the shared state in Global and returns to the title screen.
 */
using Otter;
using Zilch.Scenes;
using Zilch.UI;
using Zilch.Utilities;

namespace Zilch
{
    class LoseScreen : Scene
    {
        /// <summary>
        /// Becomes true after the first Update, so the labels and the sound are added only once.
        /// </summary>
        bool writethiscrapherebecauseconstructorisborked;
        public Image loseImage = new Image(Assets.TITLESCREEN);
        int _xo = 50, _yo = 30;

        public LoseScreen() : base()
        {
            AddGraphic(loseImage);
            AddScore();
            AddHealth();
        }

        public override void Update()
        {
            base.Update();
            // Score, speed and position are kept; only health and the swirling-object count go
            // back to their start values before Forest is added.
            if (Global.PlayerSession.Controller.Button("R").Pressed)
            {
                Global.PlayerHealth = 1;
                Global.SwirlingObjects = 0;
                Global.GAME.RemoveScene();
                Global.GAME.AddScene(new Forest());
            }
            if (Global.PlayerSession.Controller.Button("LeftMouseClick").Pressed || Global.PlayerSession.Controller.Button("Start").Pressed)
            {
                // Full reset for a new run that also sets IsLevelSelectUnlocked, so the title
                // screen is entered with level select unlocked.
                Global.PlayerSpeed = new Speed(400);
                Global.PlayerX = 0;
                Global.PlayerY = 0;
                Global.PlayerHealth = 1;
                TitleScreen.isTitleAllowed = true;
                Global.Score = 0;
                Global.SwirlingObjects = 0;
                Global.IsTutorial = true;
                Global.WolfSpeed = 3;
                Global.IsLevelSelectUnlocked = true;
                Global.GAME.RemoveScene();
                Global.GAME.AddScene(new TitleScreen());
            }

            if (writethiscrapherebecauseconstructorisborked == false)
            {
                writethiscrapherebecauseconstructorisborked = true;
                // Each label is written twice, a coloured copy 2 pixels right of and below the
                // white one, which gives a shadow.
                Global.WriteWord(200, 10, "You kind of died!", Color.Red, 2, 1, Global.GAME.Scene,0,15);
                Global.WriteWord(198, 8, "you kind of died!", Color.White, 2, 1, Global.GAME.Scene,0,15);
                Global.WriteWord(200, 155, "Score:", Color.Red, 2, 1, Global.GAME.Scene,0,15);
                Global.WriteWord(198, 153, "Score:", Color.White, 2, 1, Global.GAME.Scene,0,15);
                Global.WriteWord(200, 270, "Health:", Color.Red, 2, 1, Global.GAME.Scene,0,15);
                Global.WriteWord(198, 268, "Health:", Color.White, 2, 1, Global.GAME.Scene,0,15);
                Global.WriteWord(50, 350, "Press Enter To Go Back To The Main Menu", Color.Red, 2, 1, Global.GAME.Scene, 0, 15);
                Global.WriteWord(48, 348, "Press Enter To Go Back To The Main Menu", Color.White, 2, 1, Global.GAME.Scene,0,15);

                SoundManager.PlayRequestedSound("_wurg");
            }
        }

        void AddScore()
        {
            string word = Global.Score.ToString();
            int count = 0;
            for (int j = 0; j < word.Length; j++)
            {
                // Digits are 17 pixels apart starting at x 321 (271 + 50) and y 156 (186 - 30); a
                // score of 42 puts 4 at 321 and 2 at 338, each with a red copy 1 pixel lower
                // right.
                Add(new Numbers(271 + _xo + count, 186 - _yo, (word[j]).ToString(), Color.Red, 2, 1, 0));
                Add(new Numbers(270 + _xo + count, 185 - _yo, (word[j]).ToString(), Color.White, 2, 1, 0));
                count += 17;
            }
        }

        void AddHealth()
        {
            // Health digits use the same columns as the score, at y 270 (300 - 30).
            string word = Global.PlayerHealth.ToString();
            int count = 0;
            for (int j = 0; j < word.Length; j++)
            {
                Add(new Numbers(271 +  _xo + count, 300 - _yo, (word[j]).ToString(), Color.Red, 2, 1, 0));
                Add(new Numbers(270 +  _xo + count, 299 - _yo, (word[j]).ToString(), Color.White, 2, 1, 0));
                count += 17;
            }
        }
    }
}
