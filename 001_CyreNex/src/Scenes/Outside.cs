/*
 * Builds the outdoor scene. It reads a Tiled map into four tilemaps and a SOLID grid collider. It
 * then places the player and an optional Oldman, fixed props and one BlueCat. Up to twelve
 * CatShipSpawners are added according to Global.NumberOfShips, followed by the HUD labels and
 * counters. Each frame, Update calls RunClicks and swaps this scene for WinScreen once the ship
 * count falls to zero, which CatShipSpawner drives by decrementing it on each ship's death.
 */
using CyreNex.entities;
using CyreNex.UI;
using CyreNex.Utilities;
using Otter;
using TiledSharp;
using static CyreNex.Global;

namespace CyreNex.Scenes
{
    class Outside : Scene
    {
        /// <summary>
        /// Map size in pixels, shared by the grid collider and all four tilemaps so their cells
        /// line up.
        /// </summary>
        public const int _width = 1440;
        public const int _height = 1440;
        /// <summary>
        /// Loaded during field initialization, before the constructor body reads its layers.
        /// </summary>
        public TmxMap tmxMap = new TmxMap("assets/gfx/maps/outside.tmx");
        /// <summary>
        /// Created in the constructor; every non-empty tile of "Layer 1" is marked solid in it.
        /// </summary>
        public GridCollider grid = null;

        public Tilemap layerOne = new Tilemap("assets/gfx/maps/tiles.png", _width, _height, Global.GRID_WIDTH, Global.GRID_HEIGHT);
        public Tilemap layerTwo = new Tilemap("assets/gfx/maps/tiles.png", _width, _height, Global.GRID_WIDTH, Global.GRID_HEIGHT);
        public Tilemap layerThree = new Tilemap("assets/gfx/maps/tiles.png", _width, _height, Global.GRID_WIDTH, Global.GRID_HEIGHT);
        public Tilemap layerFour = new Tilemap("assets/gfx/maps/tiles.png", _width, _height, Global.GRID_WIDTH, Global.GRID_HEIGHT);
        int catSpawnTimer = 100;
        public Outside() : base(0, 0)
        {
            // Tagged SOLID, so checks for Global.Type.SOLID, such as
            // BlueCat.AmICollidingWithWalls, hit the cells set true below.
            grid = new GridCollider(_width, _height, Global.GRID_WIDTH, Global.GRID_HEIGHT,(int)Global.Type.SOLID);
            // A graphic-less entity whose only job is to carry the grid collider into the scene.
            Entity map = new Entity(0, 0, null, grid);
            Add(map);

            // Layer names are taken by reversed index (Tiled layer 3 to layerOne, 0 to layerFour),
            // so the map must have at least four layers.
            layerOne.DefaultLayerName = tmxMap.Layers[3].Name;
            layerTwo.DefaultLayerName = tmxMap.Layers[2].Name;
            layerThree.DefaultLayerName = tmxMap.Layers[1].Name;
            layerFour.DefaultLayerName = tmxMap.Layers[0].Name;

            for (int layer = 0; layer < tmxMap.Layers.Count; layer++)
            {
            
                TmxLayer l = tmxMap.Layers[layer];
                // Depth is Layers.Count minus the index: with four layers, index 0 gets 4 and
                // index 3 gets 1.
                if (l.Name == "Layer 1") 
                    layerOne.AddLayer(l.Name, tmxMap.Layers.Count - layer);

                else if (l.Name == "Layer 2")
                    layerTwo.AddLayer(l.Name, tmxMap.Layers.Count - layer);
                else if (l.Name == "Layer 3")
                    layerThree.AddLayer(l.Name, tmxMap.Layers.Count - layer);
                else if (l.Name == "Layer 4")
                    layerFour.AddLayer(l.Name, tmxMap.Layers.Count - layer);

                for (int x = 0; x < tmxMap.Width; x++)
                {
                    for (int y = 0; y < tmxMap.Height; y++)
                    {
                        // Tiled stores tiles row by row, so on a 10-tile-wide map cell (2,1) is at
                        // index 12.
                        int layerTile = y * tmxMap.Width + x;
                        // Names other than Layer 1 to 3 all fall through to the last branch and
                        // draw into layerFour.
                        if (l.Name == "Layer 1")
                        {
                            // Gid 0 is an empty cell; Gid - 1 turns the remaining ids into
                            // zero-based tile indices.
                            if (l.Tiles[layerTile].Gid != 0)
                                layerOne.SetTile(x, y, l.Tiles[layerTile].Gid - 1, l.Name);
                            // Only Layer 1 feeds the collider, so it doubles as the collision
                            // layer.
                            if (l.Tiles[layerTile].Gid != 0)
                                grid.SetTile(x, y,true);
                        }
                        else if (l.Name == "Layer 2")
                        {
                            if (l.Tiles[layerTile].Gid != 0)
                                layerTwo.SetTile(x, y, l.Tiles[layerTile].Gid - 1, l.Name);
                        }
                        else if (l.Name == "Layer 3")
                        {
                            if (l.Tiles[layerTile].Gid != 0)
                                layerThree.SetTile(x, y, l.Tiles[layerTile].Gid - 1, l.Name);
                        }
                        else

                            if (l.Tiles[layerTile].Gid != 0)
                                layerFour.SetTile(x, y, l.Tiles[layerTile].Gid - 1, l.Name);
                    }
                }
            }

            AddGraphic(layerFour);
            AddGraphic(layerThree);
            AddGraphic(layerTwo);
            AddGraphic(layerOne);

            // Stored in Global so the current player is reachable outside this scene; each
            // construction of the scene replaces it.
            Global.player = new Player(609, 375);
            Add(Global.player);

            if (Global.isOldManActive)
            {
                Global.player2 = new  Oldman(629,375,false);
                Add(Global.player2);
            }


            Add(new Door(583,299));
            Add(new ClickerWall(300,0));
            Add(new ClickyTree(300,0));
            Add(new FarmHouse(450,150));

            if (Global.doesPlayerHaveWagon)
                Add(new RedWagon(300,300));

            Add(new BlueCat(700,400));


          

            // Each threshold adds one fixed position: a count of 5 places the first five spawners,
            // and any count above 12 still places twelve.
            if (Global.NumberOfShips >= 1)
                Add(new CatShipSpawner(90,69));
           
            if (Global.NumberOfShips >= 2)
                Add(new CatShipSpawner(303,96));
            
            if (Global.NumberOfShips >= 3)
                Add(new CatShipSpawner(1155,93));

            if (Global.NumberOfShips >= 4)
                Add(new CatShipSpawner(1110,858));

            if (Global.NumberOfShips >= 5)
               Add(new CatShipSpawner(808,867));

            if (Global.NumberOfShips >= 6)
                Add(new CatShipSpawner(400,867));

            if (Global.NumberOfShips >= 7)
                Add(new CatShipSpawner(103,867));

            if (Global.NumberOfShips >= 8)
               Add(new CatShipSpawner(1099,570));

            if (Global.NumberOfShips >= 9)
                Add(new CatShipSpawner(772,867));

            if (Global.NumberOfShips >= 10)
               Add(new CatShipSpawner(304,321));

            if (Global.NumberOfShips >= 11)
               Add(new CatShipSpawner(82,402));

            if (Global.NumberOfShips >= 12)
               Add(new CatShipSpawner(283,318));


            // The flag lives in Global, so the line plays only on the first build of this scene.
            if (!Global.isGirlSaidGadZooks)
            {
                Global.isGirlSaidGadZooks = true;
                SoundManager.PlayRequestedSound("_girlGadZooks");
            }

            
            // top 
            WriteWord(330, 4, "Score: ", Color.White,1,-10); 
            // Labels are drawn by WriteWord, while the live values come from separate counter
            // entities placed beside them.
            Add(new Score(350,4));
              WriteWord(550, 4, "Clicks: ", Color.White,1,-10); 
            Add(new Clicks(550,4));

            // right 
            Add(new SapIndicator(570,180));
              WriteWord(540, 190, "Sap Generatored: ", Color.White,1,-10); 
            Add(new SappCollected(570,190));

            WriteWord(540, 220, "SapBombs: ", Color.White,1,-10); 
            Add(new NumberOfSappBombs(540,220));
            Add(new SapBombs(670,220));
            
            // left
            WriteWord(150, 4, "Health: ", Color.White,1,-10); 
            Add(new Health(130,4));

            Add(new NoSound(700,2));
            
        }

        /// <summary>
        /// The base update runs first, then click handling, then the win check.
        /// </summary>
        public override void Update()
        {
            base.Update();
            RunClicks();

            // If NumberOfShips is already zero or below when the scene starts, the win screen
            // appears on the first update.
            if (Global.NumberOfShips <= 0)
            {
                GAME.RemoveScene();
                GAME.AddScene(new WinScreen());
            }
        }


        /// <summary>
        /// Adds one Numbers entity per character, 8 px apart: "Score: " has 7 characters, so they
        /// sit at x, x+8 … x+48.
        /// </summary>
        public void WriteWord(float x, float y,string word,Color color,float scale,int layer)
        {
            int offset = 0;
            for (int i = 0; i < word.Length; i++)
            {
                Add(new Numbers(x + offset, y, word[i].ToString(),color,scale,layer));
                offset += 8;
            }
        }

        public override void Render()
        {
            base.Render();
            
        }

    }
}
