/*
 * Builds a level from a Tiled map and a fixed set of placed entities, then runs an endless,
 * escalating cycle of enemy waves. The constructor copies the map's tile layers into four Otter
 * tilemaps and marks the collision grid from "Layer 1". It then adds the player, the generators,
 * teslas, power parts, fuel and walls at fixed coordinates. Each Update advances a master timer,
 * spawns one batch of ScaryGirl entities from a different edge at four thresholds, and then
 * restarts the cycle with a faster timer, larger batches and a higher shared
 * Global.scaryGirlSpeed.
 */
using Otter;
using TiledSharp;

using SuperRefluxPowergridDefense_.entities;

namespace SuperRefluxPowergridDefense_.Scenes {

    class LevelOne : Scene {
        /// <summary>
        /// Pixel size of the level; the four tilemaps and the collision grid all use it, divided
        /// into cells of Global.GRID_WIDTH by Global.GRID_HEIGHT.
        /// </summary>
        public const int _width = 2160;
        public const int _height = 1440;
        /// <summary>
        /// Loaded during field initialisation, so the map is already parsed when the constructor
        /// body reads its layers.
        /// </summary>
        public TmxMap tmxMap = new TmxMap("assets/gfx/maps/LevelOne.tmx");
        public GridCollider grid = null;
        public Tilemap layerOne = new Tilemap("assets/gfx/maps/Tiles.png", _width, _height, Global.GRID_WIDTH, Global.GRID_HEIGHT);
        public Tilemap layerTwo = new Tilemap("assets/gfx/maps/Tiles.png", _width, _height, Global.GRID_WIDTH, Global.GRID_HEIGHT);
        public Tilemap layerThree = new Tilemap("assets/gfx/maps/Tiles.png", _width, _height, Global.GRID_WIDTH, Global.GRID_HEIGHT);
        public Tilemap layerFour = new Tilemap("assets/gfx/maps/Tiles.png", _width, _height, Global.GRID_WIDTH, Global.GRID_HEIGHT);

        /// <summary>
        /// Amount added to masterTimer per Update; it grows by one each cycle, so a cycle of 4820
        /// timer units takes 4820 updates at rate 1 and 2410 at rate 2.
        /// </summary>
        private int masterCountRate = 1;
        private int masterTimer = 0;
        /// <summary>
        /// Enemies spawned per wave; starts at 20 and grows by 2 per cycle, giving 20, 22, 24 and
        /// so on.
        /// </summary>
        private int numberOfReleasedGirls = 20;

        /// <summary>
        /// Exactly one of waveOne to waveFour is true between waves and marks the next wave to
        /// fire; waveReset enables the restart branch once wave four has fired.
        /// </summary>
        private bool waveOne = true;
        private bool waveTwo = false;
        private bool waveThree = false;
        private bool waveFour = false;
        private bool waveReset = false;

        public LevelOne() {
            // Only SOLID is passed as the grid's collision tag, so other entities find map
            // collisions by checking against that type.
            grid = new GridCollider(_width, _height, Global.GRID_WIDTH, Global.GRID_HEIGHT, new int[] { (int)Global.Type.SOLID });
            Add(new Entity(collider: grid));

            // Indexes layers 3 to 0 directly, so the map must have at least four layers.
            layerOne.DefaultLayerName = tmxMap.Layers[3].Name;
            layerTwo.DefaultLayerName = tmxMap.Layers[2].Name;
            layerThree.DefaultLayerName = tmxMap.Layers[1].Name;
            layerFour.DefaultLayerName = tmxMap.Layers[0].Name;

            for (int i = 0; i < tmxMap.Layers.Count; i++) {
                TmxLayer layer = tmxMap.Layers[i];
                // The depth passed is Count - i: with four layers, index 0 gets depth 4 and index
                // 3 gets depth 1. Any layer whose name is not "Layer 1", "Layer 2" or "Layer 3"
                // goes to layerFour.
                if (layer.Name == "Layer 1")
                    layerOne.AddLayer(layer.Name, tmxMap.Layers.Count - i);
                else if (layer.Name == "Layer 2")
                    layerTwo.AddLayer(layer.Name, tmxMap.Layers.Count - i);
                else if (layer.Name == "Layer 3")
                    layerThree.AddLayer(layer.Name, tmxMap.Layers.Count - i);
                else
                    layerFour.AddLayer(layer.Name, tmxMap.Layers.Count - i);

                for (int x = 0; x < tmxMap.Width; x++) {
                    for (int y = 0; y < tmxMap.Height; y++) {

                        // TMX stores tiles row by row, so on a map 30 tiles wide, cell (2, 1) is
                        // index 2 + 1 * 30 = 32.
                        int index = x + y * tmxMap.Width;
                        if (layer.Name == "Layer 1") {
                            // Gid 0 marks an empty cell; subtracting 1 turns Gid 1 into the first
                            // tile of Tiles.png, so Gid 5 draws tile 4.
                            if (layer.Tiles[index].Gid != 0)
                                layerOne.SetTile(x, y, layer.Tiles[index].Gid - 1, layer.Name);

                            // Every drawn tile of "Layer 1" is also made a solid grid cell, so
                            // this layer alone feeds the collision grid.
                            if (layer.Tiles[index].Gid != 0)
                                grid.SetTile(x, y, true);

                        }
                        else if (layer.Name == "Layer 2") {
                            if (layer.Tiles[index].Gid != 0)
                                layerTwo.SetTile(x, y, layer.Tiles[index].Gid - 1, layer.Name);
                        }

                        else if (layer.Name == "Layer 3") {
                            if (layer.Tiles[index].Gid != 0)
                                layerThree.SetTile(x, y, layer.Tiles[index].Gid - 1, layer.Name);
                        }

                        else
                            layerFour.SetTile(x, y, layer.Tiles[index].Gid - 1, layer.Name);
                    }
                }

            }

            // The layers are added from four to one, so layerOne, the one that matches the
            // collision grid, is added last.
            AddGraphic(layerFour);
            AddGraphic(layerThree);
            AddGraphic(layerTwo);
            AddGraphic(layerOne);

            // The player is created only in single-player mode; otherwise this scene does not set
            // Global.player.
            if (Global.NumberOfPlayers == 1) {
                // 1 Playeur
                Global.player = new entities.Player(758, 518);
                Add(Global.player);
            }

            Add(new NoSound(0, 0));

            Add(new Generator(660, 510));
            Add(new Generator(780, 510));

            Add(new Tesla(740, 440));
            Add(new Tesla(680, 440));
            Add(new Tesla(998, 562));

            Add(new Tesla(1254, 482));
            Add(new Tesla(1206, 630));
            Add(new Generator(1170, 594));
            Add(new Generator(1174, 522));

            Add(new Tesla(958, 294));
            Add(new Tesla(1142, 134));
            Add(new Tesla(1226, 150));
            Add(new Tesla(1198, 196));
            Add(new Generator(1182, 134));
            Add(new Generator(1138, 202));

            Add(new Generator(886, 358));

            Add(new Tesla(742, 270));
            Add(new Tesla(770, 102));
            Add(new Tesla(710, 62));
            Add(new Generator(766, 186));
            Add(new Generator(722, 122));

            Add(new Tesla(498, 262));
            Add(new Tesla(358, 70));
            Add(new Tesla(326, 138));
            Add(new Generator(606, 314));
            Add(new Generator(410, 194));

            Add(new Tesla(414, 378));
            Add(new Tesla(210, 298));
            Add(new Tesla(198, 378));
            Add(new Generator(306, 402));
            Add(new Generator(550, 414));

            Add(new Tesla(510, 618));
            Add(new Tesla(226, 690));
            Add(new Tesla(214, 790));
            Add(new Generator(262, 718));
            Add(new Generator(262, 794));
            Add(new Generator(598, 606));

            Add(new Generator(690, 778));
            Add(new Generator(800, 778));
            Add(new Generator(746, 778));
            Add(new Generator(858, 778));
            Add(new Tesla(760, 844));
            Add(new Tesla(702, 844));
            Add(new Tesla(634, 846));
            Add(new Tesla(850, 846));

            Add(new Grid(720, 680));
            Add(new PowerCell(660, 702));
            Add(new BatteryCell(743, 702));

            // One hundred separate Fuel entities are stacked at the same point.
            for (int j = 0; j < 100; j++) {
                Add(new Fuel(870, 680));
            }

            Add(new TeslaSpeedMachine(725, 485));

            // Wall pieces step mostly 100 pixels apart, tracing a path from (570, 870) around the
            // play area to (540, 835).
            Add(new WallLeft(570, 870));
            Add(new WallDown(600, 900));
            Add(new WallDown(700, 900));
            Add(new WallDown(800, 900));
            Add(new WallDown(900, 900));
            Add(new WallRight(930, 870));
            Add(new WallRight(930, 770));
            Add(new WallDown(960, 740));
            Add(new WallDown(1060, 740));
            Add(new WallDown(1160, 740));
            Add(new WallDown(1260, 740));
            Add(new WallRight(1290, 710));
            Add(new WallRight(1290, 610));
            Add(new WallRight(1290, 510));
            Add(new WallRight(1290, 410));
            Add(new WallRight(1290, 310));
            Add(new WallUp(1260, 380));
            Add(new WallUp(1160, 380));
            Add(new WallUp(1060, 380));
            Add(new WallRight(1290, 210));
            Add(new WallRight(1290, 110));
            Add(new WallUp(1260, 80));
            Add(new WallUp(1160, 80));
            Add(new WallUp(1060, 80));
            Add(new WallUp(960, 80));
            Add(new WallRight(930, 70));
            Add(new WallRight(930, 170));
            Add(new WallRight(930, 270));
            Add(new WallUp(900, 40));
            Add(new WallUp(800, 40));
            Add(new WallUp(700, 40));
            Add(new WallUp(600, 40));
            Add(new WallLeft(570, 70));
            Add(new WallLeft(570, 170));
            Add(new WallUp(500, 40));
            Add(new WallUp(400, 40));
            Add(new WallUp(300, 40));
            Add(new WallLeft(270, 70));
            Add(new WallLeft(270, 170));
            Add(new WallUp(240, 200));
            Add(new WallUp(140, 200));
            Add(new WallLeft(110, 230));
            Add(new WallLeft(110, 330));
            Add(new WallLeft(110, 430));
            Add(new WallDown(140, 460));
            Add(new WallDown(240, 460));
            Add(new WallDown(340, 460));
            Add(new WallDown(440, 460));
            Add(new WallLeft(470, 490));
            Add(new WallDown(440, 520));
            Add(new WallDown(340, 520));
            Add(new WallDown(240, 520));
            Add(new WallDown(140, 520));
            Add(new WallLeft(110, 520));
            Add(new WallLeft(110, 620));
            Add(new WallLeft(110, 720));
            Add(new WallLeft(110, 820));
            Add(new WallDown(140, 850));
            Add(new WallDown(240, 845));
            Add(new WallDown(340, 845));
            Add(new WallDown(440, 840));
            Add(new WallDown(540, 835));
        }

        public override void Update() {
            base.Update();
            // Because the timer grows by masterCountRate, it can jump past a threshold; the >=
            // checks still fire each wave once.
            masterTimer += masterCountRate;

            // The else-if chain fires at most one wave per Update. Wave one spawns along the top
            // edge, x -16 to 1480 and y -16 to 0.
            if (masterTimer >= 20 && waveOne) {
                waveOne = false;
                waveTwo = true;
                for (int j = 0; j < numberOfReleasedGirls; j++) { Add(new ScaryGirl(Rand.Float(-16, 1480), Rand.Float(-16, 0))); }
            }
            else if (masterTimer >= 1220 && waveTwo) {
                waveTwo = false;
                waveThree = true;
                // Wave two spawns in a narrow strip at the top-right corner, x 1440 to 1480.
                for (int j = 0; j < numberOfReleasedGirls; j++) { Add(new ScaryGirl(Rand.Float(1440, 1480), Rand.Float(-16, 0))); }

            }
            else if (masterTimer >= 2420 && waveThree) {
                waveThree = false;
                waveFour = true;
                // Wave three spawns along the left edge, x -16 to 0, over heights 0 to 950.
                for (int j = 0; j < numberOfReleasedGirls; j++) { Add(new ScaryGirl(Rand.Float(-16, 0), Rand.Float(0, 950))); }

            }
            else if (masterTimer >= 3620 && waveFour) {
                waveFour = false;
                waveReset = true;
                // Wave four spawns along the bottom edge, y 930 to 950.
                for (int j = 0; j < numberOfReleasedGirls; j++) { Add(new ScaryGirl(Rand.Float(-16, 1480), Rand.Float(930, 950))); }

            }
            else if (masterTimer >= 4820 && waveReset) {
                // Restarts the cycle: the timer goes back to 0 and waveOne is re-armed, so the
                // next wave fires at 20 again. waveReset stays true, but the timer cannot reach
                // 4820 again before wave four has fired.
                waveOne = true;
                masterTimer = 0;
                // Each restart speeds up the timer, adds two enemies per wave and raises the
                // shared enemy speed by 0.4.
                masterCountRate += 1;
                numberOfReleasedGirls += 2;
                Global.scaryGirlSpeed += 0.4f;
            }
        }

        public override void Render() {
            base.Render();
        }

    }
}
