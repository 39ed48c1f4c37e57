/*
 * Shows the victory screen over the title image with the final score and health. On its first
 * Update it writes its labels into Global.GAME.Scene and requests the "_win" sound. Enter or a
 * left click resets the shared state in Global, unlocks level select and returns to the title
 * screen.
 */
using Otter;
using Zilch.Scenes;
using Zilch.UI;
using Zilch.Utilities;

namespace Zilch
{
    class WinScreen : Scene
    {
        /// <summary>
        /// Becomes true after the first Update, so the labels and the win sound are added only
        /// once.
        /// </summary>
        bool writethiscrapherebecauseconstructorisborked;
        public Image winImage = new Image(Assets.TITLESCREEN);
        int _xo = 50, _yo = 30;

        public WinScreen() : base()
        {
            AddGraphic(winImage);
            AddScore();
            AddHealth();
        }

        public override void Update()
        {
            base.Update();
            if (Global.PlayerSession.Controller.Button("R").Pressed)
            {
            }
            if (Global.PlayerSession.Controller.Button("LeftMouseClick").Pressed || Global.PlayerSession.Controller.Button("Start").Pressed)
            {
                // Same full reset as LoseScreen: speed 400, position 0, health 1, score 0, wolf
                // speed 3 and the tutorial flag on.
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
                // Each line is written twice, a coloured copy 2 pixels right of and below a white
                // one, which gives a shadow.
                Global.WriteWord(200, 10, "YESSSSSS!", Color.Blue, 2, 1, Global.GAME.Scene, 0, 15);
                Global.WriteWord(198, 8, "YESSSSSS!", Color.White, 2, 1, Global.GAME.Scene, 0, 15);
                // Drawn at scale 3 with a 16-pixel step, so the 8 characters of "You WON!" start
                // at x 230 and end at 342.
                Global.WriteWord(230, 70, "You WON!", Color.Blue, 3, 1, Global.GAME.Scene, 0, 16);
                Global.WriteWord(228, 68, "You WON!", Color.White, 3, 1, Global.GAME.Scene, 0, 16);
                Global.WriteWord(200, 155, "Score:", Color.Orange, 2, 1, Global.GAME.Scene, 0, 15);
                Global.WriteWord(198, 153, "Score:", Color.White, 2, 1, Global.GAME.Scene, 0, 15);
                Global.WriteWord(200, 270, "Health:", Color.Red, 2, 1, Global.GAME.Scene, 0, 15);
                Global.WriteWord(198, 268, "Health:", Color.White, 2, 1, Global.GAME.Scene, 0, 15);
                Global.WriteWord(50, 350, "Press Enter To Go Back To The Main Menu", Color.Blue, 2, 1, Global.GAME.Scene, 0, 15);
                Global.WriteWord(48, 348, "Press Enter To Go Back To The Main Menu", Color.White, 2, 1, Global.GAME.Scene, 0, 15);
                SoundManager.PlayRequestedSound("_win");
            }
        }

        void AddScore()
        {
            string word = Global.Score.ToString();
            int count = 0;
            for (int j = 0; j < word.Length; j++)
            {
                // Score digits start at x 321 (271 + 50) and y 156, 17 pixels apart; a score of
                // 105 fills 321, 338 and 355.
                Add(new Numbers(271 + _xo + count, 186 - _yo, (word[j]).ToString(), Color.Red, 2, 1, 0));
                Add(new Numbers(270 + _xo + count, 185 - _yo, (word[j]).ToString(), Color.White, 2, 1, 0));
                count += 17;
            }
        }

        void AddHealth()
        {
            string word = Global.PlayerHealth.ToString();
            int count = 0;
            for (int j = 0; j < word.Length; j++)
            {
                // Health digits use the same columns at y 270 (300 - 30), under the label at 268.
                Add(new Numbers(271 + _xo + count, 300 - _yo, (word[j]).ToString(), Color.Red, 2, 1, 0));
                Add(new Numbers(270 + _xo + count, 299 - _yo, (word[j]).ToString(), Color.White, 2, 1, 0));
                count += 17;
            }
        }
    }
}
