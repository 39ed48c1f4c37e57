/*
 * Shows the defeat image with the run's score, total coins and kills read from Global, then waits
 * for input: R starts a fresh LevelOne and Enter returns to the Menu. The digits are built once in
 * the constructor, so they show the values as they stood when this screen was created.
 */
using PenniesAreGold.ui;
using Otter;

namespace PenniesAreGold
{
    class LoseScreen : Scene
    {
        public Image loseImage = new Image(Assets.LOSE_IMAGE);

        /// <summary>
        /// Shift the three stat rows 50 pixels right and 30 pixels up from the positions WinScreen
        /// uses.
        /// </summary>
        private int _xo = 50;
        private int _yo = 30;

        public LoseScreen() : base(0,0)
        {
            AddGraphic(loseImage);
            AddScore();
            AddCoins();
            AddKills();
        }

        public override void Update()
        {
            base.Update();

            // Buttons are looked up by the names registered in Program.Main.
            if (Global.PlayerSession.Controller.Button("R").Pressed)
            {
                Global.GAME.RemoveScene();
                Global.GAME.AddScene(new LevelOne());
            }

            if (Global.PlayerSession.Controller.Button("Start").Pressed)
            {
                Global.GAME.RemoveScene();
                Global.GAME.AddScene(new Menu());
            }
        }

        private void AddScore()
        {
            string score = Global.Score.ToString();

            int xOffset = 0;
            for (int i = 0; i < score.Length; i++)
            {
                // Each digit is drawn twice: first a red copy one pixel right and down as a
                // shadow, then the white digit. Digits advance 17 pixels at scale 2, so a score of
                // 125 puts its digits at x 320, 337 and 354 on row 155.
                Add(new Numbers(271 + _xo + xOffset, 186 - _yo, score[i].ToString(), Color.Red, 2f, 1));
                Add(new Numbers(270 + _xo + xOffset, 185 - _yo, score[i].ToString(), Color.White, 2f, 1));

                xOffset += 17;
            }
        }

        private void AddCoins()
        {
            string coins = Global.totalNumberOfCoins.ToString();

            int xOffset = 0;
            for (int i = 0; i < coins.Length; i++)
            {
                Add(new Numbers(271 + _xo + xOffset, 221 - _yo, coins[i].ToString(), Color.Red, 2f, 1));
                Add(new Numbers(270 + _xo + xOffset, 220 - _yo, coins[i].ToString(), Color.White, 2f, 1));

                xOffset += 17;
            }
        }

        private void AddKills()
        {
            string kills = Global.kills.ToString();

            int xOffset = 0;
            for (int i = 0; i < kills.Length; i++)
            {
                Add(new Numbers(271 + _xo + xOffset, 255 - _yo, kills[i].ToString(), Color.Red, 2f, 1));
                Add(new Numbers(270 + _xo + xOffset, 254 - _yo, kills[i].ToString(), Color.White, 2f, 1));

                xOffset += 17;
            }
        }
    }
}
