/*
 * Runs the title screen. The constructor builds the same backdrop, Title entity and PausePerson as
 * LoseScreen and plays the opening sound. Update adds the lettering once, then keeps spawning
 * bombs across the top and waits for P1Start to replace the scene with LevelOne. Everything in
 * Update is skipped while the Gameplay group is paused, so bombs stop spawning and the start
 * button is ignored during a pause.
 */
using Otter;
using RalnoTro.entities;
using RalnoTro.scenes.Levels;
using RalnoTro.ui;

namespace RalnoTro.scenes
{
    internal class TitleScreen  : Scene
    {
        /// <summary>
        /// Guards the one-time text build; it is set before the loops, so later frames skip
        /// straight to the bomb and input checks.
        /// </summary>
        bool isLetteringAdded = false;
        /// <summary>
        /// The next bomb's x position, kept across updates so that successive bombs move left to
        /// right.
        /// </summary>
        int bombX = 0;
        public Image titleImage = new Image("assets/gfx/menus/TitleScreen.png");
        public TitleScreen() : base()
        {
            titleImage.ScaleY = 0.8f;
            AddGraphic(titleImage);

            Add(new ui.Title(150, -460));

            Add(new entities.PausePerson());
           Utility.SoundManager.PlayRequestedSound("_titleScreenOpenSound");
        }

        public override void Update()
        {

            base.Update();

            if (!IsGroupPaused((int)Group.Gameplay))
            {
                if (!isLetteringAdded)
                {
                    isLetteringAdded = true;
                    // Ten characters, each drawn as ten copies stepped 10 px right and down;
                    // titleX advances 30 px, so 'R' spans (30,140) to (120,230) and the next
                    // letter starts at (60,140). titleShade starts at 0.5 and reaches 0.95 on the
                    // tenth character.
                    var text = "RalnoTro !";
                    var titleX = 0;
                    var titleShade = 0.5f;
                    var titleFade = 0.2f;
                    for (var i = 0; i < text.Length; i++)
                    {
                        Add(new Numbers(30 + titleX, 140, $"{text[i]}",
                            Color.Lerp(Color.Yellow, Color.FromBytes(123, 49, 33), titleShade), titleFade, 3, 1, 1));

                        Add(new Numbers(40 + titleX, 150, $"{text[i]}",
                            Color.Lerp(Color.Yellow, Color.FromBytes(123, 49, 33), titleShade), titleFade, 3, 1, 0.5f));
                        Add(new Numbers(50 + titleX, 160, $"{text[i]}",
                            Color.Lerp(Color.Yellow, Color.FromBytes(123, 49, 33), titleShade), titleFade, 3, 1, 0.3f));
                        Add(new Numbers(60 + titleX, 170, $"{text[i]}",
                            Color.Lerp(Color.Yellow, Color.FromBytes(123, 49, 33), titleShade), titleFade, 3, 1, 0.2f));
                        Add(new Numbers(70 + titleX, 180, $"{text[i]}",
                            Color.Lerp(Color.Yellow, Color.FromBytes(123, 49, 33), titleShade), titleFade, 3, 1, 0.2f));
                        Add(new Numbers(80 + titleX, 190, $"{text[i]}",
                            Color.Lerp(Color.Yellow, Color.FromBytes(123, 49, 33), titleShade), titleFade, 3, 1, 0.2f));
                        Add(new Numbers(90 + titleX, 200, $"{text[i]}",
                            Color.Lerp(Color.Yellow, Color.FromBytes(123, 49, 33), titleShade), titleFade, 3, 1, 0.1f));
                        Add(new Numbers(100 + titleX, 210, $"{text[i]}",
                            Color.Lerp(Color.Yellow, Color.FromBytes(123, 49, 33), titleShade), titleFade, 3, 1, 0.1f));
                        Add(new Numbers(110 + titleX, 220, $"{text[i]}",
                            Color.Lerp(Color.Yellow, Color.FromBytes(123, 49, 33), titleShade), titleFade, 3, 1, 0.05f));
                        Add(new Numbers(120 + titleX, 230, $"{text[i]}",
                            Color.Lerp(Color.Yellow, Color.FromBytes(123, 49, 33), titleShade), titleFade, 3, 1, 0.005f));
                        titleX += 30;
                        titleShade += 0.05f;
                    }

                    // The credit and prompt lines use four copies at one point per character, 10
                    // px apart; the credit shades from blue toward cyan.
                    text = "By Renrovan";
                    var creditShade = .1f;
                    var creditX = 0;
                    for (var i = 0; i < text.Length; i++)
                    {
                        Add(new Numbers(250 + creditX, 370, $"{text[i]}",
                            Color.Lerp(Color.Blue, Color.Cyan, creditShade), 0.1f, 1, 1, 1));

                        Add(new Numbers(250 + creditX, 370, $"{text[i]}",
                            Color.Lerp(Color.Blue, Color.Cyan, creditShade), 0.1f, 1, 1, 0.5f));

                        Add(new Numbers(250 + creditX, 370, $"{text[i]}",
                            Color.Lerp(Color.Blue, Color.Cyan, creditShade), 0.1f, 1, 1, 0.3f));

                        Add(new Numbers(250 + creditX, 370, $"{text[i]}",
                            Color.Lerp(Color.Blue, Color.Cyan, creditShade), 0.1f, 1, 1, 0.1f));
                        creditX += 10;
                        creditShade += 0.05f;
                    }

                    text = "Press Start or Enter to Progress!";
                    var promptX = 0;
                    for (var i = 0; i < text.Length; i++)
                    {
                        Add(new Numbers(240 + promptX, 420, $"{text[i]}", Color.White, 0.1f, 1, 1, 1));
                        Add(new Numbers(240 + promptX, 420, $"{text[i]}", Color.White, 0.1f, 1, 1, 0.5f));
                        Add(new Numbers(240 + promptX, 420, $"{text[i]}", Color.White, 0.1f, 1, 1, 0.3f));
                        Add(new Numbers(240 + promptX, 420, $"{text[i]}", Color.White, 0.1f, 1, 1, 0.1f));
                        promptX += 10;
                    }
                    // This short tag uses SmallNumbers with a 5 px step, placed at the bottom
                    // right starting from x 500.
                    text = "It's a gaem!";
                   
                    var smallNumber = 0;
                    for (var i = 0; i < text.Length; i++)
                    {
                      
                        Add(new SmallNumbers(500 + smallNumber, 460, $"{text[i]}", Color.Blue, 1, 1));
                        smallNumber += 5;
                    }
                }

                //bombs going off
                if (Timer % 4 == 0)
                {
                    // Spawns on updates where Timer is a multiple of 4, starting 20 px above the
                    // top edge; with the wrap below, one sweep of 23 bombs covers x 0 to 704.
                    Add(new Bomb(bombX, -20, 2));
                    // Bombs are 32 pixels apart; once bombX passes 720 it wraps to 0, so the
                    // last bomb in a sweep is at 704.
                    bombX += 32;
                    if(bombX > 720)
                        bombX = 0;
                }

                // Start leaves the title without resetting Global; LoseScreen does that reset
                // before returning here.
                if (Global.PlayerSession.Controller.Button("P1Start").Pressed)
                {
                    //for the play to switch to
                    Global.GAME.RemoveScene();
                    Global.GAME.AddScene(new LevelOne());
                }

            }
        }

    }
}
