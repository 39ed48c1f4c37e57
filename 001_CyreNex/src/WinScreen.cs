/*
 * Shows the win screen: the background, then the run's score, clicks and kills as white digits
 * over a one-pixel green shadow, and one voice line when the scene is created. Pressing Start
 * replaces it with a new TitleScreen, which resets the global stats before the next run.
 */
using CyreNex.UI;
using CyreNex.Utilities;
using Otter;

namespace CyreNex
{
    class WinScreen : Scene
    {
        public Image winImage = new Image(Assets.WINSCREEN);
        public WinScreen() : base()
        {
            AddGraphic(winImage);

            // Rows sit at white y 185, 230 and 274, each starting at x 270 with no extra shift.
            AddScore();
            AddClicks();
            AddKills();

            // Requested from the constructor, so it sounds once when the scene is built; if sound
            // is off, nothing plays.
            SoundManager.PlayRequestedSound("_girlWhatDidYouKnew");
        }

        public override void Update()
        {
            base.Update();

            // Start is read from the first player's session, where it is bound to Enter.
            if (Global.PlayerSession.Controller.Button("Start").Pressed)
            {
                Global.GAME.RemoveScene();
                Global.GAME.AddScene(new TitleScreen());
            }
        }

        void AddScore()
        {
            //score
            string adjustScore = Global.score.ToString();
            int correctAdjust = 0;

            // One Numbers entity per character, advancing 17 pixels: a score of 42 gives white
            // digits at x 270 and 287, with green copies at 271 and 288, one pixel lower.
            for (int i = 0; i < adjustScore.Length; i++)
            {
                Add(new Numbers(271 + correctAdjust, 186, adjustScore[i].ToString(), Color.Green, 2, 1));

                Add(new Numbers(270 + correctAdjust, 185, adjustScore[i].ToString(), Color.White, 2, 1));
                correctAdjust += 17;
            }
        }
        void AddClicks()
        {
            //clicks
            string adjustClicks = Global.Clicks.ToString();
            int correctAdjust = 0;

            for (int i = 0; i < adjustClicks.Length; i++)
            {
                Add(new Numbers(271 + correctAdjust, 231, adjustClicks[i].ToString(), Color.Green, 2, 1));

                Add(new Numbers(270 + correctAdjust, 230, adjustClicks[i].ToString(), Color.White, 2, 1));
                correctAdjust += 17;
            }
        }
        void AddKills()
        {
            //kills
            string adjustKills = Global.kills.ToString();
            int correctAdjust = 0;

            for (int i = 0; i < adjustKills.Length; i++)
            {
                Add(new Numbers(271 + correctAdjust, 275, adjustKills[i].ToString(), Color.Green, 2, 1));

                Add(new Numbers(270 + correctAdjust, 274, adjustKills[i].ToString(), Color.White, 2, 1));
                correctAdjust += 17;
            }
        }
        void AddShips()
        {
            //Ships
            string adjustShips = Global.NumberOfShips.ToString();
            int correctAdjust = 0;

            for (int i = 0; i < adjustShips.Length; i++)
            {
                Add(new Numbers(271 + correctAdjust, 335, adjustShips[i].ToString(), Color.Green, 2, 1));

                Add(new Numbers(270 + correctAdjust, 334, adjustShips[i].ToString(), Color.White, 2, 1));
                correctAdjust += 17;
            }
        }
    }
}
