/*
 * Builds the second level in the same shape as the first. It adds a backdrop, a sound request and
 * a message, then ground of Dirt with scattered BottomRock, a DeadDirt band holding a PrairieDog
 * and a Door, and a BottomRock floor. After that come the player, camera, HUD, boss health bar and
 * PausePerson. Global.cam must be set in the constructor because Begin uses it to fit the camera
 * to the 720 by 2000 map. Each unpaused Update passes the scene to Shared.LevelUpdate, and the HUD
 * labels are written once on the first Update.
 */
using Otter;
using TiledSharp;
using RalnoTro.entities;
using RalnoTro.entities.MapEntities;


namespace RalnoTro.scenes.Levels
{
    class LevelTwo : Scene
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

        public LevelTwo() : base()
        {
            Add(new BackDrop2(0, 0));

            Utility.SoundManager.PlayRequestedSound("_waterDrain");

                ///////////////// advanced text ////////////////////

                Global.WriteWord(160, 340, "Something's still not quite right...", Color.FromBytes(70, 35, 0, 255), 1.0f, -10, this, 300, 14);

            

            // This uses the same grid as the first level: 27 columns from i = -64, and rows j =
            // 300 + 32k up to 1996. Rows with j > 1900 form the floor, and rows 1804 to 1900 form
            // the DeadDirt band.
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
                        // The first DeadDirt cell reached is (-64, 1804), so the PrairieDog lands
                        // at (-64, 1824) and the Door at (536, 1854), and only once.
                        if(isBossPlaced == false)
                        {
                            isBossPlaced = true;
                            Add(new PrairieDog(i, j + 20));
                            Add(new Door(i + 600, j +50));
                        }
                    }
                    
                    else if ((j % 10) == 0)
                    {
                        // Only a roll of 1 gives a BottomRock, and each cell in these rows rolls
                        // on its own, so most of them stay Dirt.
                        int rocks = Rand.Int(1, 6);

                        if (rocks == 1)
                        {
                            Add(new BottomRock(i, j));
                        }
                        else
                        {
                            Add(new Dirt(i, j));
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
            Add(new ui.Boss2Health(540, 460));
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


            // This is a one-shot on the first Update, even while paused. Here "BossHealth:" sits
            // beside the ui.Boss2Health at (540, 460).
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
