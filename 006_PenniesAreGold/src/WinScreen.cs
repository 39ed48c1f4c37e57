/*
 * Shows the victory image that LevelOne switches to once no enemy building is left, with score,
 * total coins and kills from Global drawn in large digits. R starts a new LevelOne and Enter goes
 * back to the Menu. It matches LoseScreen except for a blue shadow and rows drawn without
 * LoseScreen's offset.
 */
using PenniesAreGold.ui;
using Otter;

namespace PenniesAreGold
{
    class WinScreen : Scene
    {
        public Image winImage = new Image(Assets.WIN_IMAGE);

        public WinScreen() : base(0,0)
        {
            AddGraphic(winImage);
            AddScore();
            AddCoins();
            AddKills();
        }

        public override void Update()
        {
            base.Update();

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
                // A blue copy one pixel right and down as a shadow under the white digit; with
                // 17-pixel steps, a score of 40 puts its digits at x 270 and 287 on row 185.
                Add(new Numbers(271 + xOffset, 186, score[i].ToString(), Color.Blue, 2f, 1));
                Add(new Numbers(270 + xOffset, 185, score[i].ToString(), Color.White, 2f, 1));

                xOffset += 17;
            }
        }

        private void AddCoins()
        {
            // Shows the running total of coins, not numberOfCoins.
            string coins = Global.totalNumberOfCoins.ToString();

            int xOffset = 0;
            for (int i = 0; i < coins.Length; i++)
            {
                Add(new Numbers(271 + xOffset, 221, coins[i].ToString(), Color.Blue, 2f, 1));
                Add(new Numbers(270 + xOffset, 220, coins[i].ToString(), Color.White, 2f, 1));

                xOffset += 17;
            }
        }

        private void AddKills()
        {
            string kills = Global.kills.ToString();

            int xOffset = 0;
            for (int i = 0; i < kills.Length; i++)
            {
                Add(new Numbers(271 + xOffset, 255, kills[i].ToString(), Color.Blue, 2f, 1));
                Add(new Numbers(270 + xOffset, 254, kills[i].ToString(), Color.White, 2f, 1));

                xOffset += 17;
            }
        }
    }
}
