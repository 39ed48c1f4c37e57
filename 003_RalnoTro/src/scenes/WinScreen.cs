using Otter;
using System;
using RalnoTro.entities;
using RalnoTro.ui;

namespace RalnoTro.scenes
{
    /// <summary>
    /// Victory scene shown after leaving level four with the treasure. It builds its text on the
    /// first unpaused update and resets global game state when P1Start is pressed.
    /// </summary>
    class WinScreen : Scene
    {
        private bool boss = false;
        public Image titleImage = new Image("assets/gfx/menus/TitleScreen.png");
        bool one = true;

        public WinScreen() : base()
        {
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
                // The text is created once, on the first unpaused update rather than in the
                // constructor, so it reads Global.Score and Global.TotalGemsCollected as they
                // stand when the scene first runs.
                if (one)
                {
                    if (boss == false)
                    {
                        boss = true;
                    }

                    // Cleared before the text is added so that later frames never add the glyphs
                    // again.
                    one = false;

                    string txt = "YOU WIN!!!! yes yes yes";

                    // Each character becomes its own ui.Numbers entity, stepped 45 pixels to the
                    // right. For example, the 23-character title spans x = 30 to 30 + 22*45 =
                    // 1020.
                    int j = 0;
                    // The lerp factor grows by 0.05 per character, so the colour moves from yellow
                    // toward dark brown along the title: the last character sits at 0.1 + 22*0.05
                    // = 1.2.
                    float cx = 0.1f;
                    ////////////////// text ///////////////

                    for (int i = 0; i < txt.Length; i++)
                    {
                        // Four copies of each glyph are stacked at the same spot. They differ only
                        // in the last argument (1, 0.5, 0.3, 0.1), which layers the glyph.
                        Add(new ui.Numbers(30 + (1 * j), 150, "" + txt[i], Color.Lerp(Color.FromBytes(238, 227, 98, 255), Color.FromBytes(70, 35, 0, 255), cx), 0.1f, 4, 1, 1f));
                        Add(new ui.Numbers(30 + (1 * j), 150, "" + txt[i], Color.Lerp(Color.FromBytes(238, 227, 98, 255), Color.FromBytes(70, 35, 0, 255), cx), 0.1f, 4, 1, 1f * 0.5f));
                        Add(new ui.Numbers(30 + (1 * j), 150, "" + txt[i], Color.Lerp(Color.FromBytes(238, 227, 98, 255), Color.FromBytes(70, 35, 0, 255), cx), 0.1f, 4, 1, 1f * 0.3f));
                        Add(new ui.Numbers(30 + (1 * j), 150, "" + txt[i], Color.Lerp(Color.FromBytes(238, 227, 98, 255), Color.FromBytes(70, 35, 0, 255), cx), 0.1f, 4, 1, 1f * 0.1f));
                        j += 45;
                        cx += 0.05f;
                    }


                    string txtSix = "Score:";
                    float cz = 0.1f;

                    int k = 0;

                    for (int i = 0; i < txtSix.Length; i++)
                    {
                        Add(new ui.Numbers(250 + (1 * k), 300, "" + txtSix[i], Color.Lerp(Color.Yellow, Color.Gold, cz), 0.1f, 1, 1, 1));
                        Add(new ui.Numbers(250 + (1 * k), 300, "" + txtSix[i], Color.Lerp(Color.Yellow, Color.Gold, cz), 0.1f, 1, 1, 1f * 0.5f));
                        Add(new ui.Numbers(250 + (1 * k), 300, "" + txtSix[i], Color.Lerp(Color.Yellow, Color.Gold, cz), 0.1f, 1, 1, 1f * 0.3f));
                        Add(new ui.Numbers(250 + (1 * k), 300, "" + txtSix[i], Color.Lerp(Color.Yellow, Color.Gold, cz), 0.1f, 1, 1, 1f * 0.1f));
                        // The label glyphs are spaced 10 pixels apart, so "Score:" ends at x = 300
                        // and the score digits begin at 370.
                        k += 10;
                        cz += 0.05f;
                    }

                    // Concatenating with empty strings turns the number into text so that each
                    // digit can be placed on its own.
                    string TxtScore = "" + Global.Score + "";
                    TxtScore = TxtScore.Trim();
                    float r = 0.1f;

                    int t = 0;

                    for (int i = 0; i < TxtScore.Length; i++)
                    {
                        Add(new ui.Numbers(370 + (1 * t), 300, "" + TxtScore[i], Color.Lerp(Color.Yellow, Color.Gold, r), 0.1f, 1, 1, 1));
                        Add(new ui.Numbers(370 + (1 * t), 300, "" + TxtScore[i], Color.Lerp(Color.Yellow, Color.Gold, r), 0.1f, 1, 1, 1 * 0.5f));
                        Add(new ui.Numbers(370 + (1 * t), 300, "" + TxtScore[i], Color.Lerp(Color.Yellow, Color.Gold, r), 0.1f, 1, 1, 1 * 0.3f));
                        Add(new ui.Numbers(370 + (1 * t), 300, "" + TxtScore[i], Color.Lerp(Color.Yellow, Color.Gold, r), 0.1f, 1, 1, 1 * 0.1f));
                        t += 10;
                        r += 0.05f;
                    }



                    string txtEight = "Gems Collected:";
                    float cf = 0.1f;

                    int w = 0;

                    for (int i = 0; i < txtEight.Length; i++)
                    {
                        Add(new ui.Numbers(250 + (1 * w), 350, "" + txtEight[i], Color.Lerp(Color.FromBytes(3, 153, 209, 255), Color.Black, cf), 0.1f, 1, 1, 1));
                        Add(new ui.Numbers(250 + (1 * w), 350, "" + txtEight[i], Color.Lerp(Color.FromBytes(3, 153, 209, 255), Color.Black, cf), 0.1f, 1, 1, 1f * 0.5f));
                        Add(new ui.Numbers(250 + (1 * w), 350, "" + txtEight[i], Color.Lerp(Color.FromBytes(3, 153, 209, 255), Color.Black, cf), 0.1f, 1, 1, 1f * 0.3f));
                        Add(new ui.Numbers(250 + (1 * w), 350, "" + txtEight[i], Color.Lerp(Color.FromBytes(3, 153, 209, 255), Color.Black, cf), 0.1f, 1, 1, 1f * 0.1f));
                        w += 10;
                        cf += 0.05f;
                    }
                    string lists = "" + Global.TotalGemsCollected + "";
                    lists = lists.Trim();
                    float im = 0.1f;

                    int ih = 0;

                    for (int i = 0; i < lists.Length; i++)
                    {
                        // This loop steps by 10 * ih with ih += 1, the same 10-pixel spacing as
                        // the loops above. The digits start at 440, past the end of "Gems
                        // Collected:" (250 + 14*10 = 390).
                        Add(new ui.Numbers(440 + (10 * ih), 350, "" + lists[i], Color.Lerp(Color.FromBytes(3, 153, 209, 255), Color.Black, im), 0.1f, 1, 1, 1));
                        Add(new ui.Numbers(440 + (10 * ih), 350, "" + lists[i], Color.Lerp(Color.FromBytes(3, 153, 209, 255), Color.Black, im), 0.1f, 1, 1, 1 * 0.5f));
                        Add(new ui.Numbers(440 + (10 * ih), 350, "" + lists[i], Color.Lerp(Color.FromBytes(3, 153, 209, 255), Color.Black, im), 0.1f, 1, 1, 1 * 0.3f));
                        Add(new ui.Numbers(440 + (10 * ih), 350, "" + lists[i], Color.Lerp(Color.FromBytes(3, 153, 209, 255), Color.Black, im), 0.1f, 1, 1, 1 * 0.1f));
                        ih = ih + 1;
                        im += 0.05f;
                    }

                    string txtSeven = "Press Enter to Go Back To Main Menu!";

                    int l = 0;

                    for (int i = 0; i < txtSeven.Length; i++)
                    {
                        Add(new ui.Numbers(200 + (1 * l), 420, "" + txtSeven[i], Color.White, 0.1f, 1, 1, 1));
                        Add(new ui.Numbers(200 + (1 * l), 420, "" + txtSeven[i], Color.White, 0.1f, 1, 1, 1 * 0.5f));
                        Add(new ui.Numbers(200 + (1 * l), 420, "" + txtSeven[i], Color.White, 0.1f, 1, 1, 1 * 0.3f));
                        Add(new ui.Numbers(200 + (1 * l), 420, "" + txtSeven[i], Color.White, 0.1f, 1, 1, 1 * 0.1f));
                        l += 10;
                    }

                }
                // The check runs on every unpaused frame, including the first one, so the reset
                // can fire right after the text is built.
                if (Global.PlayerSession.Controller.Button("P1Start").Pressed == true)
                {
                    // Every global below returns to its start-of-game value so that a new run from
                    // the title screen carries no score, gems, key, treasure or boss tuning from
                    // the last one.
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
                    // Rand.Int(1, 5) draws a fresh random direction for each new game.
                    Global.Drection = Rand.Int(1, 5);
                    Global.dirtSpeed = 3;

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
                    
                    // The win scene is removed before the title screen is added, so the new scene
                    // takes its place.
                    Global.GAME.RemoveScene();
                    Global.GAME.AddScene(new scenes.TitleScreen());
                }

            }
        }
    }
    
}
