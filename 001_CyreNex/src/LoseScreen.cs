/*
 * Shows the lose screen: the background image, then the run's score, clicks, kills and ship count
 * as white digits over a one-pixel red shadow, and the old man's slow laugh once on entry.
 * Pressing Start swaps this scene for a fresh TitleScreen, which is where the global stats are
 * reset.
 */
using CyreNex.UI;
using CyreNex.Utilities;
using Otter;

namespace CyreNex
{
    class LoseScreen : Scene
    {
        public Image loseImage = new Image(Assets.LOSESCREEN);

        /// <summary>
        /// Shift applied to the score, clicks and kills rows, moving them 30 pixels right and 30
        /// pixels up from the coordinates written in each method.
        /// </summary>
        int _xo = 30;
        int _yo = 30;

        public LoseScreen() : base()
        {
            AddGraphic(loseImage);
            AddScore();
            AddClicks();
            AddKills();
            AddShips();

            // Requested once from the constructor, so it sounds when the scene is created rather
            // than every frame.
            SoundManager.PlayRequestedSound("_oldManSlowLaugh");
        }

        public override void Update()
        {
            base.Update();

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

            // One Numbers entity per character, 17 pixels apart: a score of 305 puts white digits
            // at x 300, 317 and 334 with y 155, each with a red copy one pixel right and one pixel
            // down.
            for (int i = 0; i < adjustScore.Length; i++)
            {
                Add(new Numbers(271 + _xo + correctAdjust, 186 - _yo, adjustScore[i].ToString(), Color.Red , 2, 1));

                Add(new Numbers(270 + _xo + correctAdjust, 185 - _yo, adjustScore[i].ToString(), Color.White, 2, 1));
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
                Add(new Numbers(271 + _xo + correctAdjust, 221 - _yo, adjustClicks[i].ToString(), Color.Red, 2, 1));

                Add(new Numbers(270 + _xo + correctAdjust, 220 - _yo, adjustClicks[i].ToString(), Color.White, 2, 1));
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
                Add(new Numbers(271 + _xo + correctAdjust, 255 - _yo, adjustKills[i].ToString(), Color.Red, 2, 1));

                Add(new Numbers(270 + _xo + correctAdjust, 254 - _yo, adjustKills[i].ToString(), Color.White, 2, 1));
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
                // This row takes no _xo/_yo shift, so its white digits start at x 270 and y 284 as
                // written.
                Add(new Numbers(271 + correctAdjust, 285, adjustShips[i].ToString(), Color.Red, 2, 1));

                Add(new Numbers(270 + correctAdjust, 284, adjustShips[i].ToString(), Color.White, 2, 1));
                correctAdjust += 17;
            }
        }
    }
}
