/*
 * Builds the fourth level: a backdrop, a sound request, a message, a solid band of BottomRock, the
 * player, camera, score, gem and health displays, a TreasureThingy and a PausePerson. Global.cam
 * and Global.player are set in the constructor because Begin reads Global.cam to fit the camera to
 * the 720 by 2000 map. Each unpaused Update passes the running scene to Shared.LevelUpdate and
 * switches to WinScreen once the player is above the top edge while holding the treasure. The HUD
 * labels are written on the first Update only.
 */
using Otter;
using TiledSharp;
using RalnoTro.entities;
using RalnoTro.entities.MapEntities;


namespace RalnoTro.scenes.Levels
{
    class LevelFour : Scene
    {

        /// <summary>
        /// width of the map in pixels
        /// </summary>
        public const int _width = 720;

        /// <summary>
        /// height of the map in pixels
        /// </summary>
        public const int _height = 2000;

        bool one = false;
        private bool _addScoreMissing;
        private bool _addGlobalUI = true;

        public LevelFour() : base()
        {
            Add(new BackDrop4(0, 0));

            Utility.SoundManager.PlayRequestedSound("_ballHitTrashCan");

                ///////////////// advanced text ////////////////////

                Global.WriteWord(100, 340, "THAT's IT GET IT and get out of here!", Color.FromBytes(70, 35, 0, 255), 1.0f, -10, this, 300, 14);

            

            // Columns run i = -64, -32, ... 768, which is 27 columns because the last start must
            // be below 784. Rows run j = 300, 332, ... 588, which is 10 rows. That makes 270
            // BottomRock blocks, beginning two columns left of x = 0.
            for (int i = -64; i < (32 * 24) + 16; i += 32)
            {
                for (int j = 300; j < 600; j += 32)
                {
                    Add(new BottomRock(i, j));
                }
            }



            // Both must be assigned here, before they are added and before Begin runs, since Begin
            // dereferences Global.cam.
            Global.cam = new Utility.Camera(100f, 2.0f);
            Global.player = new entities.Player(16f, 200f);




            //global entities(UI...)
            Add(Global.player);
            Add(new ui.Score(16, 10));
            Add(new ui.GemsInHand(400, 10));
            Add(new TreasureThingy(390, 180));
            Add(new ui.PlayerHealthDisplay(240, 10));
            Add(Global.cam);

            Add(new PausePerson());
        }

        public override void Begin()
        {
            base.Begin();
            //tell the camera to follow the player
            Global.cam.AdjustToPlayer(_width, _height, Global.PlayerX, Global.PlayerY);
        }

        public override void Update()
        {
            base.Update();
            if (IsGroupPaused() == false)
            {
                if (_addGlobalUI)
                {
                    _addGlobalUI = false;
                }

                Shared.LevelUpdate(Global.GAME.Scene);
                // Both conditions are needed: climbing above y = 0 without the treasure leaves
                // this scene running.
                if(Global.PlayerY < 0 && Global.HasTreasure == true)
                {
                    Global.GAME.RemoveScene();
                    Global.GAME.AddScene(new WinScreen());
                }
            }

            // This runs on the first Update whether or not the scene is paused, and the flag stops
            // it from running again. Each label is written twice, one pixel apart, once in a color
            // with -101 and once in black with -100.
            if (_addScoreMissing == false)
            {
                _addScoreMissing = true;
                Global.WriteWord(449, 9, "Gems:", Color.FromBytes(3, 153, 209, 255), 1f, -101, this, 0, 10);
                Global.WriteWord(450, 10, "Gems:", Color.FromBytes(0, 0, 0, 255), 1f, -100, this, 0, 10);

                Global.WriteWord(19, 9, "Score:", Color.FromBytes(228, 255, 43, 255), 1f, -101, this, 0, 10); // yellow
                Global.WriteWord(20, 10, "Score:", Color.FromBytes(0, 0, 0, 255), 1f, -100, this, 0, 10); // black 

                Global.WriteWord(229, 9, "Health:", Color.FromBytes(255, 0, 0, 255), 1f, -101, this, 0, 10); // red
                Global.WriteWord(230, 10, "Health:", Color.FromBytes(0, 0, 0, 255), 1f, -100, this, 0, 10); // black 

                Global.WriteWordUI(19, 459, "Dig!", Color.FromBytes(0, 64, 255, 255), 1f, -101, this, 0, 10);
                Global.WriteWordUI(20, 460, "Dig!", Color.FromBytes(0, 0, 0, 255), 1f, -100, this, 0, 10);
            }
        }

        public override void Render()
        {
            base.Render();
        }

    }
}
