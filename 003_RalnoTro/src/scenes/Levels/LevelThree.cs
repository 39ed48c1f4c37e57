/*
 * Builds the third level: a backdrop, rows of dirt and rock tiles from Y 300 down to the
 * 2000-pixel bottom, one Ghost boss with a door near the bottom, the player, HUD entities and the
 * camera. Begin snaps the camera to the player. Update hands gameplay to Shared.LevelUpdate while
 * the gameplay group is not paused, and writes the HUD labels once on the first frame.
 */
using Otter;
using RalnoTro.entities;
using RalnoTro.entities.MapEntities;
using RalnoTro.ui;
using RalnoTro.Utility;

namespace RalnoTro.scenes.Levels
{
    internal class LevelThree : Scene
    {
        public const int _width = 720, _height = 2000;
        private bool isBossPlaced;

        private bool _addGlobalUI = true;
        private bool _addScoreMissing;

        public LevelThree() : base()
        {
            // background
            Add(new BackDrop3(0, 0));

            SoundManager.PlayRequestedSound("_creepySound");

            Global.WriteWord(160, 340, "We're almost there...", Color.FromBytes(70, 35, 0, 255), 1f, -10, this, 300, 14);

            // map
            for (int i = -64; i < 784; i += 32)
            {
                for (int j = 300; j < _height; j += 32)
                {
                    if (j > 1900)
                    {
                        Add(new BottomRock(i, j));
                    }
                    else if (j > 1800 && j <= 1900)
                    {
                        Add(new DeadDirt(i, j));

                        // The boss is placed at the first dead-dirt tile reached, which is column
                        // -64, row 1804. The Ghost therefore spawns at (-64, 1824) and the door at
                        // (536, 1854).
                        if (!isBossPlaced)
                        {
                            isBossPlaced = true;
                            Add(new Ghost(i, j + 20));
                            Add(new Door(i + 600, j + 50));
                        }
                    }
                    else if (j % 2 == 0)
                    {
                        // The tile becomes rock only when Rand.Int(1, 6) returns 1.
                        int rnd = Rand.Int(1, 6);
                        if (rnd == 1)
                        {
                            Add(new BottomRock(i, j));
                        }
                        else
                        {
                            Add(new Dirt(i, j));

                        }
                    }
                    else
                        Add(new Dirt(i, j));
                }
            }

            // The camera is stored globally before the player and HUD are added, and is added to
            // the scene after them.
            Global.cam = new Camera(100, 2);

            Global.player = new Player(16, 200);
            Add(Global.player);

            Add(new Score(16, 10));
            Add(new GemsInHand(400, 10));
            Add(new PlayerHealthDisplay(240, 10));
            Add(new Boss3Health(540, 460));

            Add(Global.cam);

            Add(new PausePerson());
        }

        public override void Begin()
        {
            base.Begin();
            // Once the scene starts, aligns the camera to the player's position within the level's
            // width and height.
            Global.cam.AdjustToPlayer(_width, _height, Global.PlayerX, Global.PlayerY);
        }

        public override void Update()
        {
            base.Update();

            // Level logic runs only while the gameplay group is unpaused.
            if (!IsGroupPaused((int)Group.Gameplay))
            {
                if (_addGlobalUI)
                {
                    _addGlobalUI = false;
                }

                Shared.LevelUpdate(Global.GAME.Scene);
            }

            // Runs on the first Update whether or not gameplay is paused. Each label is written
            // twice: a coloured copy one pixel up and left on layer -101, and a black copy on
            // layer -100, which gives a shadowed label.
            if (!_addScoreMissing)
            {
                _addScoreMissing = true;
                Global.WriteWord(449, 9, "Gems:", Color.FromBytes(3, 153, 209, 255), 1f, -101, this, 0, 10);
                Global.WriteWord(450, 10, "Gems:", Color.FromBytes(0, 0, 0, 255), 1f, -100, this, 0, 10);

                Global.WriteWord(19, 9, "Score:", Color.FromBytes(228, 255, 43, 255), 1f, -101, this, 0, 10);
                Global.WriteWord(20, 10, "Score:", Color.FromBytes(0, 0, 0, 255), 1f, -100, this, 0, 10);

                Global.WriteWord(229, 9, "Health:", Color.FromBytes(255, 0, 0, 255), 1f, -101, this, 0, 10);
                Global.WriteWord(230, 10, "Health:", Color.FromBytes(0, 0, 0, 255), 1f, -100, this, 0, 10);

                Global.WriteWord(529, 459, "BossHealth:", Color.FromBytes(37, 119, 28, 255), 1f, -101, this, 0, 10);
                Global.WriteWord(530, 460, "BossHealth:", Color.FromBytes(0, 0, 0, 255), 1f, -100, this, 0, 10);

                // ui      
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
