/*
 * Builds the second forest level with the same map loading, HUD and tutorial flags as the first.
 * It differs in a few ways: it loads forest2.tmx, scatters bells over a randomly spaced grid,
 * writes different panel text, and marks level 2 unlocked. Closing the tutorial releases ten
 * wolves at random spots. Reaching x = 1440 swaps the scene for the transition to level 3.
 */
using System.Collections.Generic;
using Otter;
using TiledSharp;
using Zilch.entities;
using Zilch.UI;
using Zilch.Utilities;
using System.Security.Cryptography;

namespace Zilch.Scenes
{
    internal class Forest2 : Scene
    {
        public const int _width = 4320;
        public const int _height = 2880;

        /// <summary>
        /// Each Forest2 loads and parses this file again in its field initializer.
        /// </summary>
        public TmxMap tmxMap = new TmxMap("assets/gfx/maps/forest2.tmx");
        public GridCollider grid = null;
        public Tilemap layerOne = new Tilemap("assets/gfx/maps/ForestTiles.png", _width, _height, Global.GRID_WIDTH, Global.GRID_HEIGHT);
        public Tilemap layerTwo = new Tilemap("assets/gfx/maps/ForestTiles.png", _width, _height, Global.GRID_WIDTH, Global.GRID_HEIGHT);
        public Tilemap layerThree = new Tilemap("assets/gfx/maps/ForestTiles.png", _width, _height, Global.GRID_WIDTH, Global.GRID_HEIGHT);
        public Tilemap layerFour = new Tilemap("assets/gfx/maps/ForestTiles.png", _width, _height, Global.GRID_WIDTH, Global.GRID_HEIGHT);

        bool _isT1 = true;
        bool _isT2 = false;
        bool _one = true;
        bool _two = false;
        bool _three = false;

        public Forest2() : base()
        {
            // Sized by the same constants as the tilemaps, so collider cells and tile cells share
            // indices.
            grid = new GridCollider(_width, _height, Global.GRID_WIDTH, Global.GRID_HEIGHT, 0);
            var g = new Entity(0, 0, null, grid);
            Add(g);

            // Needs at least four layers in forest2.tmx, and reverses file order onto
            // layerOne..layerFour.
            layerOne.DefaultLayerName = tmxMap.Layers[3].Name;
            layerTwo.DefaultLayerName = tmxMap.Layers[2].Name;
            layerThree.DefaultLayerName = tmxMap.Layers[1].Name;
            layerFour.DefaultLayerName = tmxMap.Layers[0].Name;

            // A layer named anything other than "Layer 1" to "Layer 3" falls into layerFour.
            // AddLayer depth is Count - i, so the first file layer gets the highest number.
            for (int i = 0; i < tmxMap.Layers.Count; i++)
            {
                TmxLayer tmxLayer = tmxMap.Layers[i];
                if (tmxLayer.Name == "Layer 1")
                    layerOne.AddLayer(tmxLayer.Name, tmxMap.Layers.Count - i);
                else if (tmxLayer.Name == "Layer 2")
                    layerTwo.AddLayer(tmxLayer.Name, tmxMap.Layers.Count - i);
                else if (tmxLayer.Name == "Layer 3")
                    layerThree.AddLayer(tmxLayer.Name, tmxMap.Layers.Count - i);
                else
                    layerFour.AddLayer(tmxLayer.Name, tmxMap.Layers.Count - i);


                for (int x = 0; x < tmxMap.Width; x++)
                {
                    for (int y = 0; y < tmxMap.Height; y++)
                    {
                        // Row-major index: with a map 20 cells wide, cell (5, 1) maps to 1 * 20 +
                        // 5 = 25.
                        int tileID = y * tmxMap.Width + x;
                        if (tmxLayer.Name == "Layer 1")
                        {
                            // A Gid of 0 leaves the cell empty, and a nonzero Gid draws tile Gid -
                            // 1.
                            if (tmxLayer.Tiles[tileID].Gid != 0)
                                layerOne.SetTile(x, y, tmxLayer.Tiles[tileID].Gid - 1, tmxLayer.Name);
                            // Collision comes only from Layer 1, where each non-empty cell turns
                            // solid.
                            if (tmxLayer.Tiles[tileID].Gid != 0)
                                grid.SetTile(x, y, true);
                        }
                        else if (tmxLayer.Name == "Layer 2")
                        {
                            if (tmxLayer.Tiles[tileID].Gid != 0)
                                layerTwo.SetTile(x, y, tmxLayer.Tiles[tileID].Gid - 1, tmxLayer.Name);
                        }
                        else if (tmxLayer.Name == "Layer 3")
                        {
                            if (tmxLayer.Tiles[tileID].Gid != 0)
                                layerThree.SetTile(x, y, tmxLayer.Tiles[tileID].Gid - 1, tmxLayer.Name);
                        }
                        else if (tmxLayer.Tiles[tileID].Gid != 0)
                            layerFour.SetTile(x, y, tmxLayer.Tiles[tileID].Gid - 1, tmxLayer.Name);
                    }
                }
            }

            AddGraphic(layerFour);
            AddGraphic(layerThree);
            AddGraphic(layerTwo);
            AddGraphic(layerOne);

            // Entities
            Add(new Player(80, 480));
            // Both steps are redrawn on every pass, between 100 and 200 pixels. That gives 8 to 15
            // columns below x = 1440 and 5 to 10 rows below y = 960, so the bell count and layout
            // change with each run.
            for (int i = 0; i < 1440; i += Otter.Rand.Int(100, 200))
            {
                for (int j = 0; j < 960; j += Otter.Rand.Int(100, 200))
                {
                    this.Add(new SilverBell(i, j));
                }
            }


            // UI
            Global.WriteWord(200, 10, "Score:", Otter.Color.Orange, 2, -100, this, 0, 15);
            Global.WriteWord(199, 9, "Score:", Otter.Color.White, 2, -100, this, 0, 15);
            Add(new Score(80, 5));
            Global.WriteWord(10, 10, "Level:", Otter.Color.Green, 2, -100, this, 0, 15);
            Global.WriteWord(9, 9, "Level:", Otter.Color.White, 2, -100, this, 0, 15);
            // The HUD level number is written as a fixed "2".
            Global.WriteWord(120, 10, "2", Otter.Color.Green, 2, -100, this, 0, 15);
            Global.WriteWord(119, 9, "2", Otter.Color.White, 2, -100, this, 0, 15);
            Global.WriteWord(450, 10, "Health:", Otter.Color.Red, 2, -100, this, 0, 15);
            Global.WriteWord(449, 9, "Health:", Otter.Color.White, 2, -100, this, 0, 15);
            Add(new Health(300, 5));


            // Entering this scene unlocks level 2, keeping any later level already unlocked.
            Global.LevelsUnlocked = System.Math.Max(Global.LevelsUnlocked, 2);
        }
        public override void Update()
        {
            base.Update();
            var c = Global.PlayerSession.Controller;

            // Same sequence as the first level. The panel drawn here answers a press from the
            // previous Update, because the input checks come after this block.
            if (Global.IsTutorial)
            {
                if (_isT1)
                {
                    _isT1 = false;
                    _two = true;
                    Tutorial();
                    Player.IsFrozen = true;
                }
                if (_isT2)
                {
                    _isT2 = false;
                    _three = true;
                    Tutorial2();
                }
            }

            // The first press requests the second panel. If the first panel is up, _two is armed
            // as well, so the same press also clears it below.
            if ((c.Button("Start").Pressed || c.Button("LeftMouseClick").Pressed) && _one)
            {
                _one = false;
                _isT2 = true;
                SoundManager.PlayRequestedSound("_pop");
            }

            if ((c.Button("Start").Pressed || c.Button("LeftMouseClick").Pressed) && _two)
            {
                _two = false;
                SoundManager.PlayRequestedSound("_pop");
            }

            // Clears the panels and releases the wolves. Nothing else adds wolves, so none appear
            // unless the tutorial ran.
            if ((c.Button("Start").Pressed || c.Button("LeftMouseClick").Pressed) && _three)
            {
                _three = false;
                RemoveText();

                List<UIBoxBorder> borders = GetEntities<UIBoxBorder>();
                foreach (UIBoxBorder border in borders)
                {
                    border.RemoveSelf();
                }
                List<UIBox> boxes = GetEntities<UIBox>();
                foreach (UIBox box in boxes)
                {
                    box.RemoveSelf();
                }
                // Ten wolves, with x from 200 and y anywhere from 0 to 960, so none start left of
                // x = 200, which keeps them away from the player's spawn at x = 80.
                for (int i = 0; i < 10; i++)
                {
                    Add(new Wolf(Rand.Int(200, 1440), Rand.Int(0, 960)));
                }

                SoundManager.PlayRequestedSound("_pop");
                SoundManager.PlayRequestedSound("_growl");
                Player.IsFrozen = false;
            }

            // The exit line matches the bell area's 1440-pixel x bound. Crossing it removes this
            // scene and queues the transition to level 3.
            if (Global.PlayerX >= 1440)
            {
                Global.GAME.RemoveScene();
                Global.GAME.AddScene(new TransitionLevel(3));
            }
        }
        /// <summary>
        /// Same panel layout as the first level's Tutorial, with border and box at (100, 100). Two
        /// rows hold only spaces, so they keep their slots but show no words.
        /// </summary>
        public void Tutorial()
        {
            Add(new UIBoxBorder(100, 100));
            Add(new UIBox(100, 100, 200, 200, 200, 150, Otter.Color.Black));

            Global.WriteWordUI(CameraX + 210, CameraY - 80, "OH BOTHERRRRR:", Otter.Color.Orange, 1.5f, -1, Global.GAME.Scene, 0, 9);
            Global.WriteWordUI(CameraX + 210 - 1, CameraY - 80 - 1, "OH BOTHERRRRR:", Otter.Color.White, 1.5f, -1, Global.GAME.Scene, 0, 9);

            Global.WriteWordUI(CameraX + 220, CameraY - 60, "There's more of them!", Otter.Color.Orange, 1f, -1, Global.GAME.Scene, 0, 7);
            Global.WriteWordUI(CameraX + 220 - 1, CameraY - 60 - 1, "There's more of them!", Otter.Color.White, 1f, -1, Global.GAME.Scene, 0, 7);

            Global.WriteWordUI(CameraX + 210, CameraY - 40, "  ", Otter.Color.Orange, 1.5f, -1, Global.GAME.Scene, 0, 9);
            Global.WriteWordUI(CameraX + 210 - 1, CameraY - 40 - 1, "  ", Otter.Color.White, 1.5f, -1, Global.GAME.Scene, 0, 9);

            Global.WriteWordUI(CameraX + 205, CameraY - 25, "GET OUTTA HERE", Otter.Color.Blue, 1.3f, -1, Global.GAME.Scene, 0, 9);
            Global.WriteWordUI(CameraX + 205 - 1, CameraY - 25 - 1, "GET OUTTA HERE", Otter.Color.White, 1.3f, -1, Global.GAME.Scene, 0, 9);

            Global.WriteWordUI(CameraX + 210, CameraY - 10, "   ", Otter.Color.Orange, 1f, -1, Global.GAME.Scene, 0, 7);
            Global.WriteWordUI(CameraX + 210 - 1, CameraY - 10 - 1, "   ", Otter.Color.White, 1f, -1, Global.GAME.Scene, 0, 7);

            Global.WriteWordUI(CameraX + 210, CameraY - 0, "Don't ... Die.", Otter.Color.Orange, 1f, -1, Global.GAME.Scene, 0, 7);
            Global.WriteWordUI(CameraX + 210 - 1, CameraY - 0 - 1, "Don't ... Die.", Otter.Color.White, 1f, -1, Global.GAME.Scene, 0, 7);

            Global.WriteWordUI(CameraX + 210, CameraY + 80, "Press Enter to advance. -->", Otter.Color.Magenta, 1f, -1, Global.GAME.Scene, 0, 7);
            Global.WriteWordUI(CameraX + 210 - 1, CameraY + 80 - 1, "Press Enter to advance. -->", Otter.Color.White, 1f, -1, Global.GAME.Scene, 0, 7);
        }

        /// <summary>
        /// Clears the first panel's text and writes a shorter second panel. The box and border stay
        /// until the closing press.
        /// </summary>
        public void Tutorial2()
        {
            RemoveText();

            Global.WriteWordUI(CameraX + 210, CameraY - 80, "Seriously, you're still", Otter.Color.Orange, 1f, -1, Global.GAME.Scene, 0, 7);
            Global.WriteWordUI(CameraX + 210 - 1, CameraY - 80 - 1, "Seriously, you're still", Otter.Color.White, 1f, -1, Global.GAME.Scene, 0, 7);

            Global.WriteWordUI(CameraX + 215, CameraY - 70, "reading this?", Otter.Color.Orange, 1f, -1, Global.GAME.Scene, 0, 7);
            Global.WriteWordUI(CameraX + 215 - 1, CameraY - 70 - 1, "reading this?", Otter.Color.White, 1f, -1, Global.GAME.Scene, 0, 7);

            Global.WriteWordUI(CameraX + 210, CameraY + 80, "Press Enter to advance. -->", Otter.Color.Magenta, 1f, -1, Global.GAME.Scene, 0, 7);
            Global.WriteWordUI(CameraX + 210 - 1, CameraY + 80 - 1, "Press Enter to advance. -->", Otter.Color.White, 1f, -1, Global.GAME.Scene, 0, 7);
        }
        /// <summary>
        /// Removes all NumbersUI entities in the scene. This is how both the panel swap and the
        /// tutorial close clear their text.
        /// </summary>
        public void RemoveText()
        {
            List<NumbersUI> numbers = GetEntities<NumbersUI>();
            foreach (NumbersUI number in numbers)
            {
                number.RemoveSelf();
            }
        }

        public void SpawnBoss()
        {

        }
        public override void Render()
        {
            base.Render();
        }
    }
}
