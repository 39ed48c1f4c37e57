/*
 * Builds the bedroom scene from a Tiled map. Four map layers, matched by name, are copied into
 * four Tilemap graphics that share one tile sheet, and every non-empty cell of "Layer 1" is marked
 * solid in a GridCollider held by an otherwise empty entity. The previousScene argument picks the
 * player's spawn point, and a voice line plays on every path except the farmhouse one. Stairs, a
 * bed, ClickerWall, ClickyTree and the HUD widgets follow, with their labels laid out one
 * character at a time by WriteWord. Each frame, Update lets the scene update and then calls
 * Global.RunClicks.
 */
using CyreNex.entities;
using CyreNex.Utilities;
using Otter;
using TiledSharp;

namespace CyreNex.Scenes
{
    class Bedroom : Scene
    {
        public TmxMap tmxMap = new TmxMap("assets/gfx/maps/bedroom.tmx");
        public const int _width = 1440;
        public const int _height = 1440;
        public GridCollider grid = null;

        public Tilemap layerOne = new Tilemap("assets/gfx/maps/tiles.png", _width, _height, Global.GRID_WIDTH, Global.GRID_HEIGHT);
        public Tilemap layerTwo = new Tilemap("assets/gfx/maps/tiles.png", _width, _height, Global.GRID_WIDTH, Global.GRID_HEIGHT);
        public Tilemap layerThree = new Tilemap("assets/gfx/maps/tiles.png", _width, _height, Global.GRID_WIDTH, Global.GRID_HEIGHT);
        public Tilemap layerFour = new Tilemap("assets/gfx/maps/tiles.png", _width, _height, Global.GRID_WIDTH, Global.GRID_HEIGHT);

        public Bedroom(string previousScene) : base(0, 0)
        {

            #region Tile Map
            grid = new GridCollider(_width, _height, Global.GRID_WIDTH, Global.GRID_HEIGHT, new int[] { (int)Global.Type.SOLID });


            Entity map = new Entity(0, 0, null, grid, "");
            Add(map);
            // Default names come from map positions 3 down to 0, so the map needs at least four
            // layers or this indexing throws.
            layerOne.DefaultLayerName = tmxMap.Layers[3].Name;
            layerTwo.DefaultLayerName = tmxMap.Layers[2].Name;
            layerThree.DefaultLayerName = tmxMap.Layers[1].Name;
            layerFour.DefaultLayerName = tmxMap.Layers[0].Name;

            // AddLayer gets Count - j, so with four layers the first one in the file gets 4 and
            // the last gets 1. A layer whose name is not one of the four listed gets no AddLayer
            // call.
            for (int j = 0; j < tmxMap.Layers.Count; j++)
            {
                TmxLayer layer = tmxMap.Layers[j];
                if (layer.Name == "Layer 1")
                    layerOne.AddLayer(layer.Name, tmxMap.Layers.Count - j);
                else if (layer.Name == "Layer 2")
                    layerTwo.AddLayer(layer.Name, tmxMap.Layers.Count - j);
                else if (layer.Name == "Layer 3")
                    layerThree.AddLayer(layer.Name, tmxMap.Layers.Count - j);
                else if (layer.Name == "Layer 4")
                    layerFour.AddLayer(layer.Name, tmxMap.Layers.Count - j);
                for (int x = 0; x < tmxMap.Width; x++)
                    for (int y = 0; y < tmxMap.Height; y++)
                    {
                        // Tiled stores tiles in row-major order, so the tile at column x, row y
                        // sits at index y * Width + x.
                        int layerTile = y * tmxMap.Width + x;
                        // Any layer not named Layer 1, 2 or 3 reaches the final else and writes
                        // its tiles into layerFour.
                        if (layer.Name == "Layer 1")
                        {
                            // Gid 0 is Tiled's empty cell and is skipped. Any other Gid is shifted
                            // to a zero-based tile index in tiles.png, so Gid 5 draws tile 4.
                            if (layer.Tiles[layerTile].Gid != 0) layerOne.SetTile(x, y, layer.Tiles[layerTile].Gid - 1, layer.Name);
                            // Only Layer 1 drives collision: its non-empty cells set the matching
                            // grid cells solid, while the other three layers only draw.
                            if (layer.Tiles[layerTile].Gid != 0) grid.SetTile(x, y, true);
                        }
                        else if (layer.Name == "Layer 2")
                        {
                            if (layer.Tiles[layerTile].Gid != 0) layerTwo.SetTile(x, y, layer.Tiles[layerTile].Gid - 1, layer.Name);
                        }
                        else if (layer.Name == "Layer 3")
                        {
                            if (layer.Tiles[layerTile].Gid != 0) layerThree.SetTile(x, y, layer.Tiles[layerTile].Gid - 1, layer.Name);
                        }
                        else if (layer.Tiles[layerTile].Gid != 0) layerFour.SetTile(x, y, layer.Tiles[layerTile].Gid - 1, layer.Name);
                    }
            }
            // The tilemaps are attached in reverse order, layerFour first and layerOne last.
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
            // The match is exact and case-sensitive, so any other value, null included, takes the
            // default spawn at (590, 480) and plays the sound.
            if (previousScene == "InsideFarmhouse")
            {
                playerStartX = 683;
                playerStartY = 406;
            }
            else
            {
                playerStartX = 590;
                playerStartY = 480;
                SoundManager.PlayRequestedSound("_girlILoveMyFarm", 1.0f);
            }

            #endregion
            // Global.player is replaced by a new Player at the chosen point, so code that reads it
            // afterwards sees this scene's instance.
            Global.player = new Player(playerStartX, playerStartY);
            Add(Global.player);

            // Adding Stairs and Bed

            Add(new Stairs(576, 12 * 32, "upstairs"));
            Add(new Bed(560, 480));

            Add(new ClickerWall(300, 0));
            Add(new ClickyTree(300, 0));

            // Setup For UI
     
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
        /// The base scene update runs first, then Global.RunClicks, once per Update call.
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
            // count is the x offset of the next character and grows by 8 per character, so "Hi" at
            // x 10 puts H at 10 and i at 18. An empty word adds nothing.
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
