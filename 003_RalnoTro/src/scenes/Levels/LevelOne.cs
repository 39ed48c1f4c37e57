/*
 * Builds the first level. It loads the player session data, shows a hint that names the key bound
 * to P1Fire, and fills the map below y = 300 with Dirt, a band of DeadDirt holding an Alligator
 * and a Door, and a floor of BottomRock. It then adds the player, camera, HUD, boss health bar and
 * PausePerson. Global.cam is set in the constructor because Begin uses it to fit the camera to the
 * 720 by 2000 map. Each unpaused Update passes the running scene to Shared.LevelUpdate, and the
 * HUD labels are written once on the first Update.
 */
using Otter;
using TiledSharp;
using RalnoTro.entities;
using RalnoTro.entities.MapEntities;


namespace RalnoTro.scenes.Levels
{
    class LevelOne : Scene
    {

        /// <summary>
        /// width of the map in pixels
        /// </summary>
        public const int _width = 720;

        /// <summary>
        /// height of the map in pixels
        /// </summary>
        public const int _height = 2000;

        bool isBossPlaced = false;
        private bool _addScoreMissing;
        private bool _addGlobalUI = true;
        Session _playerSession = Global.PlayerSession;
        public TmxMap tmxMap = new TmxMap("assets/gfx/maps/LevelOne.tmx");
        public GridCollider grid = null;
        public Tilemap layerOne = new Tilemap("assets/gfx/maps/Tiles.png", _width, _height, 8, 8);
        public Tilemap layerTwo = new Tilemap("assets/gfx/maps/Tiles.png", _width, _height, 8, 8);
        public Tilemap layerThree = new Tilemap("assets/gfx/maps/Tiles.png", _width, _height, 8, 8);
        public Tilemap layerFour = new Tilemap("assets/gfx/maps/Tiles.png", _width, _height, 8, 8);

        public LevelOne() : base()
        {
            _playerSession.Data.Import("", true);

            Add(new BackDrop(0, 0));

            // If the session has no P1Fire entry the result is null, and C# string concatenation
            // treats null as empty, so the hint then reads "Use  to use".
            string textToAdd = _playerSession.Data.GetStringOrDefault("P1Fire", null);

            string txt = "Dig!!! Use " + textToAdd + " to use your shotgun, kinda HA!";

            // The same hint is drawn twice, one pixel apart, in a darker and a lighter yellow.
            Shared.DisplayText(101, 171, txt, Color.FromBytes(238, 227, 98, 255), this);
            Shared.DisplayText(100, 170, txt, Color.FromBytes(250, 247, 200, 255), this);


            ///////////////// advanced text ////////////////////

            Global.WriteWord(160, 340, "Something's not quite right...", Color.FromBytes(70, 35, 0, 255), 1.0f, -10, this, 300, 14);

            

            // Columns run i = -64 to 768 in steps of 32, and rows run j = 300, 332, ... 1996. Rows
            // 1932, 1964 and 1996 (j > 1900) become BottomRock. Rows 1804, 1836, 1868 and 1900
            // become DeadDirt. Rows 300 to 1772 become Dirt.
            for (int i = -64; i < (32 * 24) + 16; i += 32)
            {
                for (int j = 300; j < _height; j += 32)
                {
                    if (j > 1900)
                    {
                        Add(new BottomRock(i, j));
                    }
                    else if (j > 1800 && !(j > 1900))
                    {
                        Add(new DeadDirt(i, j));
                        // The loop finishes one whole column before starting the next, so the
                        // first DeadDirt cell reached is i = -64, j = 1804. The Alligator goes at
                        // (-64, 1824) and the Door at (536, 1854), and the flag keeps each to a
                        // single copy.
                        if(isBossPlaced == false)
                        {
                            isBossPlaced = true;
                            Add(new Alligator(i, j + 20));
                            Add(new Door(i + 600, j +50));
                        }
                    }
                    
                    else
                    {
                        Add(new Dirt(i, j));
                    }
                }
            }

            

            Global.cam = new Utility.Camera(100f, 2.0f);
            Global.player = new entities.Player(16f, 200f);




            //global entities(UI...)
            Add(Global.player);
            Add(new ui.Score(16, 10));
            Add(new ui.GemsInHand(400, 10));
            Add(new ui.PlayerHealthDisplay(240, 10));
            Add(new ui.BossHealth(540, 460));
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
            }


            // This runs once on the first Update, paused or not. Besides the shared labels, this
            // level writes "BossHealth:" next to the ui.BossHealth at (540, 460).
            if (_addScoreMissing == false)
            {
                _addScoreMissing = true;
                Global.WriteWord(449, 9, "Gems:", Color.FromBytes(3, 153, 209, 255), 1f, -101, this, 0, 10);
                Global.WriteWord(450, 10, "Gems:", Color.FromBytes(0, 0, 0, 255), 1f, -100, this, 0, 10);

                Global.WriteWord(19, 9, "Score:", Color.FromBytes(228, 255, 43, 255), 1f, -101, this, 0, 10); // yellow
                Global.WriteWord(20, 10, "Score:", Color.FromBytes(0, 0, 0, 255), 1f, -100, this, 0, 10); // black 

                Global.WriteWord(229, 9, "Health:", Color.FromBytes(255, 0, 0, 255), 1f, -101, this, 0, 10); // red
                Global.WriteWord(230, 10, "Health:", Color.FromBytes(0, 0, 0, 255), 1f, -100, this, 0, 10); // black 

                Global.WriteWord(529, 459, "BossHealth:", Color.FromBytes(37, 119, 28, 255), 1f, -101, this, 0, 10);
                Global.WriteWord(530, 460, "BossHealth:", Color.FromBytes(0, 0, 0, 255), 1f, -100, this, 0, 10);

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
