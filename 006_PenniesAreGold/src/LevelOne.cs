/*
 * Builds and runs the one playable level. It loads a Tiled map, copies its four layers into four
 * Otter tilemaps, and marks a solid collision grid. It then places the HUD, the player and forty
 * enemy troop buildings. Each frame it counts the remaining EnemyTroopBuilding entities; once none
 * are left, it stops the shared music and swaps itself for WinScreen. WriteWord draws the fixed
 * HUD labels as one Numbers entity per character.
 */
using PenniesAreGold.objects;
using PenniesAreGold.player;
using PenniesAreGold.ui;
using PenniesAreGold.utility;
using System;
using System.Collections.Generic;
using System.Linq;
using Otter;
using TiledSharp;

namespace PenniesAreGold
{
    class LevelOne : Scene
    {
        /// <summary>
        /// _width and _height size the grid collider and the tilemaps, while the tile loop below
        /// writes only cells inside the map file's own Width by Height.
        /// </summary>
        public const int _width = 17280;
        public const int _height = 11520;
        /// <summary>
        /// A field initializer, so the map file is read before the constructor body runs.
        /// </summary>
        public TmxMap tmxMap = new TmxMap(Assets.LEVELONE);

        public GridCollider grid = null;
        public Tilemap layerOne = new Tilemap(Assets.TILES, _width, _height, Global.GRID_WIDTH, Global.GRID_HEIGHT);
        public Tilemap layerTwo = new Tilemap(Assets.TILES, _width, _height, Global.GRID_WIDTH, Global.GRID_HEIGHT);
        public Tilemap layerThree = new Tilemap(Assets.TILES, _width, _height, Global.GRID_WIDTH, Global.GRID_HEIGHT);
        public Tilemap layerFour = new Tilemap(Assets.TILES, _width, _height, Global.GRID_WIDTH, Global.GRID_HEIGHT);

        public LevelOne() : base(0, 0)
        {
            

            // Cells start empty and become solid only where the loop below sets them; the SOLID
            // tag is what other colliders test against.
            grid = new GridCollider(_width, _height, Global.GRID_WIDTH, Global.GRID_HEIGHT, new int[] { (int)Global.Type.SOLID });

            // A bare entity at the origin carries the grid, because a collider only takes part in
            // the scene through an entity.
            Entity level = new Entity(0f, 0f, null, grid, "");
            this.Add(level);

            // Assumes the map has at least four layers, or these indexers throw; index 3 names
            // layerOne's default layer, down to index 0 for layerFour.
            layerOne.DefaultLayerName = tmxMap.Layers[3].Name;
            layerTwo.DefaultLayerName = tmxMap.Layers[2].Name;
            layerThree.DefaultLayerName = tmxMap.Layers[1].Name;
            layerFour.DefaultLayerName = tmxMap.Layers[0].Name;

            for (int m = 0; m < tmxMap.Layers.Count; m++)
            {
                TmxLayer layer = tmxMap.Layers[m];

                // Each map layer is matched to a tilemap by name, not by position. The depth Count
                // - m runs opposite to file order: with four layers, m = 0 gets 4 and m = 3 gets
                // 1.
                if (layer.Name == "Layer 1")
                    layerOne.AddLayer(layer.Name, tmxMap.Layers.Count - m);
                else if (layer.Name == "Layer 2")
                    layerTwo.AddLayer(layer.Name, tmxMap.Layers.Count - m);
                else if (layer.Name == "Layer 3")
                    layerThree.AddLayer(layer.Name, tmxMap.Layers.Count - m);
                else if (layer.Name == "Layer 4")
                    layerFour.AddLayer(layer.Name, tmxMap.Layers.Count - m);

                for (int x = 0; x < tmxMap.Width; x++)
                {
                    for (int y = 0; y < tmxMap.Height; y++)
                    {
                        // Tiled stores tiles row by row, so in a map 90 cells wide the cell x = 2,
                        // y = 1 sits at 1 * 90 + 2 = 92.
                        int tileIndex = y * tmxMap.Width + x;

                        if (layer.Name == "Layer 1")
                        {
                            // Gid 0 marks an empty cell; Gid - 1 turns the map's 1-based ids into
                            // the tile sheet's 0-based frame index, so gid 1 draws frame 0.
                            if (layer.Tiles[tileIndex].Gid != 0)
                                layerOne.SetTile(x, y, layer.Tiles[tileIndex].Gid - 1, layer.Name);

                            // Only Layer 1 feeds collision: every non-empty cell on it becomes
                            // solid, and the other three layers are drawn only.
                            if (layer.Tiles[tileIndex].Gid != 0)
                                grid.SetTile(x, y, true);
                        }
                        else if (layer.Name == "Layer 2")
                        {
                            if (layer.Tiles[tileIndex].Gid != 0)
                                layerTwo.SetTile(x, y, layer.Tiles[tileIndex].Gid - 1, layer.Name);
                        }
                        else if (layer.Name == "Layer 3")
                        {
                            if (layer.Tiles[tileIndex].Gid != 0)
                                layerThree.SetTile(x, y, layer.Tiles[tileIndex].Gid - 1, layer.Name);
                        }
                        else
                        {
                            // Unlike the branches above, this one writes every cell without a gid
                            // check. It also receives any layer whose name is not Layer 1, 2 or 3.
                            layerFour.SetTile(x, y, layer.Tiles[tileIndex].Gid - 1, layer.Name);
                        }
                    }
                }
            }

            AddGraphic(layerFour);
            AddGraphic(layerThree);
            AddGraphic(layerTwo);
            AddGraphic(layerOne);

            // HUD counters sit at x 206 with their labels at x 330, one row every 16 pixels
            // starting at y 4.
            Add(new UpperUI(0, 0));
            Global.player = new Player(1440f, 800f);
            Add(Global.player);
            Add(new MineButton(1, 1));
            Add(new TroopButton(48, 1));

            Add(new Cost(-30, 38));

            Add(new Score(206, 4));
            WriteWord(330, 4, "Score!", Color.White, 1f, -10);
            Add(new Money(206, 20));
            WriteWord(330, 20, "Coins!", Color.Orange, 1f, -10);
            Add(new Kills(206, 36));
            WriteWord(330, 36, "Kills!", Color.FromBytes(255, 50, 50), 1f, -10);

            Add(new NoSound(700 , 2));



            // Forty buildings in clusters at the four corners, plus single ones near the middle of
            // each edge; Update declares victory only once every one of them is gone.
            Add(new EnemyTroopBuilding(100, 100));
            Add(new EnemyTroopBuilding(140, 100));
            Add(new EnemyTroopBuilding(180, 100));
            Add(new EnemyTroopBuilding(220, 100));
            Add(new EnemyTroopBuilding(260, 100));

            Add(new EnemyTroopBuilding(100, 140));
            Add(new EnemyTroopBuilding(140, 140));
            Add(new EnemyTroopBuilding(180, 140));
            Add(new EnemyTroopBuilding(220, 140));
            Add(new EnemyTroopBuilding(260, 140));

            Add(new EnemyTroopBuilding(1440, 100));

            Add(new EnemyTroopBuilding(2848, 100));
            Add(new EnemyTroopBuilding(2848, 140));
            Add(new EnemyTroopBuilding(2848, 180));
            Add(new EnemyTroopBuilding(2848, 220));
            Add(new EnemyTroopBuilding(2848, 260));
            Add(new EnemyTroopBuilding(2848, 300));
            Add(new EnemyTroopBuilding(2848, 800));

            Add(new EnemyTroopBuilding(2848, 1900));
            Add(new EnemyTroopBuilding(2848, 1880));
            Add(new EnemyTroopBuilding(2848, 1860));
            Add(new EnemyTroopBuilding(2848, 1840));
            Add(new EnemyTroopBuilding(2848, 1800));

            Add(new EnemyTroopBuilding(2816, 1900));
            Add(new EnemyTroopBuilding(2816, 1880));
            Add(new EnemyTroopBuilding(2816, 1860));
            Add(new EnemyTroopBuilding(2816, 1840));
            Add(new EnemyTroopBuilding(2816, 1800));

            Add(new EnemyTroopBuilding(1440, 1880));

            Add(new EnemyTroopBuilding(100, 1888));
            Add(new EnemyTroopBuilding(140, 1888));
            Add(new EnemyTroopBuilding(180, 1888));
            Add(new EnemyTroopBuilding(220, 1888));
            Add(new EnemyTroopBuilding(260, 1888));

            Add(new EnemyTroopBuilding(100, 1856));
            Add(new EnemyTroopBuilding(140, 1856));
            Add(new EnemyTroopBuilding(180, 1856));
            Add(new EnemyTroopBuilding(220, 1856));
            Add(new EnemyTroopBuilding(260, 1856));

            Add(new EnemyTroopBuilding(100, 800));

        }

        public override void Update()
        {
            base.Update();

            List<EnemyTroopBuilding> buildings = GetEntities<EnemyTroopBuilding>();

            if(buildings.Count <= 0)
            {
                // The music is a static object that outlives this scene, so it has to be stopped
                // here or it keeps playing over the win screen.
                NoSound.music.Stop();
                // RemoveScene followed by AddScene replaces the current scene; the menu, win and
                // lose screens switch scenes the same way.
                Global.GAME.RemoveScene();
                Global.GAME.AddScene(new WinScreen());
            }
        }

        /// <summary>
        /// Letters advance a fixed 8 pixels whatever the scale, so "Score!" spans 6 * 8 = 48
        /// pixels; layer is passed straight to each Numbers entity.
        /// </summary>
        public void WriteWord(float x, float y, string word, Color color, float scale, int layer)
        {
            int xOffset = 0;
            for (int i = 0; i < word.Length; i++)
            {
                Add(new Numbers(x + xOffset, y, word[i].ToString(), color, scale, layer));

                xOffset += 8;
            }
        }

        public override void Render()
        {
            base.Render();

            // Drawn after the scene's own render so the collision grid appears over the tiles.
            grid.Render();
        }
    }
}
