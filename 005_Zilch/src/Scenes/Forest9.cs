/*
 * Builds and runs level 9. The constructor loads a four-layer TMX map into four Tilemaps and a
 * collision grid, places the player, scenery, 200 grandmas and the HUD, and raises
 * Global.LevelsUnlocked to at least 9. When Global.IsTutorial is set, Update steps through a
 * click-through tutorial driven by boolean flags. Its last page removes the popup, adds ten wolves
 * and unfreezes the player. Only after that page do two countdown timers spawn waves of Car and
 * CarDown entities. Reaching PlayerX 1440 replaces the scene with TransitionLevel(10).
 */
using Otter;
using System.Collections.Generic;
using TiledSharp;
using Zilch.entities;
using Zilch.UI;
using Zilch.Utilities;

namespace Zilch.Scenes
{
    class Forest9 : Scene
    {
        //Create constants for readability.
        public const int _width = 15 * 16 * 18;
        /// <summary>
        /// _width is 15 * 16 * 18 = 4320 and _height is 10 * 16 * 18 = 2880; both size the four
        /// Tilemaps and the GridCollider.
        /// </summary>
        public const int _height = 10 * 16 * 18;

        //Create our tilemap and grid objects.
        public TmxMap tmxMap = new TmxMap("assets/gfx/maps/forest9.tmx");
        /// <summary>
        /// Stays null until the constructor builds it; the tile loop then marks every non-empty
        /// Layer 1 cell on it.
        /// </summary>
        public GridCollider grid = null;
        /// <summary>
        /// All four Tilemaps share the ForestTiles.png tileset, and each gets cells only from the
        /// TMX layers the constructor routes to it by name.
        /// </summary>
        public Tilemap layerOne = new Tilemap("assets/gfx/maps/ForestTiles.png", _width, _height, Global.GRID_WIDTH, Global.GRID_HEIGHT);
        public Tilemap layerTwo = new Tilemap("assets/gfx/maps/ForestTiles.png", _width, _height, Global.GRID_WIDTH, Global.GRID_HEIGHT);
        public Tilemap layerThree = new Tilemap("assets/gfx/maps/ForestTiles.png", _width, _height, Global.GRID_WIDTH, Global.GRID_HEIGHT);
        public Tilemap layerFour = new Tilemap("assets/gfx/maps/ForestTiles.png", _width, _height, Global.GRID_WIDTH, Global.GRID_HEIGHT);

        //MenuBooleans
        bool _isT1 = true;
        /// <summary>
        /// First press clears _one and _two together; _isT2 then shows the second page on the next
        /// update and arms _three; the press that clears _three sets _isTutorialDone, which gates
        /// both car timers.
        /// </summary>
        bool _two;
        bool _three;
        bool _isTutorialDone;
        bool _isT2;

        //Bool for tutorial text
        bool _one = true;

        //Timers for spawning cars.
        int _timer = Rand.Int(100, 200);
        /// <summary>
        /// _timer starts at a random delay, so the first horizontal wave waits; _timerY starts at
        /// 0, so CarDown spawns on the first update after the tutorial ends.
        /// </summary>
        int _timerY = 0;

        public Forest9() : base()
        {
            //Create the grid and add it to our scene.
            grid = new GridCollider(_width, _height, Global.GRID_WIDTH, Global.GRID_HEIGHT, new int[1]);
            // The GridCollider is wrapped in an Entity at the origin, so its cells line up with
            // world pixels from (0, 0).
            Entity gridEnt = new Entity(0, 0, null, grid);
            Add(gridEnt);

            //set layer to draw
            layerOne.DefaultLayerName = tmxMap.Layers[3].Name;
            // These reads need at least four TMX layers. layerOne takes the last layer's name and
            // layerFour the first's. In the loop below, AddLayer gets depth Count - i: with four
            // layers, TMX layer 0 gets 4 and layer 3 gets 1.
            layerTwo.DefaultLayerName = tmxMap.Layers[2].Name;
            layerThree.DefaultLayerName = tmxMap.Layers[1].Name;
            layerFour.DefaultLayerName = tmxMap.Layers[0].Name;

            //Gotta go through this loop for each layer.
            for (int i = 0; i < tmxMap.Layers.Count; ++i)
            {
                //Create a variable to store the layer, for readability.
                TmxLayer layer = tmxMap.Layers[i];

                //Add the layers to the tilemap, the layer index is set to the total amount of layers, subtracted
                //by the current index of the object because layers are added in reverse order to the grid.
                if (layer.Name == "Layer 1")
                    layerOne.AddLayer(layer.Name, tmxMap.Layers.Count - i); // top 
                else if (layer.Name == "Layer 2")
                    layerTwo.AddLayer(layer.Name, tmxMap.Layers.Count - i);
                else if (layer.Name == "Layer 3")
                    layerThree.AddLayer(layer.Name, tmxMap.Layers.Count - i);
                else
                    layerFour.AddLayer(layer.Name, tmxMap.Layers.Count - i); // Grass

                //Handle the layer data.
                for (int x = 0; x < tmxMap.Width; ++x) //Columns.
                {
                    // TMX cells are stored row-major, so the index is y * Width + x; on a map 90
                    // tiles wide, cell (3, 2) is 2 * 90 + 3 = 183.
                    for (int y = 0; y < tmxMap.Height; ++y) //Rows.
                    {
                        //Get the tile ID to check on, more importantly, get the index for us.
                        int tileId = (y * tmxMap.Width) + x;

                        //If we have a tile set at the coordinates...
                        if (layer.Name == "Layer 1")
                        {
                            // Tiled uses GID 0 for an empty cell and numbers tiles from 1, so
                            // empty cells are skipped and Gid - 1 gives the zero-based tile in the
                            // tileset. Only Layer 1 also writes to the grid; the other layers only
                            // draw.
                            if (layer.Tiles[tileId].Gid != 0)
                                layerOne.SetTile(x, y, layer.Tiles[tileId].Gid - 1, layer.Name);

                            //Set the collision.
                            if (layer.Tiles[tileId].Gid != 0) grid.SetTile(x, y, true);
                        }
                        else if (layer.Name == "Layer 2")
                        {
                            if (layer.Tiles[tileId].Gid != 0)
                                layerTwo.SetTile(x, y, layer.Tiles[tileId].Gid - 1, layer.Name);
                        }
                        else if (layer.Name == "Layer 3")
                        {
                            if (layer.Tiles[tileId].Gid != 0)
                                layerThree.SetTile(x, y, layer.Tiles[tileId].Gid - 1, layer.Name);
                        }
                        else
                        {
                            // Any layer not named "Layer 1" to "Layer 3" lands here; its empty
                            // cells are skipped like the other layers'.
                            if (layer.Tiles[tileId].Gid != 0)
                                layerFour.SetTile(x, y, layer.Tiles[tileId].Gid - 1, layer.Name);
                        }
                    }

                }
            }

            //Add the tilemaps as graphics to our scene.
            AddGraphic(layerFour);
            // Tilemaps are added from layerFour, the catch-all grass layer, up to layerOne, the
            // reverse of the TMX layer order.
            AddGraphic(layerThree);
            AddGraphic(layerTwo);
            AddGraphic(layerOne);

            //Add in our entities.
            Add(new Player(80, 480)); //Add a player

            //Silverbells
            for (int i = 0; i < 1440; i += 30)
            {
                // 48 SilverBells, 30 px apart along y = 480, from x = 0 to 1410.
                Add(new SilverBell(i, 480));
            }
            //Houses
            for (int i = 0; i < 1440; i += 120)
            {
                // One house per 120 px column, 12 in all, each at a random y from 0 up to 360; the
                // second row of houses below uses 570 to 960.
                Add(new House(i, Rand.Int(0, 360)));
            }
            //Lampost
            for (int i = 25; i < 1440; i += 120)
            {
                // Lampposts sit 25 px into each 120 px column at y = 370; the lower row below uses
                // a 50 px offset at y = 540.
                Add(new Lampost(i, 370));
            }
            //houses
            for (int i = 0; i < 1440; i += 120)
            {
                Add(new House(i, Rand.Int(570, 960)));
            }
            //Lampost 
            for (int i = 50; i < 1440; i += 120)
            {
                Add(new Lampost(i, 540));
            }
            //Grandmas
            for (int i = 0; i < 200; ++i) //Add 200 grandmas
            {
                // Grandmas land at random points with x up to 1440 and y up to 960, so some may
                // overlap scenery.
                Add(new Grandma(Rand.Int(0, 1440), Rand.Int(0, 960)));
            }

            // Each HUD label is written twice, once in colour and once in white shifted one pixel
            // up and left, giving an offset double.
            Global.WriteWord(200, 10, "Score:", Color.Orange, 2, -100, this, 0, 15);
            Global.WriteWord(200 - 1, 10 - 1, "Score:", Color.White, 2, -100, this, 0, 15);
            Add(new Score(80, 5));

            //write the word to the screen - displays during all levels
            Global.WriteWord(10, 10, "Level:", Color.Green, 2, -100, this, 0, 15);
            Global.WriteWord(10 - 1, 10 - 1, "Level:", Color.White, 2, -100, this, 0, 15);
            Global.WriteWord(120, 10, "9", Color.Green, 2, -100, this, 0, 15);
            Global.WriteWord(120 - 1, 10 - 1, "9", Color.White, 2, -100, this, 0, 15);
            Global.WriteWord(450, 10, "Health:", Color.Red, 2, -100, this, 0, 15);
            Global.WriteWord(450 - 1, 10 - 1, "Health:", Color.White, 2, -100, this, 0, 15);
            Add(new Health(300, 5));
            // Max never lowers progress: with 12 levels unlocked the value stays 12; with 5 it
            // becomes 9.
            Global.LevelsUnlocked = System.Math.Max(Global.LevelsUnlocked, 9);


        }
        public override void Update()
        {
            base.Update();
            // The controller is read once per update, and every check below uses Pressed, true
            // only on the update a button goes down.
            Otter.Controller cont = Global.PlayerSession.Controller;

            // _three, and through it _isTutorialDone, is set only inside this branch.
            if (Global.IsTutorial)
            {
                if (_isT1)
                {
                    // Clearing _isT1 first makes this run on the first update only; the player
                    // stays frozen until the last page is dismissed.
                    _isT1 = false;
                    _two = true;
                    Tutorial();
                    Player.IsFrozen = true;

                    // A roll of 1, 2 or 3 picks one of the three howl clips; any other roll plays
                    // none.
                    int whichSound = Rand.Int(1, 4);
                    if (whichSound == 1)
                        SoundManager.PlayRequestedSound("_howl", 1);
                    else if (whichSound == 2)
                        SoundManager.PlayRequestedSound("_howl1", 1);
                    else if (whichSound == 3)
                        SoundManager.PlayRequestedSound("_howl2", 1);
                }
                // _isT2 is raised by the first press and consumed here on the following update,
                // showing the second page and arming _three.
                if (_isT2)
                {
                    _isT2 = false;
                    _three = true;
                    Tutorial2();
                }

            }
            //second tutorial popup
            if ((cont.Button("Start").Pressed || cont.Button("LeftMouseClick").Pressed) && (_one))
            {
                _one = false;
                _isT2 = true;
                SoundManager.PlayRequestedSound("_pop", 1);
            }

            // Because _one also starts true, the first press runs the block above and this one in
            // the same update; this block only clears _two and plays a second pop.
            if ((cont.Button("Start").Pressed || cont.Button("LeftMouseClick").Pressed) && (_two))
            {
                _two = false;
                SoundManager.PlayRequestedSound("_pop", 1);
            }

            //third tutorial popup
            if ((cont.Button("Start").Pressed || cont.Button("LeftMouseClick").Pressed) && (_three))
            {
                // Clearing _three makes this final step run once; text, borders and boxes are
                // removed before the wolves spawn.
                _three = false;
                //gets rid of popup
                RemoveText();
                List<UIBoxBorder> borders = GetEntities<UIBoxBorder>();


                //enemies added, timer counts down

                foreach (UIBoxBorder item in borders)
                {
                    item.RemoveSelf();
                }
                List<UIBox> boxes = GetEntities<UIBox>();
                foreach (UIBox item in boxes)
                {
                    item.RemoveSelf();
                }

                for (int i = 0; i < 10; ++i) //Add 10 wolve
                {
                    // Wolves spawn from x = 300 onward, away from the player's start at x = 80.
                    Add(new Wolf(Rand.Int(300, 1440), Rand.Int(0, 960)));
                }

                int whichSound = Rand.Int(1, 4);
                if (whichSound == 1)
                    SoundManager.PlayRequestedSound("_howl", 1);
                else if (whichSound == 2)
                    SoundManager.PlayRequestedSound("_howl1", 1);
                else if (whichSound == 3)
                    SoundManager.PlayRequestedSound("_howl2", 1);

                //playing sounds
                SoundManager.PlayRequestedSound("_growl", 1);
                SoundManager.PlayRequestedSound("_pop", 1);
                // Setting _isTutorialDone here starts both car timers within this same update,
                // since their checks follow.
                Player.IsFrozen = false; // then, unfreeze the player and let it go play the game.
                _isTutorialDone = true;
            }

            //So they don't start unless the user has cleared the tutorial boxes
            if (_timer <= 0 && _isTutorialDone)
            {
                //vroom vroom
                //Reset the timer.
                _timer = Rand.Int(100, 200);

                //set two cars - change the speed the faster they are, simple to adjust
                Add(new Car(1400, 480, false));
                // Two cars start at x = 1400 and ten at x = -30, on lanes between y = 323 and 935.
                Add(new Car(1400, 380, false));
                //set ten Cars - change the speed the faster they are, simple to adjust
                Add(new Car(-30, 935, true));
                Add(new Car(-30, 902, true));
                Add(new Car(-30, 806, true));
                Add(new Car(-30, 763, true));
                Add(new Car(-30, 658, true));
                Add(new Car(-30, 616, true));
                Add(new Car(-30, 515, true));
                Add(new Car(-30, 465, true));
                Add(new Car(-30, 377, true));
                Add(new Car(-30, 323, true));
            }


            // Spawning is checked before this decrement, so a reset to 150 gives the next wave 150
            // updates later: this update takes it to 149, it reaches 0 after 149 more, and the
            // next update spawns.
            if (_timer > 0 && _isTutorialDone) _timer--;




            // _timerY works the same way for the vertical lanes at x = 372 and 628; starting at 0,
            // it spawns the first pair on the first update after the tutorial.
            if (_timerY <= 0 && _isTutorialDone)
            {
                //vroom vroom
                //Reset the timer.
                _timerY = Rand.Int(100, 200);

                //set two cars - change the speed the faster they are, simple to adjust
                Add(new CarDown(372, -30, false));
                Add(new CarDown(628, -30, false));
            }


            if (_timerY > 0 && _isTutorialDone) _timerY--;

            //CHANGE THE LEVEL
            if (Global.PlayerX >= 1440)
            {
                // Checked on every update: once the player's x reaches 1440, this scene is popped
                // and the transition to level 10 is pushed.
                Global.GAME.RemoveScene();
                Global.GAME.AddScene(new TransitionLevel(10));
            }
        }
        /// <summary>
        /// Draws the first popup, a bordered box and text pairs positioned relative to CameraX and
        /// CameraY at call time and added to Global.GAME.Scene.
        /// </summary>
        public void Tutorial()
        {
            Add(new UIBoxBorder(100, 100));
            Add(new UIBox(100, 100, 200, 200, 200, 150, Color.Black));
            Global.WriteWordUI(CameraX + 210, CameraY - 80, "The Grandmas are taking", Color.Orange, 1.5f, -1, Global.GAME.Scene, 0, 9);
            Global.WriteWordUI(CameraX + 210 - 1, CameraY - 80 - 1, "The Grandmas are taking", Color.White, 1.5f, -1, Global.GAME.Scene, 0, 9);
            Global.WriteWordUI(CameraX + 220, CameraY - 60, "to the streets.", Color.Orange, 1f, -1, Global.GAME.Scene, 0, 7);
            Global.WriteWordUI(CameraX + 220 - 1, CameraY - 60 - 1, "to the streets.", Color.White, 1f, -1, Global.GAME.Scene, 0, 7);
            Global.WriteWordUI(CameraX + 210, CameraY - 40, "I know, Right?", Color.Orange, 1.5f, -1, Global.GAME.Scene, 0, 9);
            Global.WriteWordUI(CameraX + 210 - 1, CameraY - 40 - 1, "I know, Right?", Color.White, 1.5f, -1, Global.GAME.Scene, 0, 9);
            Global.WriteWordUI(CameraX + 205, CameraY - 25, "GET TO THE OTHER SIDE", Color.Blue, 1.3f, -1, Global.GAME.Scene, 0, 9);
            Global.WriteWordUI(CameraX + 205 - 1, CameraY - 25 - 1, "GET TO THE OTHER SIDE", Color.White, 1.3f, -1, Global.GAME.Scene, 0, 9);
            Global.WriteWordUI(CameraX + 210, CameraY - 10, "At least they are", Color.Orange, 1f, -1, Global.GAME.Scene, 0, 7);
            Global.WriteWordUI(CameraX + 210 - 1, CameraY - 10 - 1, "At least they are", Color.White, 1f, -1, Global.GAME.Scene, 0, 7);
            Global.WriteWordUI(CameraX + 210, CameraY - 0, "here to help.", Color.Orange, 1f, -1, Global.GAME.Scene, 0, 7);
            Global.WriteWordUI(CameraX + 210 - 1, CameraY - 0 - 1, "here to help.", Color.White, 1f, -1, Global.GAME.Scene, 0, 7);
            Global.WriteWordUI(CameraX + 210, CameraY + 80, "Press Enter to advance. -->", Color.Magenta, 1f, -1, Global.GAME.Scene, 0, 7);
            Global.WriteWordUI(CameraX + 210 - 1, CameraY + 80 - 1, "Press Enter to advance. -->", Color.White, 1f, -1, Global.GAME.Scene, 0, 7);
        }

        /// <summary>
        /// RemoveText first clears every NumbersUI entity, then the new lines go at the same
        /// camera-relative offsets inside the existing box.
        /// </summary>
        public void Tutorial2()
        {
            RemoveText();
            Global.WriteWordUI(CameraX + 210, CameraY - 80, "There's a lot of cars though.", Color.Orange, 1f, -1, Global.GAME.Scene, 0, 7);
            Global.WriteWordUI(CameraX + 210 - 1, CameraY - 80 - 1, "There's a lot of cars though.", Color.White, 1f, -1, Global.GAME.Scene, 0, 7);
            Global.WriteWordUI(CameraX + 210, CameraY - 50, "Where does it all lead?", Color.Orange, 1f, -1, Global.GAME.Scene, 0, 7);
            Global.WriteWordUI(CameraX + 210 - 1, CameraY - 50 - 1, "Where does it all lead?", Color.White, 1f, -1, Global.GAME.Scene, 0, 7);
            Global.WriteWordUI(CameraX + 210, CameraY - 5, "The dark green grass path", Color.Green, 1f, -1, Global.GAME.Scene, 0, 7);
            Global.WriteWordUI(CameraX + 210 - 1, CameraY - 5 - 1, "The dark green grass path", Color.White, 1f, -1, Global.GAME.Scene, 0, 7);
            Global.WriteWordUI(CameraX + 215, CameraY + 5, "should guide you across.", Color.Green, 1f, -1, Global.GAME.Scene, 0, 7);
            Global.WriteWordUI(CameraX + 215 - 1, CameraY + 5 - 1, "should guide you across.", Color.White, 1f, -1, Global.GAME.Scene, 0, 7);
            Global.WriteWordUI(CameraX + 210, CameraY + 25, "Those wolves are still", Color.Orange, 1f, -1, Global.GAME.Scene, 0, 7);
            Global.WriteWordUI(CameraX + 210 - 1, CameraY + 25 - 1, "Those wolves are still", Color.White, 1f, -1, Global.GAME.Scene, 0, 7);
            Global.WriteWordUI(CameraX + 215, CameraY + 35, "after you!", Color.Orange, 1f, -1, Global.GAME.Scene, 0, 7);
            Global.WriteWordUI(CameraX + 215 - 1, CameraY + 35 - 1, "after you!", Color.White, 1f, -1, Global.GAME.Scene, 0, 7);
            Global.WriteWordUI(CameraX + 210, CameraY + 80, "Press Enter to advance. -->", Color.Magenta, 1f, -1, Global.GAME.Scene, 0, 7);
            Global.WriteWordUI(CameraX + 210 - 1, CameraY + 80 - 1, "Press Enter to advance. -->", Color.White, 1f, -1, Global.GAME.Scene, 0, 7);
        }




        /// <summary>
        /// Removes every NumbersUI entity in this scene; both the page change and the final
        /// dismissal rely on it.
        /// </summary>
        public void RemoveText()
        {
            List<NumbersUI> letters = GetEntities<NumbersUI>();
            foreach (NumbersUI item in letters)
            {
                item.RemoveSelf();
            }
        }

        public override void Render()
        {
            base.Render();
        }
    }
}
