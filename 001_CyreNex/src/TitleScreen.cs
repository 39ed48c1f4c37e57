/*
 * Builds the title scene from the background image, two lines of text and an Oldman entity in the
 * middle of the screen, then waits for Start. On Start it puts every game-wide static back to its
 * starting value and replaces itself with a Bedroom scene, so each new run begins clean even after
 * a win or a loss.
 */
using CyreNex.entities;
using CyreNex.Scenes;
using CyreNex.UI;
using Otter;

namespace CyreNex
{
    class TitleScreen : Scene
    {
        public Image titleImage = new Image(Assets.TITLESCREEN);
     

        public TitleScreen() : base()
        {
            AddGraphic(titleImage);

            AddTitle();
            AddOnePlayerStart();

            Add(new Oldman(Global.GAME.Width / 2, Global.GAME.Height / 2,true));

        }

        public override void Update()
        {
            base.Update();

            // Without this block a second run would inherit the previous run's health, stats,
            // flags and cat timers, because the fields in Global keep their values across scenes;
            // a field added to Global with a starting value needs a matching line here.
            if (Global.PlayerSession.Controller.Button("Start").Pressed)
            {
                Global.PlayerX = 0;
                Global.PlayerY = 0;
                Global.PlayerHealth = 10;
                Global.PlayerSpeed = new Speed(300);

                Global.Player2X = 0;
                Global.Player2Y = 0;
                Global.Player2Health = 300;
                Global.Player2Speed = new Speed(300);

                Global.isGirlSaidGadZooks = false;
                Global.isOldManActive = false;
                Global.doesPlayerHaveWagon = false;

                //BlueCat
                Global.catSpeed = 0.3f;
                // A fresh random bullet speed and spawn delay are drawn for each run, the delay
                // using the limits set on the lines just below.
                Global.catBulletSpeed = Rand.Float(2f, 3f);
                Global.SpawnCatTimerMin = 700;
                Global.SpawnCatTimerMax = 900;
                Global.SpawnCatTimer = Rand.Int(Global.SpawnCatTimerMin, Global.SpawnCatTimerMax);
                Global.NumberOfShips = 12;

                //Sap
                Global.SapCollected = 0;
                Global.SapBombs = 0;

                //Stat Tracking
                Global.score = 0;
                Global.Clicks = 0;
                Global.kills = 0;

                //SapBar
                Global.SapBar = 1;
                Global.Increaser = 100;
                Global.once = true;

                Player.canPlayerCollide = true;
                Player.isSpritemapChanged = true;

                Global.GAME.RemoveScene();
                Global.GAME.AddScene(new Bedroom("Menu"));
            }
        }

        void AddTitle()
        {
            string word = "You may begin by:";
            int offset = 0;

            // Each character, spaces included, becomes its own Numbers entity 17 pixels further
            // right, so this 17-character line runs from x 200 to a last letter at 472; the
            // coloured copy sits 2 pixels right and 2 pixels down of the white one.
            for (int i = 0; i < word.Length; i++)
            {
                Add(new Numbers(200 + 2 + offset, 260 + 2, word[i].ToString(), Color.FromBytes(255, 100, 50), 2, 1));
                Add(new Numbers(200 + offset, 260, word[i].ToString(), Color.White, 2, 1));
                offset += 17;
            }
        }
        void AddOnePlayerStart()
        {
            string word = "Press enter! heheh";
            int offset = 0;

            for (int i = 0; i < word.Length; i++)
            {
                // Same layout as the line above, 25 pixels lower, with its offset copy in an
                // HSV-defined colour instead of the byte colour used there.
                Add(new Numbers(200 + 2 + offset, 285 + 2, word[i].ToString(), Color.FromHSV(10,1,0.5f), 2, 1));
                Add(new Numbers(200 + offset, 285, word[i].ToString(), Color.White, 2, 1));
                offset += 17;
            }
        }

    }
}
