/*
 * Shows the end screen. The title image squashed to 80% height, a ui.Title and a PausePerson are
 * added at construction, and the text is built on the first unpaused Update. Every string is laid
 * out one character at a time as ui.Numbers entities, four per character, which differ only in the
 * last argument (1, 0.5, 0.3 and 0.1). The color is lerped a step further for each character. The
 * final score and gem total are read from Global at that moment, and pressing P1Start on an
 * unpaused frame resets the game-wide Global values and replaces this scene with TitleScreen.
 */
using Otter;
using System;
using RalnoTro.entities;
using RalnoTro.ui;

namespace RalnoTro.scenes
{
    class WinScreen : Scene
    {
        private bool boss = false;
        public Image titleImage = new Image("assets/gfx/menus/TitleScreen.png");
        bool isTextPending = true;

        public WinScreen() : base()
        {
            // Only the height is scaled to 0.8; the width stays at its original scale.
            titleImage.ScaleY = 0.8f;
            AddGraphic(titleImage);

            Add(new ui.Title(150, -460));

            Add(new PausePerson());
        }

        public override void Update()
        {
            base.Update();
            if (IsGroupPaused() == false)
            {
                // The flag is cleared at once so the many entities below are added only one time.
                // Because this sits inside the pause check, a paused screen adds no text until it
                // is unpaused.
                if (isTextPending)
                {
                    if (boss == false)
                    {
                        boss = true;
                    }

                    isTextPending = false;

                    string winText = "YOU WIN!!!! yes yes yes";

                    // Characters are 45 pixels apart starting at x = 30. The lerp amount starts at
                    // 0.1 and grows by 0.05 per character, so the '!' at index 10 uses 0.6.
                    int winX = 0;
                    float winShade = 0.1f;
                    ////////////////// text ///////////////

                    for (int i = 0; i < winText.Length; i++)
                    {
                        Add(new ui.Numbers(30 + (1 * winX), 150, "" + winText[i], Color.Lerp(Color.FromBytes(238, 227, 98, 255), Color.FromBytes(70, 35, 0, 255), winShade), 0.1f, 4, 1, 1f));
                        Add(new ui.Numbers(30 + (1 * winX), 150, "" + winText[i], Color.Lerp(Color.FromBytes(238, 227, 98, 255), Color.FromBytes(70, 35, 0, 255), winShade), 0.1f, 4, 1, 1f * 0.5f));
                        Add(new ui.Numbers(30 + (1 * winX), 150, "" + winText[i], Color.Lerp(Color.FromBytes(238, 227, 98, 255), Color.FromBytes(70, 35, 0, 255), winShade), 0.1f, 4, 1, 1f * 0.3f));
                        Add(new ui.Numbers(30 + (1 * winX), 150, "" + winText[i], Color.Lerp(Color.FromBytes(238, 227, 98, 255), Color.FromBytes(70, 35, 0, 255), winShade), 0.1f, 4, 1, 1f * 0.1f));
                        winX += 45;
                        winShade += 0.05f;
                    }


                    // "Score:" covers x = 250 to 300 in 10-pixel steps, which leaves a gap before
                    // the value that starts at 370.
                    string scoreLabel = "Score:";
                    float scoreLabelShade = 0.1f;

                    int scoreLabelX = 0;

                    for (int i = 0; i < scoreLabel.Length; i++)
                    {
                        Add(new ui.Numbers(250 + (1 * scoreLabelX), 300, "" + scoreLabel[i], Color.Lerp(Color.Yellow, Color.Gold, scoreLabelShade), 0.1f, 1, 1, 1));
                        Add(new ui.Numbers(250 + (1 * scoreLabelX), 300, "" + scoreLabel[i], Color.Lerp(Color.Yellow, Color.Gold, scoreLabelShade), 0.1f, 1, 1, 1f * 0.5f));
                        Add(new ui.Numbers(250 + (1 * scoreLabelX), 300, "" + scoreLabel[i], Color.Lerp(Color.Yellow, Color.Gold, scoreLabelShade), 0.1f, 1, 1, 1f * 0.3f));
                        Add(new ui.Numbers(250 + (1 * scoreLabelX), 300, "" + scoreLabel[i], Color.Lerp(Color.Yellow, Color.Gold, scoreLabelShade), 0.1f, 1, 1, 1f * 0.1f));
                        scoreLabelX += 10;
                        scoreLabelShade += 0.05f;
                    }

                    // Score becomes its decimal digits. For 1250 the loop adds '1', '2', '5' and
                    // '0' at x = 370, 380, 390 and 400, with lerp amounts 0.1, 0.15, 0.2 and 0.25.
                    string scoreText = "" + Global.Score + "";
                    scoreText = scoreText.Trim();
                    float scoreShade = 0.1f;

                    int scoreX = 0;

                    for (int i = 0; i < scoreText.Length; i++)
                    {
                        Add(new ui.Numbers(370 + (1 * scoreX), 300, "" + scoreText[i], Color.Lerp(Color.Yellow, Color.Gold, scoreShade), 0.1f, 1, 1, 1));
                        Add(new ui.Numbers(370 + (1 * scoreX), 300, "" + scoreText[i], Color.Lerp(Color.Yellow, Color.Gold, scoreShade), 0.1f, 1, 1, 1 * 0.5f));
                        Add(new ui.Numbers(370 + (1 * scoreX), 300, "" + scoreText[i], Color.Lerp(Color.Yellow, Color.Gold, scoreShade), 0.1f, 1, 1, 1 * 0.3f));
                        Add(new ui.Numbers(370 + (1 * scoreX), 300, "" + scoreText[i], Color.Lerp(Color.Yellow, Color.Gold, scoreShade), 0.1f, 1, 1, 1 * 0.1f));
                        scoreX += 10;
                        scoreShade += 0.05f;
                    }



                    string gemsLabel = "Gems Collected:";
                    float gemsLabelShade = 0.1f;

                    int gemsLabelX = 0;

                    for (int i = 0; i < gemsLabel.Length; i++)
                    {
                        // The label fades from the blue used for the Gems HUD label toward black,
                        // reaching a lerp amount of 0.8 at the colon (0.1 + 14 × 0.05).
                        Add(new ui.Numbers(250 + (1 * gemsLabelX), 350, "" + gemsLabel[i], Color.Lerp(Color.FromBytes(3, 153, 209, 255), Color.Black, gemsLabelShade), 0.1f, 1, 1, 1));
                        Add(new ui.Numbers(250 + (1 * gemsLabelX), 350, "" + gemsLabel[i], Color.Lerp(Color.FromBytes(3, 153, 209, 255), Color.Black, gemsLabelShade), 0.1f, 1, 1, 1f * 0.5f));
                        Add(new ui.Numbers(250 + (1 * gemsLabelX), 350, "" + gemsLabel[i], Color.Lerp(Color.FromBytes(3, 153, 209, 255), Color.Black, gemsLabelShade), 0.1f, 1, 1, 1f * 0.3f));
                        Add(new ui.Numbers(250 + (1 * gemsLabelX), 350, "" + gemsLabel[i], Color.Lerp(Color.FromBytes(3, 153, 209, 255), Color.Black, gemsLabelShade), 0.1f, 1, 1, 1f * 0.1f));
                        gemsLabelX += 10;
                        gemsLabelShade += 0.05f;
                    }
                    // The total is read when the text is built; for 7 gems, a single '7' is placed
                    // at x = 440.
                    string gemsText = "" + Global.TotalGemsCollected + "";
                    gemsText = gemsText.Trim();
                    float gemsShade = 0.1f;

                    int gemsColumn = 0;

                    for (int i = 0; i < gemsText.Length; i++)
                    {
                        // This loop steps by 10 * gemsColumn with gemsColumn += 1, the same 10-pixel spacing as
                        // the loops above. The digits start at 440, past the end of "Gems
                        // Collected:" (250 + 14*10 = 390).
                        Add(new ui.Numbers(440 + (10 * gemsColumn), 350, "" + gemsText[i], Color.Lerp(Color.FromBytes(3, 153, 209, 255), Color.Black, gemsShade), 0.1f, 1, 1, 1));
                        Add(new ui.Numbers(440 + (10 * gemsColumn), 350, "" + gemsText[i], Color.Lerp(Color.FromBytes(3, 153, 209, 255), Color.Black, gemsShade), 0.1f, 1, 1, 1 * 0.5f));
                        Add(new ui.Numbers(440 + (10 * gemsColumn), 350, "" + gemsText[i], Color.Lerp(Color.FromBytes(3, 153, 209, 255), Color.Black, gemsShade), 0.1f, 1, 1, 1 * 0.3f));
                        Add(new ui.Numbers(440 + (10 * gemsColumn), 350, "" + gemsText[i], Color.Lerp(Color.FromBytes(3, 153, 209, 255), Color.Black, gemsShade), 0.1f, 1, 1, 1 * 0.1f));
                        gemsColumn = gemsColumn + 1;
                        gemsShade += 0.05f;
                    }

                    // The 36 characters start at x = 200 and step 10 pixels, so the last one lands
                    // at 550. All of them are white, so this loop has no shade variable.
                    string promptText = "Press Enter to Go Back To Main Menu!";

                    int promptX = 0;

                    for (int i = 0; i < promptText.Length; i++)
                    {
                        Add(new ui.Numbers(200 + (1 * promptX), 420, "" + promptText[i], Color.White, 0.1f, 1, 1, 1));
                        Add(new ui.Numbers(200 + (1 * promptX), 420, "" + promptText[i], Color.White, 0.1f, 1, 1, 1 * 0.5f));
                        Add(new ui.Numbers(200 + (1 * promptX), 420, "" + promptText[i], Color.White, 0.1f, 1, 1, 1 * 0.3f));
                        Add(new ui.Numbers(200 + (1 * promptX), 420, "" + promptText[i], Color.White, 0.1f, 1, 1, 1 * 0.1f));
                        promptX += 10;
                    }

                }
                // This is checked on every unpaused frame, including the frame that builds the
                // text. The reset covers the high-score flags, player position, speed, lives and
                // health, the score, the pause and camera values, the boss values and the carried
                // items, so none of them keep this run's values.
                if (Global.PlayerSession.Controller.Button("P1Start").Pressed == true)
                {
                    Global.PlayerOneHighScoreName = "";
                    Global.PlayerOneOldHighScoreName = "";
                    Global.PlayerOneHighScoreSet = false;
                    Global.PlayerOneHighScoreIsSet = false;

                    Global.PlayerX = 0;
                    Global.PlayerY = 0;
                    Global.PlayerSpeed = 1f;
                    Global.PlayerLives = 0;
                    Global.PlayerExtraLifeThreshold = 30000;
                    Global.PlayerHealth = 300;
                    Global.PlayerCurrentAnim = "";

                    Global.Score = 0;

                    Global.IsPlayerOneAxisReset = false;
                    Global.IsGamePaused = false;
                    Global.IsScreenShake = false;
                    Global.Done = 0;
                    Global.CameraTimer = 3;
                    // Drection gets a fresh random value from Rand.Int(1, 5) rather than a fixed
                    // starting value.
                    Global.Drection = Rand.Int(1, 5);
                    Global.dirtSpeed = 3;

                    // These speeds and health values belong to the bosses placed in LevelOne and
                    // LevelTwo, so both bosses start again from these numbers.
                    Global.AlligatorSpeed = 4;
                    Global.AlligatorHealth = 10;

                    Global.DirtInHand = 0;
                    Global.GemsInHand = 0;
                    Global.HasKey = false;
                    Global.TotalGemsCollected = 0;

                    

                    //prairie dog things
                    Global.PrairieDogSpeed = 5;
                    Global.GhostSpeed = 6;
                    Global.PrairieDogHealth = 20;
                    Global.GhostHealth = 30;
                    Global.HasTreasure = false;
                    
                    // The win screen is removed first and the TitleScreen added after, so the
                    // title replaces this scene instead of stacking on top of it.
                    Global.GAME.RemoveScene();
                    Global.GAME.AddScene(new scenes.TitleScreen());
                }

            }
        }
    }
    
}
