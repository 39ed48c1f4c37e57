/*
 * Shows the level-complete screen between forests: the title image, the current score and health,
 * and a prompt. The level-won sound is requested as soon as the screen is constructed. The level
 * passed in is the one to load next. Enter or a left click removes this scene and calls AddLevel
 * with that number, and the labels are written on the first Update, as in the other end screens.
 */
using Otter;
using Zilch.Scenes;
using Zilch.UI;
using Zilch.Utilities;

namespace Zilch
{
    class TransitionLevel : Scene
    {
        /// <summary>
        /// Level to start when the player continues; Update hands it to AddLevel.
        /// </summary>
        int _level;
        bool writethiscrapherebecauseconstructorisborked;
        public Image transitionImage = new Image(Assets.TITLESCREEN);
        int _xo = 90, _yo = 30;

        public TransitionLevel(int level) : base()
        {
            _level = level;
            AddGraphic(transitionImage);
            AddScore();
            AddHealth();

            SoundManager.PlayRequestedSound("_levelWon");
        }

        /// <summary>
        /// Adds the forest of the given level; the level picker starts its levels here too.
        /// </summary>
        public static void AddLevel(int level)
        {
            // Levels 2 to 10 select Forest2 to Forest10, and any other value, including 1, 0 or
            // 11, falls through to Forest.
            if (level == 2)
                Global.GAME.AddScene(new Forest2());
            else if (level == 3)
                Global.GAME.AddScene(new Forest3());
            else if (level == 4)
                Global.GAME.AddScene(new Forest4());
            else if (level == 5)
                Global.GAME.AddScene(new Forest5());
            else if (level == 6)
                Global.GAME.AddScene(new Forest6());
            else if (level == 7)
                Global.GAME.AddScene(new Forest7());
            else if (level == 8)
                Global.GAME.AddScene(new Forest8());
            else if (level == 9)
                Global.GAME.AddScene(new Forest9());
            else if (level == 10)
                Global.GAME.AddScene(new Forest10());

            else
                Global.GAME.AddScene(new Forest());
        }

        public override void Update()
        {
            base.Update();
            if (Global.PlayerSession.Controller.Button("R").Pressed)
            {
            }
            if (Global.PlayerSession.Controller.Button("LeftMouseClick").Pressed || Global.PlayerSession.Controller.Button("Start").Pressed)
            {
                // PlayerX is set to 40 and SwirlingObjects to 0 before the next forest is built,
                // while score and health carry over.
                Global.PlayerX = 40;
                Global.SwirlingObjects = 0;
                Global.GAME.RemoveScene();

                // PlayerSpeed goes back to 400 only when moving on to level 5; for every other
                // level it keeps its current value.
                if (_level == 5)
                    Global.PlayerSpeed = new Speed(400);
                AddLevel(_level);
            }

            // Runs once, on the first Update, writing each label as a coloured copy 2 pixels right
            // of and below a white one.
            if (writethiscrapherebecauseconstructorisborked == false)
            {
                writethiscrapherebecauseconstructorisborked = true;
                Global.WriteWord(200, 50, "Level Complete!", Color.Green, 2, 1, Global.GAME.Scene, 0, 15);
                Global.WriteWord(198, 48, "Level Complete!", Color.White, 2, 1, Global.GAME.Scene, 0, 15);
                Global.WriteWord(110, 155, "Current Score:", Color.Orange, 2, 1, Global.GAME.Scene, 0, 15);
                Global.WriteWord(108, 153, "Current Score:", Color.White, 2, 1, Global.GAME.Scene, 0, 15);
                Global.WriteWord(110, 220, "Current Health:", Color.Red, 2, 1, Global.GAME.Scene, 0, 15);
                Global.WriteWord(108, 218, "Current Health:", Color.White, 2, 1, Global.GAME.Scene, 0, 15);
                Global.WriteWord(50, 350, "Press Enter To Go To The Next Level", Color.Blue, 2, 1, Global.GAME.Scene, 0, 15);
                Global.WriteWord(48, 348, "Press Enter To Go To The Next Level", Color.White, 2, 1, Global.GAME.Scene, 0, 15);
            }
        }

        void AddScore()
        {
            string word = Global.Score.ToString();
            int count = 0;
            for (int j = 0; j < word.Length; j++)
            {
                // Uses NumbersUI rather than Numbers; digits start at x 361 (271 + 90) and y 156,
                // 17 pixels apart, each with an orange copy 1 pixel lower right.
                Add(new NumbersUI(271 + _xo + count, 186 - _yo, (word[j]).ToString(), Color.Orange, 2, 1, 0));
                Add(new NumbersUI(270 + _xo + count, 185 - _yo, (word[j]).ToString(), Color.White, 2, 1, 0));
                count += 17;
            }
        }

        void AddHealth()
        {
            string word = Global.PlayerHealth.ToString();
            int count = 0;
            for (int j = 0; j < word.Length; j++)
            {
                // Health digits sit at y 220 (250 - 30), just below the label written at y 218.
                Add(new NumbersUI(271 + _xo + count, 250 - _yo, (word[j]).ToString(), Color.Red, 2, 1, 0));
                Add(new NumbersUI(270 + _xo + count, 249 - _yo, (word[j]).ToString(), Color.White, 2, 1, 0));
                count += 17;
            }
        }
    }
}
