/*
 * Builds and runs one forest level. The constructor loads a Tiled map, copies its tile layers into
 * four Otter tilemaps and a collision grid, spawns the player, fifty silver bells and the HUD
 * labels, and raises the unlocked-level count to at least 10. Each Update then drives an optional
 * two-panel tutorial, advanced by confirm presses through a chain of one-shot flags. It also
 * spawns four space ships once the player passes x 720, and it replaces this scene with the win
 * screen once the player reaches a third of the map width. The first tutorial panel freezes the
 * player, and dismissing the second panel unfreezes them.
 */
using Otter;
using TiledSharp;
using Zilch.entities;
using Zilch.UI;
using Zilch.Utilities;

namespace Zilch.Scenes
{
    class Forest10 : Scene
    {
        /// <summary>
        /// Level size in pixels. It sizes the tilemaps and the collision grid, and it sets the win
        /// line: 4320 / 3 is 1440 in integer division.
        /// </summary>
        public const int _width = 4320;
        public const int _height = 2880;
        /// <summary>
        /// The map file is parsed when the scene object is created, before the constructor body
        /// reads its layers.
        /// </summary>
        public TmxMap tmxMap = new TmxMap("assets/gfx/maps/forest10.tmx");
        /// <summary>
        /// Built in the constructor. Only tiles from the map layer named "Layer 1" are marked
        /// solid.
        /// </summary>
        public GridCollider grid = null;
        /// <summary>
        /// All four tilemaps share one tileset image and use the scene's pixel size with the global
        /// cell size, so map tile coordinates land on the same cells in every layer.
        /// </summary>
        public Tilemap layerOne = new Tilemap("assets/gfx/maps/ForestTiles.png", Forest10._width, Forest10._height, Global.GRID_WIDTH, Global.GRID_HEIGHT);
        public Tilemap layerTwo = new Tilemap("assets/gfx/maps/ForestTiles.png", Forest10._width, Forest10._height, Global.GRID_WIDTH, Global.GRID_HEIGHT);
        public Tilemap layerThree = new Tilemap("assets/gfx/maps/ForestTiles.png", Forest10._width, Forest10._height, Global.GRID_WIDTH, Global.GRID_HEIGHT);
        public Tilemap layerFour = new Tilemap("assets/gfx/maps/ForestTiles.png", Forest10._width, Forest10._height, Global.GRID_WIDTH, Global.GRID_HEIGHT);
        /// <summary>
        /// Shows the first tutorial panel on the first tutorial Update, then stays false.
        /// </summary>
        private bool _isT1 = true;
        /// <summary>
        /// Set by the first confirm press; the next tutorial Update shows the second panel.
        /// </summary>
        private bool _isT2 = false;
        /// <summary>
        /// Arms the first confirm press. It starts true, so a press advances the tutorial even on
        /// the frame the first panel appears.
        /// </summary>
        private bool _one = true;
        /// <summary>
        /// Set when the first panel appears. Presses are checked in order within one Update, so a
        /// single press clears both this flag and _one.
        /// </summary>
        private bool _two = false;
        /// <summary>
        /// Set when the second panel appears; the next press clears all tutorial text and boxes and
        /// unfreezes the player.
        /// </summary>
        private bool _three = false;
        private int _timer = 50;
        private bool _isTutorialDone = false;
        /// <summary>
        /// Keeps the space ship spawn to one time only.
        /// </summary>
        private bool _onlyOne = true;

        public Forest10() : base(0, 0)
        {
            // Covers the same area as the tilemaps, so grid cell (x, y) matches tile (x, y).
            grid = new GridCollider(Forest10._width, Forest10._height, Global.GRID_WIDTH, Global.GRID_HEIGHT, new int[1]);
            Entity gridEntity = new Entity(0, 0, null, grid);

            Add(gridEntity);

            // Layers are indexed in reverse, so the map must have at least four layers or these
            // lookups throw.
            layerOne.DefaultLayerName = tmxMap.Layers[3].Name;
            layerTwo.DefaultLayerName = tmxMap.Layers[2].Name;
            layerThree.DefaultLayerName = tmxMap.Layers[1].Name;
            layerFour.DefaultLayerName = tmxMap.Layers[0].Name;


            /// LAYER MAP STUFF
            for (int i = 0; i < tmxMap.Layers.Count; i++)
            {
                TmxLayer layer = tmxMap.Layers[i];

                // Any layer not named "Layer 1" to "Layer 3" goes to layerFour. The depth is the
                // layer count minus the index: with four layers, index 0 gets 4 and index 3 gets
                // 1.
                if (layer.Name == "Layer 1")
                    layerOne.AddLayer(layer.Name, tmxMap.Layers.Count - i);
                else if (layer.Name == "Layer 2")
                    layerTwo.AddLayer(layer.Name, tmxMap.Layers.Count - i);
                else if (layer.Name == "Layer 3")
                    layerThree.AddLayer(layer.Name, tmxMap.Layers.Count - i);
                else
                    layerFour.AddLayer(layer.Name, tmxMap.Layers.Count - i);


                /// TILE STUFF
                for (int x = 0; x < tmxMap.Width; x++)
                {
                    for (int y = 0; y < tmxMap.Height; y++)
                    {
                        // TMX tiles are stored row by row. For example, on a map 10 tiles wide,
                        // tile (3, 2) sits at index 2 * 10 + 3 = 23.
                        int tileID = y * tmxMap.Width + x;

                        if (layer.Name == "Layer 1")
                        {
                            // A gid of 0 means no tile. Subtracting 1 turns gid 1 into the first
                            // tile of the sheet.
                            if (layer.Tiles[tileID].Gid != 0)
                            {
                                layerOne.SetTile(x, y, layer.Tiles[tileID].Gid - 1, layer.Name);
                            }
                            if (layer.Tiles[tileID].Gid != 0)
                            {
                                // Every filled "Layer 1" cell is solid, so that layer is both
                                // drawn and used for collision.
                                grid.SetTile(x, y, true);
                            }
                        }
                        else if (layer.Name == "Layer 2")
                        {
                            if (layer.Tiles[tileID].Gid != 0)
                            {
                                layerTwo.SetTile(x, y, layer.Tiles[tileID].Gid - 1, layer.Name);
                            }
                        }
                        else if (layer.Name == "Layer 3")
                        {
                            if (layer.Tiles[tileID].Gid != 0)
                            {
                                layerThree.SetTile(x, y, layer.Tiles[tileID].Gid - 1, layer.Name);
                            }
                        }
                        else if (layer.Tiles[tileID].Gid != 0)
                            layerFour.SetTile(x, y, layer.Tiles[tileID].Gid - 1, layer.Name);
                    }
                }
            }

            // Graphics are added from layerFour to layerOne, which sets the order in which they
            // are added to the scene.
            AddGraphic(layerFour);
            AddGraphic(layerThree);
            AddGraphic(layerTwo);
            AddGraphic(layerOne);
            Add(new Player(80f, 480f));

            // Fifty bells are scattered across x 0..1380 and y 30..900, a band near the left part
            // of the map, with new positions on each load.
            for (int i = 0; i < 50; i++)
            {
                Add(new SilverBell(Rand.Int(0, 1380), Rand.Int(30, 900)));
            }
            // Each label is drawn twice: a colored copy, then a white copy one pixel up and to the
            // left.
            Global.WriteWord(200, 10, "Score:", Color.Orange, 2f, -100, this,0,15);
            Global.WriteWord(199, 9, "Score:", Color.White, 2f, -100, this, 0, 15);

            // The digit display places its own slots relative to (80, 5).
            Add(new Score(80, 5));

            Global.WriteWord(10, 10, "Level:", Color.Green, 2f, -100, this, 0, 15);
            Global.WriteWord(9, 9, "Level:", Color.White, 2f, -100, this, 0, 15);

            Global.WriteWord(120, 10, "10", Color.Green, 2f, -100, this, 0, 15);
            Global.WriteWord(119, 9, "10", Color.White, 2f, -100, this, 0, 15);

            Global.WriteWord(450, 10, "Health:", Color.Red, 2f, -100, this, 0, 15);
            Global.WriteWord(449, 9, "Health:", Color.White, 2f, -100, this, 0, 15);

            Add(new Health(300, 5));

            // Max keeps a higher unlock count from an earlier level.
            Global.LevelsUnlocked = System.Math.Max(Global.LevelsUnlocked, 10);

        }
        public override void Update()
        {
            base.Update();
            var controller = Global.PlayerSession.Controller;

            // Outside the tutorial the panels never open. The press checks below still run, but
            // they only set flags that nothing else reads.
            if (Global.IsTutorial)
            {
                if (_isT1)
                {
                    _isT1 = false; _two = true;
                    Tutorial();
                    // The player stays frozen until the second panel is dismissed.
                    Player.IsFrozen = true;
                }
                if (_isT2)
                {
                    _isT2 = false; _three = true;
                    Tutorial2();
                }
            }
            // Start and left mouse click both advance the tutorial. The three checks run in
            // sequence, so one press can satisfy more than one of them in the same frame.
            if ((controller.Button("Start").Pressed || controller.Button("LeftMouseClick").Pressed) && _one == true)
            {
                _one = false;
                _isT2 = true;
                SoundManager.PlayRequestedSound("_pop", 1f);

            }
            if ((controller.Button("Start").Pressed || controller.Button("LeftMouseClick").Pressed) && _two == true)
            {
                _two = false;
                SoundManager.PlayRequestedSound("_pop", 1f);
            }
            if ((controller.Button("Start").Pressed || controller.Button("LeftMouseClick").Pressed) && _three == true)
            {
                _three = false;

                // Removes all text entities, then every border and box, which ends the tutorial
                // display.
                RemoveText();

                var borders = GetEntities<UIBoxBorder>();
                foreach (var border in borders)
                {
                    border.RemoveSelf();
                }

                var boxes = GetEntities<UIBox>();
                foreach (var box in boxes)
                {
                    box.RemoveSelf();
                }
                SoundManager.PlayRequestedSound("_pop", 1f);
                Player.IsFrozen = false;

            }

            // The player position comes from Global, not from the Player entity added here. All
            // four ships start at the same point.
            if(Global.PlayerX >= 720f && _onlyOne == true)
            {
                _onlyOne = false;
                Add(new SpaceShip(720f, 480f));
                Add(new SpaceShip(720f, 480f));
                Add(new SpaceShip(720f, 480f));
                Add(new SpaceShip(720f, 480f));
            }

            // 4320 / 3 = 1440. The check runs every frame the player is past that line, and the
            // scene is removed before the win screen is added.
            if (Global.PlayerX >= Forest10._width / 3)
            {
                Global.GAME.RemoveScene();
                Global.GAME.AddScene(new WinScreen());
            }
        }
        /// <summary>
        /// Positions are relative to the camera, so the panel appears in view wherever the camera
        /// is. The text goes to Global.GAME.Scene, while the border and box go to this scene.
        /// </summary>
        public void Tutorial()
        {
            Add(new UIBoxBorder(100, 100));
            Add(new UIBox(100, 100, 200, 200, 200, 150, Color.Black));
            Global.WriteWordUI(CameraX + 210, CameraY - 80, "We're here!", Color.Orange, 1.5f, -1, Global.GAME.Scene, 0, 9);
            Global.WriteWordUI(CameraX + 210 - 1, CameraY - 80 - 1, "We're here!", Color.White, 1.5f, -1, Global.GAME.Scene, 0, 9);

            Global.WriteWordUI(CameraX + 220, CameraY - 60, "Someone is stopping us.", Color.Orange, 1f, -1, Global.GAME.Scene, 0, 7);
            Global.WriteWordUI(CameraX + 220 - 1, CameraY - 60 - 1, "Someone is stopping us.", Color.White, 1f, -1, Global.GAME.Scene, 0, 7);

            Global.WriteWordUI(CameraX + 210, CameraY - 40, "OUTRAGEOUS!!", Color.Orange, 1.5f, -1, Global.GAME.Scene, 0, 9);
            Global.WriteWordUI(CameraX + 210 - 1, CameraY - 40 - 1, "OUTRAGEOUS!!", Color.White, 1.5f, -1, Global.GAME.Scene, 0, 9);

            Global.WriteWordUI(CameraX + 205, CameraY - 25, "GET TO THE OTHER SIDE", Color.Blue, 1.3f, -1, Global.GAME.Scene, 0, 9);
            Global.WriteWordUI(CameraX + 205 - 1, CameraY - 25 - 1, "GET TO THE OTHER SIDE", Color.White, 1.3f, -1, Global.GAME.Scene, 0, 9);

            Global.WriteWordUI(CameraX + 210, CameraY - 10, "Take that guy down!", Color.Orange, 1f, -1, Global.GAME.Scene, 0, 7);
            Global.WriteWordUI(CameraX + 210 - 1, CameraY - 10 - 1, "Take that guy down!", Color.White, 1f, -1, Global.GAME.Scene, 0, 7);


            Global.WriteWordUI(CameraX + 210, CameraY + 80, "Press Enter to advance. -->", Color.Magenta, 1f, -1, Global.GAME.Scene, 0, 7);

            Global.WriteWordUI(CameraX + 210 - 1, CameraY + 80 - 1, "Press Enter to advance. -->", Color.White, 1f, -1, Global.GAME.Scene, 0, 7);

        }
        /// <summary>
        /// Clears only the first panel's text; the border and box from Tutorial stay behind the new
        /// lines.
        /// </summary>
        public void Tutorial2()
        {
            RemoveText();
 
            Global.WriteWordUI(CameraX + 210, CameraY - 80, "I smell something fishy", Color.Orange, 1f, -1, Global.GAME.Scene, 0, 7);
            Global.WriteWordUI(CameraX + 210 - 1, CameraY - 80 - 1, "I smell something fishy", Color.White, 1f, -1, Global.GAME.Scene, 0, 7);

            Global.WriteWordUI(CameraX + 215, CameraY - 70, "something important.", Color.Orange, 1f, -1, Global.GAME.Scene, 0, 7);
            Global.WriteWordUI(CameraX + 215 - 1, CameraY - 70 - 1, "something important.", Color.White, 1f, -1, Global.GAME.Scene, 0, 7);

            Global.WriteWordUI(CameraX + 210, CameraY - 50, "Hmmmmmmmmmmmmmm?", Color.Orange, 1f, -1, Global.GAME.Scene, 0, 7);
            Global.WriteWordUI(CameraX + 210 - 1, CameraY - 50 - 1, "Hmmmmmmmmmmmmmm?", Color.White, 1f, -1, Global.GAME.Scene, 0, 7);

            Global.WriteWordUI(CameraX + 210, CameraY - 25, "Go!", Color.Blue, 1.0f, -1, Global.GAME.Scene, 0, 7);
            Global.WriteWordUI(CameraX + 210 - 1, CameraY - 25 - 1, "Go!", Color.White, 1.0f, -1, Global.GAME.Scene, 0, 7);

            Global.WriteWordUI(CameraX + 210, CameraY - 05, "The dark green grass path", Color.Green, 1.0f, -1, Global.GAME.Scene, 0, 7);
            Global.WriteWordUI(CameraX + 210 - 1, CameraY - 05 - 1, "The dark green grass path", Color.White, 1.0f, -1, Global.GAME.Scene, 0, 7);

            Global.WriteWordUI(CameraX + 215, CameraY + 5, "ends here.", Color.Green, 1.0f, -1, Global.GAME.Scene, 0, 7);
            Global.WriteWordUI(CameraX + 215 - 1, CameraY + 5 - 1, "ends here.", Color.White, 1.0f, -1, Global.GAME.Scene, 0, 7);

            Global.WriteWordUI(CameraX + 210, CameraY + 25, "Go on without it to win.", Color.Orange, 1.0f, -1, Global.GAME.Scene, 0, 7);
            Global.WriteWordUI(CameraX + 210 - 1, CameraY + 25 - 1, "Go on without it to win", Color.White, 1.0f, -1, Global.GAME.Scene, 0, 7);

            Global.WriteWordUI(CameraX + 215, CameraY + 35, "Yay!", Color.Orange, 1.0f, -1, Global.GAME.Scene, 0, 7);
            Global.WriteWordUI(CameraX + 215 - 1, CameraY + 35 - 1, "Yay!", Color.White, 1.0f, -1, Global.GAME.Scene, 0, 7);

            Global.WriteWordUI(CameraX + 210, CameraY + 80, "Press Enter to advance. -->", Color.Magenta, 1f, -1, Global.GAME.Scene, 0, 7);

            Global.WriteWordUI(CameraX + 210 - 1, CameraY + 80 - 1, "Press Enter to advance. -->", Color.White, 1f, -1, Global.GAME.Scene, 0, 7);
        }
        /// <summary>
        /// Removes every NumbersUI entity in this scene, whatever created it.
        /// </summary>
        public void RemoveText()
        {
            var words = GetEntities<NumbersUI>();
            foreach (var word in words)
            {
                word.RemoveSelf();
            }

        }

        public override void Render()
        {
            base.Render();
        }
    }
}
