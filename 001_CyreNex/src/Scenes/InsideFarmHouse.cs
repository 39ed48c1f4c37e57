/*
 * Builds the farmhouse interior from a Tiled map. Layers named "Layer 1" to "Layer 4" are copied
 * into four Tilemap graphics on one tile sheet, and each non-empty Layer 1 cell is marked solid in
 * a GridCollider held by an empty entity. previousScene chooses the spawn: arriving from "Outside"
 * puts the player at (800, 500), and any other value puts them at (515, 214) and plays a voice
 * line. The scene also stores an Oldman in Global.player2, then adds a door, a red wagon, stairs,
 * the clicker entities and HUD labels. Each Update runs the base scene before Global.RunClicks.
 */
using CyreNex.entities;
using CyreNex.Utilities;
using Otter;
using TiledSharp;

namespace CyreNex.Scenes
{
    class InsideFarmHouse : Scene
    {
        public TmxMap tmxMap = new TmxMap("assets/gfx/maps/insideFarmHouse.tmx");
        public const int _width = 1440;
        public const int _height = 1440;
        /// <summary>
        /// Stays null until the constructor builds it over the 1440 by 1440 area in
        /// Global.GRID_WIDTH by Global.GRID_HEIGHT cells; only Layer 1 tiles set its cells.
        /// </summary>
        public GridCollider grid = null;

        public Tilemap layerOne = new Tilemap("assets/gfx/maps/tiles.png", _width, _height, Global.GRID_WIDTH, Global.GRID_HEIGHT);
        public Tilemap layerTwo = new Tilemap("assets/gfx/maps/tiles.png", _width, _height, Global.GRID_WIDTH, Global.GRID_HEIGHT);
        public Tilemap layerThree = new Tilemap("assets/gfx/maps/tiles.png", _width, _height, Global.GRID_WIDTH, Global.GRID_HEIGHT);
        public Tilemap layerFour = new Tilemap("assets/gfx/maps/tiles.png", _width, _height, Global.GRID_WIDTH, Global.GRID_HEIGHT);


        public InsideFarmHouse(string previousScene) : base(0, 0)
        {

            #region Tile Map
            grid = new GridCollider(_width, _height, Global.GRID_WIDTH, Global.GRID_HEIGHT, new int[] { (int)Global.Type.SOLID });


            Entity map = new Entity(0, 0, null, grid, "");
            Add(map);
            // Reads map layers 3 down to 0 by position, which throws unless the map holds at least
            // four layers.
            layerOne.DefaultLayerName = tmxMap.Layers[3].Name;
            layerTwo.DefaultLayerName = tmxMap.Layers[2].Name;
            layerThree.DefaultLayerName = tmxMap.Layers[1].Name;
            layerFour.DefaultLayerName = tmxMap.Layers[0].Name;

            // Each layer's depth is Count - j, counting down from the first layer in the file, so
            // with five layers the depths run 5, 4, 3, 2, 1.
            for (int j = 0; j < tmxMap.Layers.Count; j++)
            {
                TmxLayer layer = tmxMap.Layers[j];
                if (layer.Name == "Layer 1")
                    layerOne.AddLayer(layer.Name,  tmxMap.Layers.Count - j);
                else if (layer.Name == "Layer 2")
                    layerTwo.AddLayer(layer.Name, tmxMap.Layers.Count - j);
                else if (layer.Name == "Layer 3")
                    layerThree.AddLayer(layer.Name, tmxMap.Layers.Count - j);
                else if (layer.Name == "Layer 4")
                    layerFour.AddLayer(layer.Name, tmxMap.Layers.Count - j);
                // Visits every cell of the current layer, with columns as the outer loop and rows
                // as the inner one.
                for (int x = 0; x < tmxMap.Width; x++)
                    for (int y = 0; y < tmxMap.Height; y++)
                    {
                        // Row-major index into the layer's tiles for column x, row y.
                        int layerTile = y * tmxMap.Width + x;
                        // Names other than Layer 1, 2 and 3 fall to the last else, so Layer 4 and
                        // any unlisted name draw into layerFour.
                        if (layer.Name == "Layer 1")
                        {
                            // Tiled writes 0 for an empty cell, hence the check. Gid - 1 turns the
                            // rest into zero-based tile indices, so Gid 1 becomes tile 0.
                            if (layer.Tiles[layerTile].Gid != 0) layerOne.SetTile(x,y, layer.Tiles[layerTile].Gid - 1, layer.Name);
                            // Collision comes from Layer 1 alone; the other layers never touch the
                            // grid.
                            if (layer.Tiles[layerTile].Gid != 0) grid.SetTile(x, y, true);
                        }
                        else if (layer.Name == "Layer 2")
                        {
                            if (layer.Tiles[layerTile].Gid != 0) layerTwo.SetTile(x, y, layer.Tiles[layerTile].Gid - 1, layer.Name);
                        }
                        else if(layer.Name == "Layer 3")
                        {
                            if (layer.Tiles[layerTile].Gid != 0) layerThree.SetTile(x, y, layer.Tiles[layerTile].Gid - 1, layer.Name);
                        }

                        else      
                            if (layer.Tiles[layerTile].Gid != 0) layerFour.SetTile(x, y, layer.Tiles[layerTile].Gid - 1, layer.Name);
                    }
            }
            // layerFour is attached first and layerOne last.
            this.AddGraphic(layerFour);
            this.AddGraphic(layerThree);
            this.AddGraphic(layerTwo);
            this.AddGraphic(layerOne);
            #endregion
            #region Player Spawn Locations

            // Converts the previous scenes info to check where to spawn player at.
            // This makes whenever the player moves through doors/stairs it wont spawn on top of door again causing infinite loop.

            int playerStartX = 0;
            int playerStartY = 0;
            // The comparison is exact and case-sensitive, so null or any other string falls to the
            // else branch.
            if (previousScene == "Outside") 
            {
                playerStartX = 800;
                playerStartY = 500;
            }
      
            else
            {
                playerStartX = 515;
                playerStartY = 214;
                // The voice line plays only on this fallback path, never when entering from
                // Outside.
                SoundManager.PlayRequestedSound("_oldManPleaseTakeMyWagon", 1.0f);


            }

            #endregion
            // Overwrites the shared Global.player, so the previous scene's Player is no longer
            // reachable through it.
            Global.player = new Player(playerStartX, playerStartY);
            Add(Global.player);

            #region Setting up for Old man and Red Wagon

            // Like Global.player, Global.player2 is replaced each time this scene is built, now
            // holding an Oldman at (700, 300).
            Global.player2 = new Oldman(700, 300, false);

            Add(Global.player2);
          
            Add(new InsideDoor(768, 544));
            Add(new RedWagon(720, 300));

            #endregion

            Add(new ClickerWall(300, 0));
            Add(new ClickyTree(300, 0));


            Add(new Stairs(544, 192, "downstairs"));





            // Setup for UI

            WriteWord(330, 4, "Score: ", Color.White, 1f, -10);
            Add(new UI.Score(350, 4));


            WriteWord(550, 4, "Clicks: ", Color.White, 1f, -10);
            Add(new UI.Clicks(550, 4));

            Add(new UI.SapIndicator(570, 180));
            WriteWord(540, 190, "Sap Generatored: ", Color.White, 1f, -10);
            Add(new UI.SappCollected(570, 190));


            WriteWord(540, 190 + 30, "SapBombs: ", Color.White, 1f, -10);
            Add(new UI.NumberOfSappBombs(540, 190 + 30));
            Add(new UI.SapBombs(670, 190 + 30));

            WriteWord(150, 4, "Health: ", Color.White, 1f, -10);
            Add(new UI.Health(130, 4));

            Add(new NoSound(700, 2));
        }        
        /// <summary>
        /// Global.RunClicks runs after the base scene update on every call.
        /// </summary>
        public override void Update()
        {
            base.Update();

            // MUST BE DONE TO RUN CLICK TO BUY INCOME
            Global.RunClicks();
        }


        // Function to write words easier 
        public void WriteWord(float x, float y, string word, Color color, float scale, int layer)
        {
            // Each character becomes its own UI.Numbers entity, 8 units right of the previous one.
            // "SapBombs: " has 10 characters, so from x 540 they span 540 to 612.
            int count = 0;
            for (int i = 0; i < word.Length; i++)
            {
                Add(new UI.Numbers(x + count, y, word[i].ToString(), color, scale, layer));
                count += 8;
            }
        }
        public override void Render()
        {
            base.Render();
        }
    }
}
