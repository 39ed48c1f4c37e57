/*
 * Builds the first forest level from a Tiled map and runs its tutorial. The constructor turns the
 * TMX layers into four tilemaps and a collision grid, then places the player, a row of silver
 * bells and the HUD, and marks level 1 unlocked. Update steps through a flag sequence: a first
 * panel, then a second panel after a press. The next press closes the panels, adds a wolf and
 * unfreezes the player. When the player's x reaches 1440 the scene is replaced by the transition
 * to level 2.
 */
using System.Collections.Generic;
using System.Linq;
using Otter;
using TiledSharp;
using Zilch.entities;
using Zilch.UI;
using Zilch.Utilities;
using System.Security.Cryptography;

namespace Zilch.Scenes
{
    internal class Forest : Scene
    {
        /// <summary>
        /// Pixel size shared by the grid collider and all four tilemaps, which also share the grid
        /// cell size from Global.
        /// </summary>
        public const int _width = 4320;
        public const int _height = 2880;

        public TmxMap tmxMap = new TmxMap("assets/gfx/maps/forest.tmx");
        public GridCollider grid = null;
        /// <summary>
        /// All four tilemaps use the same tileset image and differ only in which TMX layer they
        /// receive.
        /// </summary>
        public Tilemap layerOne = new Tilemap("assets/gfx/maps/ForestTiles.png", _width, _height, Global.GRID_WIDTH, Global.GRID_HEIGHT);
        public Tilemap layerTwo = new Tilemap("assets/gfx/maps/ForestTiles.png", _width, _height, Global.GRID_WIDTH, Global.GRID_HEIGHT);
        public Tilemap layerThree = new Tilemap("assets/gfx/maps/ForestTiles.png", _width, _height, Global.GRID_WIDTH, Global.GRID_HEIGHT);
        public Tilemap layerFour = new Tilemap("assets/gfx/maps/ForestTiles.png", _width, _height, Global.GRID_WIDTH, Global.GRID_HEIGHT);

        /// <summary>
        /// _isT1 and _isT2 ask Update to draw the first or second panel. _one, _two and _three each
        /// arm one Start/click handler.
        /// </summary>
        bool _isT1 = true;
        bool _isT2 = false;
        bool _isTutorialDone = false;
        bool _one = true;
        bool _two = false;
        bool _three = false;
        int _timer = 50;

        public Forest() : base()
        {
            // One collider spans the whole map, and the last argument is its tag. Its entity sits
            // at the origin, so grid cell (x, y) lines up with the tilemap cell of the same index.
            grid = new GridCollider(_width, _height, Global.GRID_WIDTH, Global.GRID_HEIGHT, 0);
            var g = new Entity(0, 0, null, grid);
            Add(g);

            // Indexes Layers[0] to Layers[3], so the map needs at least four layers. The first
            // layer in the file becomes layerFour's default and the fourth becomes layerOne's.
            layerOne.DefaultLayerName = tmxMap.Layers[3].Name;
            layerTwo.DefaultLayerName = tmxMap.Layers[2].Name;
            layerThree.DefaultLayerName = tmxMap.Layers[1].Name;
            layerFour.DefaultLayerName = tmxMap.Layers[0].Name;

            // Routes each TMX layer by name: "Layer 1", "Layer 2" and "Layer 3" go to the matching
            // tilemap, and any other name goes to layerFour. The depth counts down with file
            // order; with four layers, i = 0 gets 4 and i = 3 gets 1.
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
                        // Tiles is a flat row-major array. With a map 10 cells wide, cell (3, 2)
                        // is at index 2 * 10 + 3 = 23.
                        int tileID = y * tmxMap.Width + x;
                        if (tmxLayer.Name == "Layer 1")
                        {
                            // A Gid of 0 is an empty cell and is skipped. Otherwise Gid - 1 is the
                            // tile index, so Gid 1 draws the tileset's first tile.
                            if (tmxLayer.Tiles[tileID].Gid != 0)
                                layerOne.SetTile(x, y, tmxLayer.Tiles[tileID].Gid - 1, tmxLayer.Name);
                            // Only Layer 1 feeds collision, and each of its non-empty cells
                            // becomes solid. The other layers are only drawn.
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

            // The tilemaps are added from layerFour down to layerOne, so the solid Layer 1 is
            // added last.
            AddGraphic(layerFour);
            AddGraphic(layerThree);
            AddGraphic(layerTwo);
            AddGraphic(layerOne);

            // Entities
            Add(new Player(80, 480));
            // Places a bell every 30 pixels along y = 480, from x = 0 to 1410, for 48 bells. The
            // bound matches the 1440 exit line checked in Update.
            for (int i = 0; i < 1440; i += 30)
            {
                this.Add(new SilverBell(i, 480));

            }


            // UI
            Global.WriteWord(200, 10, "Score:", Otter.Color.Orange, 2, -100, this, 0, 15);
            // The white copy sits one pixel up and left of the orange one. Every HUD label below
            // uses this colored-then-white pair.
            Global.WriteWord(199, 9, "Score:", Otter.Color.White, 2, -100, this, 0, 15);
            Add(new Score(80, 5));
            Global.WriteWord(10, 10, "Level:", Otter.Color.Green, 2, -100, this, 0, 15);
            Global.WriteWord(9, 9, "Level:", Otter.Color.White, 2, -100, this, 0, 15);
            Global.WriteWord(120, 10, "1", Otter.Color.Green, 2, -100, this, 0, 15);
            Global.WriteWord(119, 9, "1", Otter.Color.White, 2, -100, this, 0, 15);
            Global.WriteWord(450, 10, "Health:", Otter.Color.Red, 2, -100, this, 0, 15);
            Global.WriteWord(449, 9, "Health:", Otter.Color.White, 2, -100, this, 0, 15);
            Add(new Health(300, 5));

            // Entering this scene raises the unlocked level count to at least 1.
            Global.LevelsUnlocked = System.Math.Max(Global.LevelsUnlocked, 1);
        }
        public override void Update()
        {
            base.Update();
            var c = Global.PlayerSession.Controller;

            // Panels are drawn here, but the presses that advance them are handled further down.
            // So a panel requested by a press appears on the next Update, and the _three handler
            // set here cannot fire on the press that opened the second panel.
            if (Global.IsTutorial)
            {
                if (_isT1)
                {
                    // Clearing _isT1 at once means the first panel is drawn only on the first
                    // tutorial frame. The player stays frozen until the tutorial closes.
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

            // On the first press, _isT2 requests the second panel for the next Update. If the
            // first panel was shown, _two is armed too, so the same press also passes the next
            // check and a second pop plays.
            if ((c.Button("Start").Pressed || c.Button("LeftMouseClick").Pressed ) && _one )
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

            // This handler is armed only after the second panel is drawn, which needs
            // Global.IsTutorial. It clears the panel text, border and box, adds one wolf at (400,
            // 10), plays the growl and unfreezes the player.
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
                Add(new Wolf(400, 10));
                SoundManager.PlayRequestedSound("_growl");
                SoundManager.PlayRequestedSound("_pop");
                Player.IsFrozen = false;
            }

            // Reaching x = 1440 ends the level: the scene is removed and a TransitionLevel for
            // level 2 is added. No flag guards this check.
            if (Global.PlayerX >= 1440)
            {
                Global.GAME.RemoveScene();
                Global.GAME.AddScene(new TransitionLevel(2));
            }

        }
        /// <summary>
        /// Draws a border and a black box at (100, 100), then text placed relative to the camera.
        /// Each line is written in color and again in white one pixel up and left, and all of it
        /// goes to Global.GAME.Scene.
        /// </summary>
        public void Tutorial()
        {
            Add(new UIBoxBorder(100, 100));
            Add(new UIBox(100, 100, 200, 200, 200, 150, Otter.Color.Black));

            Global.WriteWordUI(CameraX + 210, CameraY - 80, "Here's how to play:", Otter.Color.Orange, 1.5f, -1, Global.GAME.Scene, 0, 9);
            Global.WriteWordUI(CameraX + 210 - 1, CameraY - 80 - 1, "Here's how to play:", Otter.Color.White, 1.5f, -1, Global.GAME.Scene, 0, 9);

            Global.WriteWordUI(CameraX + 220, CameraY - 60, "Move with WASD", Otter.Color.Orange, 1f, -1, Global.GAME.Scene, 0, 7);
            Global.WriteWordUI(CameraX + 220 - 1, CameraY - 60 - 1, "Move with WASD", Otter.Color.White, 1f, -1, Global.GAME.Scene, 0, 7);

            Global.WriteWordUI(CameraX + 210, CameraY - 40, "Goal:", Otter.Color.Orange, 1.5f, -1, Global.GAME.Scene, 0, 9);
            Global.WriteWordUI(CameraX + 210 - 1, CameraY - 40 - 1, "Goal:", Otter.Color.White, 1.5f, -1, Global.GAME.Scene, 0, 9);

            Global.WriteWordUI(CameraX + 205, CameraY - 25, "GET TO THE OTHER SIDE", Otter.Color.Blue, 1.3f, -1, Global.GAME.Scene, 0, 9);
            Global.WriteWordUI(CameraX + 205 - 1, CameraY - 25 - 1, "GET TO THE OTHER SIDE", Otter.Color.White, 1.3f, -1, Global.GAME.Scene, 0, 9);

            Global.WriteWordUI(CameraX + 210, CameraY - 10, "Run away from the enemies", Otter.Color.Orange, 1f, -1, Global.GAME.Scene, 0, 7);
            Global.WriteWordUI(CameraX + 210 - 1, CameraY - 10 - 1, "Run away from the enemies", Otter.Color.White, 1f, -1, Global.GAME.Scene, 0, 7);

            Global.WriteWordUI(CameraX + 210, CameraY - 0, "If they touch you, you die.", Otter.Color.Orange, 1f, -1, Global.GAME.Scene, 0, 7);
            Global.WriteWordUI(CameraX + 210 - 1, CameraY - 0 - 1, "If they touch you, you die.", Otter.Color.White, 1f, -1, Global.GAME.Scene, 0, 7);

            Global.WriteWordUI(CameraX + 210, CameraY + 80, "Press Enter to advance. -->", Otter.Color.Magenta, 1f, -1, Global.GAME.Scene, 0, 7);
            Global.WriteWordUI(CameraX + 210 - 1, CameraY + 80 - 1, "Press Enter to advance. -->", Otter.Color.White, 1f, -1, Global.GAME.Scene, 0, 7);
        }
        /// <summary>
        /// Only the text is replaced, so the box and border from Tutorial stay on screen.
        /// </summary>
        public void Tutorial2()
        {
            RemoveText();

            Global.WriteWordUI(CameraX + 210, CameraY - 80, "Protect yourself from one", Otter.Color.Orange, 1f, -1, Global.GAME.Scene, 0, 7);
            Global.WriteWordUI(CameraX + 210 - 1, CameraY - 80 - 1, "Protect yourself from one", Otter.Color.White, 1f, -1, Global.GAME.Scene, 0, 7);

            Global.WriteWordUI(CameraX + 215, CameraY - 70, "hit by picking things up.", Otter.Color.Orange, 1f, -1, Global.GAME.Scene, 0, 7);
            Global.WriteWordUI(CameraX + 215 - 1, CameraY - 70 - 1, "hit by picking things up.", Otter.Color.White, 1f, -1, Global.GAME.Scene, 0, 7);

            Global.WriteWordUI(CameraX + 210, CameraY - 50, "You pick things up", Otter.Color.Orange, 1f, -1, Global.GAME.Scene, 0, 7);
            Global.WriteWordUI(CameraX + 210 - 1, CameraY - 50 - 1, "You pick things up", Otter.Color.White, 1f, -1, Global.GAME.Scene, 0, 7);

            Global.WriteWordUI(CameraX + 215, CameraY - 40, "by moving over them.", Otter.Color.Orange, 1f, -1, Global.GAME.Scene, 0, 7);
            Global.WriteWordUI(CameraX + 215 - 1, CameraY - 40 - 1, "by moving over them.", Otter.Color.White, 1f, -1, Global.GAME.Scene, 0, 7);

            Global.WriteWordUI(CameraX + 210, CameraY - 25, "Great!", Otter.Color.Blue, 1f, -1, Global.GAME.Scene, 0, 7);
            Global.WriteWordUI(CameraX + 210 - 1, CameraY - 25 - 1, "Great!", Otter.Color.White, 1f, -1, Global.GAME.Scene, 0, 7);

            Global.WriteWordUI(CameraX + 210, CameraY - 5, "The dark green grass path", Otter.Color.Green, 1f, -1, Global.GAME.Scene, 0, 7);
            Global.WriteWordUI(CameraX + 210 - 1, CameraY - 5 - 1, "The dark green grass path", Otter.Color.White, 1f, -1, Global.GAME.Scene, 0, 7);

            Global.WriteWordUI(CameraX + 215, CameraY + 5, "should guide you across.", Otter.Color.Green, 1f, -1, Global.GAME.Scene, 0, 7);
            Global.WriteWordUI(CameraX + 215 - 1, CameraY + 5 - 1, "should guide you across.", Otter.Color.White, 1f, -1, Global.GAME.Scene, 0, 7);

            Global.WriteWordUI(CameraX + 210, CameraY + 25, "Stay alive, and beat", Otter.Color.Orange, 1f, -1, Global.GAME.Scene, 0, 7);
            Global.WriteWordUI(CameraX + 210 - 1, CameraY + 25 - 1, "Stay alive, and beat", Otter.Color.White, 1f, -1, Global.GAME.Scene, 0, 7);

            Global.WriteWordUI(CameraX + 215, CameraY + 35, "All Levels!", Otter.Color.Orange, 1f, -1, Global.GAME.Scene, 0, 7);
            Global.WriteWordUI(CameraX + 215 - 1, CameraY + 35 - 1, "All Levels!", Otter.Color.White, 1f, -1, Global.GAME.Scene, 0, 7);

            Global.WriteWordUI(CameraX + 210, CameraY + 80, "Press Enter to advance. -->", Otter.Color.Magenta, 1f, -1, Global.GAME.Scene, 0, 7);
            Global.WriteWordUI(CameraX + 210 - 1, CameraY + 80 - 1, "Press Enter to advance. -->", Otter.Color.White, 1f, -1, Global.GAME.Scene, 0, 7);
        }
        /// <summary>
        /// Removes every NumbersUI entity in the scene. Tutorial2 and the closing handler in Update
        /// rely on it to clear panel text.
        /// </summary>
        public void RemoveText()
        {
            List<NumbersUI> numbers = GetEntities<NumbersUI>();
            foreach(NumbersUI number in numbers)
            {
                number.RemoveSelf();
            }
        }

        public override void Render()
        {
            base.Render();
        }
    }
}
