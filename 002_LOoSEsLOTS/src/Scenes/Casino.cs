/*
 * Builds the main play scene from a TMX map and runs its enemy waves. The constructor copies each
 * named map layer into one of four tilemaps and marks the filled cells of "Layer 1" solid in a
 * grid collider. It then places the player, a grid of slot machines, rows of civilians and the HUD
 * labels and counters. Update moves through three waves using paired flags and the shared
 * Global.NumberOfSnipers count: each wave sets the count, and the next wave starts once the count
 * reaches zero. The third wave also calls SpawnBoss, and clearing it pays a one-time score and
 * coin bonus.
 */
using LOoSE_sLOTS.entities;
using LOoSE_sLOTS.objects;
using LOoSE_sLOTS.UI;
using LOoSE_sLOTS.Utilities;
using Otter;
using TiledSharp;
using static Otter.Graphic;

namespace LOoSE_sLOTS.Scenes
{
    class Casino : Scene
    {
        /// <summary>
        /// Map size in pixels; the collision grid and all four tilemaps are built to it with the
        /// global cell size.
        /// </summary>
        public const int _width = 4320;
        public const int _height = 2880;

        /// <summary>
        /// Loaded when the scene object is created, before the constructor body reads its layers.
        /// </summary>
        public TmxMap tmxMap = new TmxMap("assets/gfx/maps/casino.tmx");
        public GridCollider grid = null;
        /// <summary>
        /// The four tilemaps share one tileset image; each takes the tiles of one map layer by
        /// name, so the same sheet can be drawn at separate depths.
        /// </summary>
        public Tilemap layerOne = new Tilemap("assets/gfx/maps/Tiles.png", _width, _height, Global.GRID_WIDTH, Global.GRID_HEIGHT);
        public Tilemap layerTwo = new Tilemap("assets/gfx/maps/Tiles.png", _width, _height, Global.GRID_WIDTH, Global.GRID_HEIGHT);
        public Tilemap layerThree = new Tilemap("assets/gfx/maps/Tiles.png", _width, _height, Global.GRID_WIDTH, Global.GRID_HEIGHT);
        public Tilemap layerFour = new Tilemap("assets/gfx/maps/Tiles.png", _width, _height, Global.GRID_WIDTH, Global.GRID_HEIGHT);

        /// <summary>
        /// The wave flags form a chain: a plain wave flag means spawn on the next check, and its
        /// Active partner means the wave is waiting for its snipers to reach zero.
        /// </summary>
        bool firstWave = true;
        bool firstWaveActive = false;

        bool secondWave = false;
        bool secondWaveActive = false;

        bool thirdWave = false;
        bool thirdWaveActive = false;

        /// <summary>
        /// Stops the final reward from paying again on later frames, since the sniper count stays
        /// at zero.
        /// </summary>
        private bool bonusReceived = false;

        public Casino() : base()
        {
            // Solid cells are marked below from the tiles of "Layer 1"; the holder entity carries
            // only this collider.
            grid = new GridCollider(_width, _height, Global.GRID_WIDTH, Global.GRID_HEIGHT, (int)Global.Type.SOLID);

            Entity entity = new Entity()
            {
                Collider = grid,
            };

            Add(entity);

            // These indexes need the map to have at least four layers; the tilemaps take them in
            // reverse file order.
            layerOne.DefaultLayerName = tmxMap.Layers[3].Name;
            layerTwo.DefaultLayerName = tmxMap.Layers[2].Name;
            layerThree.DefaultLayerName = tmxMap.Layers[1].Name;
            layerFour.DefaultLayerName = tmxMap.Layers[0].Name;

            // The depth passed to AddLayer is Count - i, so the first layer in the file gets the
            // largest value: with four layers, i = 0 gives 4 and i = 3 gives 1. Any layer not
            // named "Layer 1", "Layer 2" or "Layer 3" goes to layerFour.
            for (int i = 0; i < tmxMap.Layers.Count; i++)
            {
                TmxLayer layer = tmxMap.Layers[i];
                if (layer.Name == "Layer 1")
                    layerOne.AddLayer(layer.Name, tmxMap.Layers.Count - i);
                else if (layer.Name == "Layer 2")
                    layerTwo.AddLayer(layer.Name, tmxMap.Layers.Count - i);
                else if (layer.Name == "Layer 3")
                    layerThree.AddLayer(layer.Name, tmxMap.Layers.Count - i);
                else
                    layerFour.AddLayer(layer.Name, tmxMap.Layers.Count - i);

                for (int x = 0; x < tmxMap.Width; x++)
                {
                    for (int y = 0; y < tmxMap.Height; y++)
                    {
                        // TMX stores tiles row by row; with a map 10 tiles wide, cell (3, 2) is
                        // tile 23.
                        int tileNum = y * tmxMap.Width + x;

                        if (layer.Name == "Layer 1")
                        {
                            // A Gid of 0 marks an empty cell in TMX; other Gids are shifted down
                            // by one to index the tileset from zero. Every filled cell of this
                            // layer is also made solid in the grid.
                            if (layer.Tiles[tileNum].Gid != 0)
                                layerOne.SetTile(x, y, layer.Tiles[tileNum].Gid - 1, layer.Name);
                            if (layer.Tiles[tileNum].Gid != 0)
                                grid.SetTile(x, y);

                        }
                        else if (layer.Name == "Layer 2")
                        {
                            if (layer.Tiles[tileNum].Gid != 0)
                                layerTwo.SetTile(x, y, layer.Tiles[tileNum].Gid - 1, layer.Name);
                        }
                        else if (layer.Name == "Layer 3")
                        {
                            if (layer.Tiles[tileNum].Gid != 0)
                                layerThree.SetTile(x, y, layer.Tiles[tileNum].Gid - 1, layer.Name);
                        }
                        else
                            layerFour.SetTile(x, y, layer.Tiles[tileNum].Gid - 1, layer.Name);
                    }
                }
            }
            AddGraphic(layerFour);
            AddGraphic(layerThree);
            AddGraphic(layerTwo);
            AddGraphic(layerOne);

            Add(new Player(640, 475));

            // Nine rows of machines, 100 pixels apart starting at Y 75, each with 44 slots 30
            // pixels apart starting at X 70. Slots 19 and 20 (X 640 and 670) stay empty, giving 42
            // machines a row and 378 in all, with a clear column where the player starts at X 640.
            var machineY = 75;
            for (int i = 0; i < 9; i++)
            {
                var machineX = 70;
                for (int j = 0; j < 44; j++)
                {
                    if (j < 19 || j > 20)
                        Add(new RealSlotMachine(machineX, machineY));
                    machineX += 30;
                }
                machineY += 100;
            }
            // Civilians sit 100 pixels apart from X 50, and only those at X 1398 or less are
            // placed: 50 to 1350 gives 14 a row, and 126 over nine rows.
            var civilianY = 55;
            for (int i = 0; i < 9; i++)
            {
                var civilianX = 50;
                for (int j = 0; j < 44; j++)
                {
                    if (civilianX <= 1398)
                        Add(new Civilian(civilianX, civilianY));
                    civilianX += 100;
                }
                civilianY += 100;
            }

            // Each label is drawn twice, with the coloured copy two pixels right of and below the
            // white one, which makes a shadow.
            Global.WriteWord(200f, 10, "Coins:", Color.Gold, 2, -100, this);
            Global.WriteWord(198f, 8, "Coins:", Color.White, 2, -100, this);

            Add(new CoinsAreLife(80, 5));

            Global.WriteWord(400f, 10, "Snipers:", Color.Green, 2, -100, this);
            Global.WriteWord(398f, 8, "Snipers:", Color.White, 2, -100, this);

            Add(new SnipersUI(270, 5));

            Global.WriteWord(10f, 10, "Boss:", Color.Red, 2, -100, this);
            Global.WriteWord(8f, 8, "Boss:", Color.White, 2, -100, this);

            Add(new BossUI(-150, 5));
        }
        /// <summary>
        /// Runs the wave sequence each frame. The checks come in this order so that a wave's end
        /// and the next wave's spawn can happen on the same frame.
        /// </summary>
        public override void Update()
        {
            base.Update();

            // The first wave waits until the scene Timer reaches 150, then spawns one sniper at
            // each of four edge points: bottom, top, left and right.
            if (Timer >= 150 && firstWave)
            {
                firstWave = false;

                SoundManager.PlayRequestedSound("_getThatMoney", 1f);
                Add(new Sniper(640, 880));
                Add(new Sniper(640, 60));
                Add(new Sniper(80, 480));
                Add(new Sniper(1360, 480));

                // The sniper count is set here, not counted; a wave ends only when something
                // lowers Global.NumberOfSnipers to zero or below.
                Global.NumberOfSnipers = 4;
                firstWaveActive = true;
            }

            if (Global.NumberOfSnipers <= 0 && firstWaveActive)
            {
                firstWaveActive = false;
                secondWave = true;
            }

            if (!firstWave && secondWave)
            {
                secondWave = false;
                secondWaveActive = true;
                SoundManager.PlayRequestedSound("_getThatMoney", 1f);

                // Slot machines are refilled to 5 health before the second wave, which doubles the
                // snipers to two per spawn point.
                var machines = GetEntities<RealSlotMachine>();
                foreach (var machine in machines)
                {
                    machine.Health = 5;
                }

                Add(new Sniper(640, 890));
                Add(new Sniper(640, 60));
                Add(new Sniper(80, 480));
                Add(new Sniper(1360, 480));

                Add(new Sniper(640, 890));
                Add(new Sniper(640, 60));
                Add(new Sniper(80, 480));
                Add(new Sniper(1360, 480));

                Global.NumberOfSnipers = 8;
            }

            if (Global.NumberOfSnipers <= 0 && secondWaveActive)
            {
                secondWaveActive = false;
                thirdWave = true;
            }

            if (!firstWave && !secondWave && thirdWave)
            {
                thirdWave = false;
                thirdWaveActive = true;
                SpawnBoss();
                // In the last wave the machines drop to 1 health, so a single hit takes each to
                // zero. Sixteen snipers arrive, four per point, along with the boss.
                var machines = GetEntities<RealSlotMachine>();
                foreach (var machine in machines)
                {
                    machine.Health = 1;
                }

                Add(new Sniper(640, 880));
                Add(new Sniper(640, 60));
                Add(new Sniper(80, 480));
                Add(new Sniper(1360, 480));

                Add(new Sniper(640, 880));
                Add(new Sniper(640, 60));
                Add(new Sniper(80, 480));
                Add(new Sniper(1360, 480));

                Add(new Sniper(640, 880));
                Add(new Sniper(640, 60));
                Add(new Sniper(80, 480));
                Add(new Sniper(1360, 480));

                Add(new Sniper(640, 880));
                Add(new Sniper(640, 60));
                Add(new Sniper(80, 480));
                Add(new Sniper(1360, 480));

                Global.NumberOfSnipers = 16;
            }

            // Pays 1000 score once, when the last wave's snipers are gone, and drops 100 coins
            // from (720, 480) that land near Y 492; boss state plays no part in this check.
            if (Global.NumberOfSnipers <= 0 && thirdWaveActive && !bonusReceived)
            {
                bonusReceived = true;
                Global.score += 1000;
                for (int i = 0; i < 100; i++)
                {
                    Add(new GameCoin(720, 480, 492));
                }
            }
        }
        /// <summary>
        /// Picks one of four spawn points, the same ones the snipers use; a value outside 1 to 4
        /// adds no boss.
        /// </summary>
        public void SpawnBoss()
        {
            var x = Rand.Int(1, 5);

            if (x == 1)
                Add(new Boss(640, 880));
            if (x == 2)
                Add(new Boss(640, 60));
            if (x == 3)
                Add(new Boss(80, 480));
            if (x == 4)
                Add(new Boss(1360, 480));
        }


        public override void Render()
        {
            base.Render();
        }
    }

}
