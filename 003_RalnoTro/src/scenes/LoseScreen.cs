/*
 * Shows the game-over screen. The constructor puts up the shared title backdrop, a Title entity
 * and a PausePerson. The first Update that runs while the Gameplay group is unpaused builds the
 * lose banner, score, gem total and prompt, with one entity per drawn character. Later updates
 * only watch for P1Start, which puts the shared Global state back to its starting values and swaps
 * this scene for a new TitleScreen. The displayed figures are fixed once built, so clearing Score
 * and TotalGemsCollected on exit does not change what is on screen.
 */
using Otter;
using RalnoTro.ui;

namespace RalnoTro.scenes
{
    internal class LoseScreen : Scene
    {

        /// <summary>
        /// Scaled to 0.8 vertically in the constructor, the same asset and scale as TitleScreen, so
        /// both screens share one backdrop.
        /// </summary>
        public Image titleImage = new Image("assets/gfx/menus/TitleScreen.png");
        /// <summary>
        /// Cleared on the first unpaused update so the text entities are added exactly once; if it
        /// stayed true, every frame would add another full set of text on top.
        /// </summary>
        private bool isTextPending = true;
        public LoseScreen() : base()
        {
            titleImage.ScaleY = 0.8f;
            AddGraphic(titleImage);

            Add(new ui.Title(150, -460));
            Add(new entities.PausePerson());
        }

        public override void Update()
        {
            base.Update();

            // Both the one-time text build and the input check wait while the Gameplay group is
            // paused, so nothing is added or read during a pause.
            if (!IsGroupPaused((int)Group.Gameplay))
            {
                if (isTextPending)
                {
                    isTextPending = false;
                    // Each character becomes ten Numbers copies, each stepped 10 px right and 10
                    // px down from the last, while the last argument shrinks from 1 to 0.001; for
                    // example, the first 'Y' spans (20,150) to (110,240).
                    var text = "YOU Lost!!!! NOOOOOO!!!!!";
                    // loseX advances 25 px per character and loseShade advances 0.05, so the
                    // colour slides from red toward the second colour along the line; the third
                    // character uses t = 0.2.
                    var loseX = 0;
                    var loseShade = 0.1f;
                    for (var i = 0; i < text.Length; i++)
                    {
                        Add(new Numbers(20 + loseX, 150, $"{text[i]}",
                            Color.Lerp(Color.Red, Color.FromBytes(123, 49, 33), loseShade), 0.2f, 3, 1, 1));
                        Add(new Numbers(30 + loseX, 160, $"{text[i]}",
                            Color.Lerp(Color.Red, Color.FromBytes(123, 49, 33), loseShade), 0.2f, 3, 1, 0.5f));
                        Add(new Numbers(40 + loseX, 170, $"{text[i]}",
                            Color.Lerp(Color.Red, Color.FromBytes(123, 49, 33), loseShade), 0.2f, 3, 1, 0.3f));
                        Add(new Numbers(50 + loseX, 180, $"{text[i]}",
                            Color.Lerp(Color.Red, Color.FromBytes(123, 49, 33), loseShade), 0.2f, 3, 1, 0.2f));
                        Add(new Numbers(60 + loseX, 190, $"{text[i]}",
                            Color.Lerp(Color.Red, Color.FromBytes(123, 49, 33), loseShade), 0.2f, 3, 1, 0.2f));
                        Add(new Numbers(70 + loseX, 200, $"{text[i]}",
                            Color.Lerp(Color.Red, Color.FromBytes(123, 49, 33), loseShade), 0.2f, 3, 1, 0.2f));
                        Add(new Numbers(80 + loseX, 210, $"{text[i]}",
                            Color.Lerp(Color.Red, Color.FromBytes(123, 49, 33), loseShade), 0.2f, 3, 1, 0.1f));
                        Add(new Numbers(90 + loseX, 220, $"{text[i]}",
                            Color.Lerp(Color.Red, Color.FromBytes(123, 49, 33), loseShade), 0.2f, 3, 1, 0.1f));
                        Add(new Numbers(100 + loseX, 230, $"{text[i]}",
                            Color.Lerp(Color.Red, Color.FromBytes(123, 49, 33), loseShade), 0.2f, 3, 1, 0.01f));
                        Add(new Numbers(110 + loseX, 240, $"{text[i]}",
                            Color.Lerp(Color.Red, Color.FromBytes(123, 49, 33), loseShade), 0.2f, 3, 1, 0.001f));
                        loseX += 25;
                        loseShade += 0.05f;
                    }

                    // Unlike the banner, the four copies of each character sit at the same point
                    // and differ only in the last argument; 'Score:' runs from x 250 to 300 in 10
                    // px steps, leaving room before the value at 370.
                    text = "Score:";
                    var scoreLabelShade = .1f;
                    var scoreLabelX = 0;
                    for (var i = 0; i < text.Length; i++)
                    {
                        Add(new Numbers(250 + scoreLabelX, 300, $"{text[i]}",
                            Color.Lerp(Color.Yellow, Color.Gold, scoreLabelShade), 0.1f, 1, 1, 1));
                        Add(new Numbers(250 + scoreLabelX, 300, $"{text[i]}",
                            Color.Lerp(Color.Yellow, Color.Gold, scoreLabelShade), 0.1f, 1, 1, 0.5f));
                        Add(new Numbers(250 + scoreLabelX, 300, $"{text[i]}",
                            Color.Lerp(Color.Yellow, Color.Gold, scoreLabelShade), 0.1f, 1, 1, 0.3f));
                        Add(new Numbers(250 + scoreLabelX, 300, $"{text[i]}",
                            Color.Lerp(Color.Yellow, Color.Gold, scoreLabelShade), 0.1f, 1, 1, 0.1f));
                        scoreLabelX += 10;
                        scoreLabelShade += 0.05f;
                    }

                    // Score is turned into its decimal digits, with one set of entities per digit;
                    // a score of 1250 puts '1' at 370 and the final '0' at 400.
                    text = Global.Score.ToString().Trim();
                    var scoreShade = .1f;
                    var scoreX = 0;
                    for (var i = 0; i < text.Length; i++)
                    {
                        Add(new Numbers(370 + scoreX, 300, $"{text[i]}",
                            Color.Lerp(Color.Yellow, Color.Gold, scoreShade), 0.1f, 1, 1, 1));
                        Add(new Numbers(370 + scoreX, 300, $"{text[i]}",
                            Color.Lerp(Color.Yellow, Color.Gold, scoreShade), 0.1f, 1, 1, 0.5f));
                        Add(new Numbers(370 + scoreX, 300, $"{text[i]}",
                            Color.Lerp(Color.Yellow, Color.Gold, scoreShade), 0.1f, 1, 1, 0.3f));
                        Add(new Numbers(370 + scoreX, 300, $"{text[i]}",
                            Color.Lerp(Color.Yellow, Color.Gold, scoreShade), 0.1f, 1, 1, 0.1f));
                        scoreX += 10;
                        scoreShade += 0.05f;
                    }

                    //gems collected
                    text = "Gems Collected:";
                    // Uses the same four-copy pattern in a fixed RGB colour shaded toward black;
                    // the 15-character label ends at x 390, before the total at 440.
                    var gemsLabelShade = .1f;
                    var gemsLabelX = 0;
                    for (var i = 0; i < text.Length; i++)
                    {
                        Add(new Numbers(250 + gemsLabelX, 350, $"{text[i]}",
                            Color.Lerp(Color.FromBytes(3, 153, 209), Color.Black, gemsLabelShade), 0.1f, 1, 1, 1));
                        Add(new Numbers(250 + gemsLabelX, 350, $"{text[i]}",
                            Color.Lerp(Color.FromBytes(3, 153, 209), Color.Black, gemsLabelShade), 0.1f, 1, 1, 0.5f));
                        Add(new Numbers(250 + gemsLabelX, 350, $"{text[i]}",
                            Color.Lerp(Color.FromBytes(3, 153, 209), Color.Black, gemsLabelShade), 0.1f, 1, 1, 0.3f));
                        Add(new Numbers(250 + gemsLabelX, 350, $"{text[i]}",
                            Color.Lerp(Color.FromBytes(3, 153, 209), Color.Black, gemsLabelShade), 0.1f, 1, 1, 0.1f));
                        gemsLabelX += 10;
                        gemsLabelShade += 0.05f;
                    }

                    // TotalGemsCollected is read here only once, so resetting it to 0 when leaving
                    // the screen does not blank the digits already on screen.
                    text = Global.TotalGemsCollected.ToString().Trim();
                    var gemsShade = .1f;
                    var gemsX = 0;
                    for (var i = 0; i < text.Length; i++)
                    {
                        Add(new Numbers(440 + gemsX, 350, $"{text[i]}",
                            Color.Lerp(Color.FromBytes(3, 153, 209), Color.Black, gemsShade), 0.1f, 1, 1, 1));
                        Add(new Numbers(440 + gemsX, 350, $"{text[i]}",
                            Color.Lerp(Color.FromBytes(3, 153, 209), Color.Black, gemsShade), 0.1f, 1, 1, 0.5f));
                        Add(new Numbers(440 + gemsX, 350, $"{text[i]}",
                            Color.Lerp(Color.FromBytes(3, 153, 209), Color.Black, gemsShade), 0.1f, 1, 1, 0.3f));
                        Add(new Numbers(440 + gemsX, 350, $"{text[i]}",
                            Color.Lerp(Color.FromBytes(3, 153, 209), Color.Black, gemsShade), 0.1f, 1, 1, 0.1f));
                        gemsX += 10;
                        gemsShade += 0.05f;
                    }

                    // The prompt is plain white with no shade step; its 36 characters at 10 px
                    // apart put the last one at x 550.
                    text = "Press Enter to Go Back To Main Menu!";
                    var promptX = 0;
                    for (var i = 0; i < text.Length; i++)
                    {
                        Add(new Numbers(200 + promptX, 420, $"{text[i]}", Color.White, 0.1f, 1, 1, 1));
                        Add(new Numbers(200 + promptX, 420, $"{text[i]}", Color.White, 0.1f, 1, 1, 0.5f));
                        Add(new Numbers(200 + promptX, 420, $"{text[i]}", Color.White, 0.1f, 1, 1, 0.3f));
                        Add(new Numbers(200 + promptX, 420, $"{text[i]}", Color.White, 0.1f, 1, 1, 0.1f));
                        promptX += 10;
                    }
                }




                // Checked on every unpaused frame, not only after the text build; Pressed is true
                // on the frame the button goes down, so one press triggers one reset and one scene
                // change.
                if (Global.PlayerSession.Controller.Button("P1Start").Pressed)
                {
                    //when back to the start resets everything
                    Global.PlayerOneHighScoreName = "";
                    Global.PlayerOneOldHighScoreName = "";

                    Global.PlayerOneHighScoreSet = false;
                    //Set for the next highscore stuff
                    Global.PlayerOneHighScoreIsSet = false;
                    //positions cameras player global timer and other stuff
                    Global.PlayerX = 0;
                    Global.PlayerY = 0;
                    Global.PlayerSpeed = 1;
                    Global.PlayerLives = 0;
                    Global.PlayerExtraLifeThreshold = 30000;
                    Global.PlayerHealth = 300;
                    Global.PlayerCurrentAnim = "";
                    Global.Score = 0;
                    Global.IsPlayerOneAxisReset = false;
                    Global.IsGamePaused = false;
                    Global.IsScreenShake = false;
                    // Enemy and world tuning values are reset along with the player's, so a new
                    // run does not inherit values left by the previous one.
                    Global.Done = 0;
                    Global.CameraTimer = 3;
                    // Drection is the only value reset to something random, drawn with Rand.Int(1,
                    // 5), so each new run can start with a different value.
                    Global.Drection = Rand.Int(1, 5);
                    Global.dirtSpeed = 3;
                    Global.AlligatorSpeed = 4;
                    Global.AlligatorHealth = 10;
                    Global.DirtInHand = 0;
                    Global.GemsInHand = 0;
                    Global.HasKey = false;
                    Global.TotalGemsCollected = 0;
                    Global.PrairieDogSpeed = 5;
                    Global.GhostSpeed = 6;
                    Global.PrairieDogHealth = 20;
                    Global.GhostHealth = 30;
                    Global.HasTreasure = false;
                    // RemoveScene drops this lose screen before AddScene adds a freshly built
                    // TitleScreen, whose constructor sets up its backdrop and plays its opening
                    // sound.
                    Global.GAME.RemoveScene();
                    Global.GAME.AddScene(new TitleScreen());
                }
            }

        }
    }
}
