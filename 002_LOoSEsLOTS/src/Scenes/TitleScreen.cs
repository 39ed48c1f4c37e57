/*
 * Runs the title sequence as a chain of flags, most of them shared through Global and set by
 * entities elsewhere. It plays an intro sound, brings in an intro character after a delay, and
 * reacts to Global.GiveHimTheMoney, Global.NumberOfSlotMachinesDropped and Global.GaveHimHisMoney
 * with on-screen text and entity cleanup. Once the money is given, the static isTitleAllowed flag
 * makes the next Update draw the title and drop menu machines. A click or Start then replaces this
 * scene with PickupTruck. All text is built letter by letter through WriteWord.
 */
using LOoSE_sLOTS.entities;
using LOoSE_sLOTS.objects;
using LOoSE_sLOTS.UI;
using LOoSE_sLOTS.Utilities;
using Otter;
using static Otter.Graphic;

namespace LOoSE_sLOTS.Scenes
{
    class TitleScreen : Scene
    {
        Color _colorOption;
        /// <summary>
        /// Static, so any code can set it; the scene clears it after drawing, so the title and
        /// falling machines are added once each time it is set.
        /// </summary>
        public static bool isTitleAllowed = false;
        public Image TitleImage = new Image("assets/gfx/ui/TitleScreen.png");
        /// <summary>
        /// _one, justonce and justOneMessage each make one block below run a single time.
        /// </summary>
        bool _one = true;

        bool justonce = false;
        bool justOneMessage = false;
        public TitleScreen()
        {
            AddGraphic(TitleImage);

            SoundManager.PlayRequestedSound("_introCreepy", 1f);
        }
        public override void Update()
        {
            base.Update();

            // IntroCharacter appears once, when the scene Timer reaches 450.
            if (Timer >= 450 && _one)
            {
                _one = false;
                Add(new IntroCharacter(750, 380));
            }
                
            if (isTitleAllowed)
            {
                isTitleAllowed = false;
               
                for (int i = 0; i < 100; i++)
                {
                    var r = Rand.Int(1, 3);

                    if (r == 1)
                        _colorOption = Color.Magenta;
                    else if (r == 2)
                        _colorOption = Color.Mix(Color.Gold, Color.Orange);
                   
                    
                }
                // Each line is written as a shadow pair offset by one or two pixels; the last
                // argument sets the letter spacing.
                WriteWord(121, 102, "Welcome To", Color.Gold, 2, 1, 15);
                WriteWord(120, 100, "Welcome To", Color.White, 2, 1, 15);

                WriteWord(111, 172, " LOoSE sLOTS!", Color.Orange, 6, 1, 40);
                WriteWord(110, 170, " LOoSE sLOTS!", Color.White, 6, 1, 40);

                WriteWord(120, 300, "Press Enter to start!", Color.Cyan, 4, 1, 25);

                WriteWord(100, 400, "By Renrovan!", Color.Cyan, 3, 1, 20);
                var x = 10;

                // Thirty menu machines start above the screen at Y -50, each 30 to 50 pixels right
                // of the last, starting from X 10.
                for (int i = 0; i < 30; i++)
                {
                    Add(new SlotMachineMenu(x, -50));
                    x += Rand.Int(30, 50);
                }
            }

            // Set by other code and consumed at once, so only one SlotMachine spawns, at the
            // mouse. The letters already on screen are cleared before the new prompt, and a wall
            // is added across Y 396.
            if (Global.GiveHimTheMoney)
            {
                Global.GiveHimTheMoney = false;
                Add(new SlotMachine(Global.GAME.Scene.MouseX, Global.GAME.Scene.MouseY));
                var numbers = GetEntities<Numbers>();

                foreach (var number in numbers)
                {
                    number.Destroy();
                }
                Global.WriteWord(300f, 10f, "Give him the money!", Color.Gold, 2f, 1, Global.GAME.Scene);
                Global.WriteWord(298f, 8f, "Give him the money!", Color.White, 2f, 1, Global.GAME.Scene);
                Add(new wall(0, 396, 720, 16));

            }

            if (Global.NumberOfSlotMachinesDropped >= 4 && !justOneMessage)
            {
                justOneMessage = true;
                Global.WriteWord(200f, 40f, "Do it! Drop a Slot Machine on him!", Color.Gold, 2f, 1, Global.GAME.Scene);
                Global.WriteWord(198f, 38f, "Do it! Drop a Slot Machine on him!", Color.White, 2f, 1, Global.GAME.Scene);
            }

            // Once the money is given, every letter, intro character, slot machine and coin is
            // removed, and isTitleAllowed is set so the next Update draws the title.
            if (Global.GaveHimHisMoney && !justonce)
            {
                justonce = true;

                var numbers = GetEntities<Numbers>();
                foreach (var number in numbers)
                {
                    number.Destroy();
                }
                var entities = GetEntities<IntroCharacter>();
                foreach (var entity in entities)
                {
                    entity.Destroy();
                }
                var machines = GetEntities<SlotMachine>();
                foreach (var machine in machines)
                {
                    machine.Destroy();
                }
                var coins = GetEntities<Coin>();
                foreach (var coin in coins)
                {
                    coin.Destroy();
                }
                isTitleAllowed = true;

            }

            // Starting the game needs the money to have been given; the title scene is removed
            // before PickupTruck is added.
            if ((Global.PlayerSession.Controller.Button("LeftMouseClick").Pressed ||
                 Global.PlayerSession.Controller.Button("Start").Pressed) && Global.GaveHimHisMoney)
            {
                SoundManager.PlayRequestedSound("_click", 1f);
                Global.GAME.RemoveScene();
                Global.GAME.AddScene(new PickupTruck());
            }
        }
        /// <summary>
        /// Adds one Numbers entity per character, spacer pixels apart: "Welcome To" at X 120 with
        /// spacer 15 places its ten letters from 120 to 255.
        /// </summary>
        public void WriteWord(float x, float y, string word, Color color, float scale, int layer, int spacer = 10)
        {
            int offset = 0;
            for (int i = 0; i < word.Length; i++)
            {
                Add(new Numbers(x + offset, y, word[i].ToString(), color, scale, layer));

                offset += spacer;
            }
        }
    }
}
