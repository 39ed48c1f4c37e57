using Otter;
using RalnoTro.ui;

namespace RalnoTro.scenes
{
    /// <summary>
    /// Game-over screen: shows the score and gem totals, then returns to the title and resets the
    /// globals on P1Start.
    /// </summary>
    internal class LoseScreen : Scene
    {

        public Image titleImage = new Image("assets/gfx/menus/TitleScreen.png");
        private bool one = true;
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

            // Nothing is drawn or read while the gameplay group is paused, so the pause menu stops
            // the confirm key.
            if (!IsGroupPaused((int)Group.Gameplay))
            {
                // All text entities are added only once; adding them every frame would pile up
                // copies.
                if (one)
                {
                    one = false;
                    var text = "YOU Lost!!!! NOOOOOO!!!!!";
                    var qq = 0;
                    // The lerp factor rises 0.05 per letter, so the 25 letters run from 0.1 to 1.3
                    // between red and the brown tone.
                    var opp = (float)0.1;
                    // Ten copies of each letter, each shifted 10 pixels right and down with a
                    // smaller last argument, make the layered lettering; letters step 25 pixels
                    // apart.
                    for (var i = 0; i < text.Length; i++)
                    {
                        Add(new Numbers(20 + qq, 150, $"{text[i]}",
                            Color.Lerp(Color.Red, Color.FromBytes(123, 49, 33), opp), 0.2f, 3, 1, 1));
                        Add(new Numbers(30 + qq, 160, $"{text[i]}",
                            Color.Lerp(Color.Red, Color.FromBytes(123, 49, 33), opp), 0.2f, 3, 1, 0.5f));
                        Add(new Numbers(40 + qq, 170, $"{text[i]}",
                            Color.Lerp(Color.Red, Color.FromBytes(123, 49, 33), opp), 0.2f, 3, 1, 0.3f));
                        Add(new Numbers(50 + qq, 180, $"{text[i]}",
                            Color.Lerp(Color.Red, Color.FromBytes(123, 49, 33), opp), 0.2f, 3, 1, 0.2f));
                        Add(new Numbers(60 + qq, 190, $"{text[i]}",
                            Color.Lerp(Color.Red, Color.FromBytes(123, 49, 33), opp), 0.2f, 3, 1, 0.2f));
                        Add(new Numbers(70 + qq, 200, $"{text[i]}",
                            Color.Lerp(Color.Red, Color.FromBytes(123, 49, 33), opp), 0.2f, 3, 1, 0.2f));
                        Add(new Numbers(80 + qq, 210, $"{text[i]}",
                            Color.Lerp(Color.Red, Color.FromBytes(123, 49, 33), opp), 0.2f, 3, 1, 0.1f));
                        Add(new Numbers(90 + qq, 220, $"{text[i]}",
                            Color.Lerp(Color.Red, Color.FromBytes(123, 49, 33), opp), 0.2f, 3, 1, 0.1f));
                        Add(new Numbers(100 + qq, 230, $"{text[i]}",
                            Color.Lerp(Color.Red, Color.FromBytes(123, 49, 33), opp), 0.2f, 3, 1, 0.01f));
                        Add(new Numbers(110 + qq, 240, $"{text[i]}",
                            Color.Lerp(Color.Red, Color.FromBytes(123, 49, 33), opp), 0.2f, 3, 1, 0.001f));
                        qq += 25;
                        opp += 0.05f;
                    }

                    text = "Score:";
                    var nmSlow = .1f;
                    var qSmall = 0;
                    // Four copies stacked at the same spot with falling last arguments give the
                    // small text its layered look.
                    for (var i = 0; i < text.Length; i++)
                    {
                        Add(new Numbers(250 + qSmall, 300, $"{text[i]}",
                            Color.Lerp(Color.Yellow, Color.Gold, nmSlow), 0.1f, 1, 1, 1));
                        Add(new Numbers(250 + qSmall, 300, $"{text[i]}",
                            Color.Lerp(Color.Yellow, Color.Gold, nmSlow), 0.1f, 1, 1, 0.5f));
                        Add(new Numbers(250 + qSmall, 300, $"{text[i]}",
                            Color.Lerp(Color.Yellow, Color.Gold, nmSlow), 0.1f, 1, 1, 0.3f));
                        Add(new Numbers(250 + qSmall, 300, $"{text[i]}",
                            Color.Lerp(Color.Yellow, Color.Gold, nmSlow), 0.1f, 1, 1, 0.1f));
                        qSmall += 10;
                        nmSlow += 0.05f;
                    }

                    // The score is drawn digit by digit from 370, which leaves room for the
                    // 6-letter label at 10 pixels each starting at 250.
                    text = Global.Score.ToString().Trim();
                    var fSlow = .1f;
                    var fa = 0;
                    for (var i = 0; i < text.Length; i++)
                    {
                        Add(new Numbers(370 + fa, 300, $"{text[i]}",
                            Color.Lerp(Color.Yellow, Color.Gold, fSlow), 0.1f, 1, 1, 1));
                        Add(new Numbers(370 + fa, 300, $"{text[i]}",
                            Color.Lerp(Color.Yellow, Color.Gold, fSlow), 0.1f, 1, 1, 0.5f));
                        Add(new Numbers(370 + fa, 300, $"{text[i]}",
                            Color.Lerp(Color.Yellow, Color.Gold, fSlow), 0.1f, 1, 1, 0.3f));
                        Add(new Numbers(370 + fa, 300, $"{text[i]}",
                            Color.Lerp(Color.Yellow, Color.Gold, fSlow), 0.1f, 1, 1, 0.1f));
                        fa += 10;
                        fSlow += 0.05f;
                    }

                    //gems collected
                    text = "Gems Collected:";
                    var lmSlow = .1f;
                    var lSmall = 0;
                    for (var i = 0; i < text.Length; i++)
                    {
                        Add(new Numbers(250 + lSmall, 350, $"{text[i]}",
                            Color.Lerp(Color.FromBytes(3, 153, 209), Color.Black, lmSlow), 0.1f, 1, 1, 1));
                        Add(new Numbers(250 + lSmall, 350, $"{text[i]}",
                            Color.Lerp(Color.FromBytes(3, 153, 209), Color.Black, lmSlow), 0.1f, 1, 1, 0.5f));
                        Add(new Numbers(250 + lSmall, 350, $"{text[i]}",
                            Color.Lerp(Color.FromBytes(3, 153, 209), Color.Black, lmSlow), 0.1f, 1, 1, 0.3f));
                        Add(new Numbers(250 + lSmall, 350, $"{text[i]}",
                            Color.Lerp(Color.FromBytes(3, 153, 209), Color.Black, lmSlow), 0.1f, 1, 1, 0.1f));
                        lSmall += 10;
                        lmSlow += 0.05f;
                    }

                    // Starts at 440 because "Gems Collected:" is 15 letters × 10 = 150 pixels wide
                    // from 250.
                    text = Global.TotalGemsCollected.ToString().Trim();
                    var result = .1f;
                    var jp = 0;
                    for (var i = 0; i < text.Length; i++)
                    {
                        Add(new Numbers(440 + jp, 350, $"{text[i]}",
                            Color.Lerp(Color.FromBytes(3, 153, 209), Color.Black, result), 0.1f, 1, 1, 1));
                        Add(new Numbers(440 + jp, 350, $"{text[i]}",
                            Color.Lerp(Color.FromBytes(3, 153, 209), Color.Black, result), 0.1f, 1, 1, 0.5f));
                        Add(new Numbers(440 + jp, 350, $"{text[i]}",
                            Color.Lerp(Color.FromBytes(3, 153, 209), Color.Black, result), 0.1f, 1, 1, 0.3f));
                        Add(new Numbers(440 + jp, 350, $"{text[i]}",
                            Color.Lerp(Color.FromBytes(3, 153, 209), Color.Black, result), 0.1f, 1, 1, 0.1f));
                        jp += 10;
                        result += 0.05f;
                    }

                    text = "Press Enter to Go Back To Main Menu!";
                    var a = 0;
                    for (var i = 0; i < text.Length; i++)
                    {
                        Add(new Numbers(200 + a, 420, $"{text[i]}", Color.White, 0.1f, 1, 1, 1));
                        Add(new Numbers(200 + a, 420, $"{text[i]}", Color.White, 0.1f, 1, 1, 0.5f));
                        Add(new Numbers(200 + a, 420, $"{text[i]}", Color.White, 0.1f, 1, 1, 0.3f));
                        Add(new Numbers(200 + a, 420, $"{text[i]}", Color.White, 0.1f, 1, 1, 0.1f));
                        a += 10;
                    }
                }




                // Everything below is reset before the scene change so the next run starts with
                // fresh values.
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
                    // A fresh run needs the extra-life threshold back at its starting point.
                    Global.PlayerExtraLifeThreshold = 30000;
                    Global.PlayerHealth = 300;
                    Global.PlayerCurrentAnim = "";
                    Global.Score = 0;
                    Global.IsPlayerOneAxisReset = false;
                    Global.IsGamePaused = false;
                    Global.IsScreenShake = false;
                    Global.Done = 0;
                    Global.CameraTimer = 3;
                    // Rand.Int(1, 5) picks a fresh starting direction for the next run.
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
                    // The current scene is removed before the title is added, so only one scene
                    // stays on the stack.
                    Global.GAME.RemoveScene();
                    Global.GAME.AddScene(new TitleScreen());
                }
            }

        }
    }
}
