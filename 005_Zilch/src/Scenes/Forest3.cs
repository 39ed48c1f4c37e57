/*
 * Builds and runs the third forest level: the constructor loads the Tiled map into four tilemaps
 * and a collision grid, places the player, a row of bells and the HUD, and records level 3 as
 * unlocked. Update then runs a small flag-driven tutorial. The first frame opens a text box and
 * freezes the player. Enter or a left click swaps in the second page, and the next press clears
 * the box, releases twenty wolves and unfreezes the player. Reaching x 1440 swaps this scene for
 * the transition to level 4.
 */
using Otter;
using TiledSharp;
using Zilch.Utilities;
using Zilch.entities;
using Zilch.UI;

namespace Zilch.Scenes
{
	internal class Forest3 : Otter.Scene
	{
		public TmxMap tmxMap = new TmxMap("assets/gfx/maps/forest3.tmx");
		/// <summary>
		/// Created in the constructor; only tiles from the layer named "Layer 1" mark its cells
		/// solid.
		/// </summary>
		public GridCollider grid = null;

		/// <summary>
		/// Map size in pixels, shared by the collision grid and all four tilemaps so their cells
		/// line up.
		/// </summary>
		public const int _width = 4320;
		public const int _height = 2880;
		/// <summary>
		/// All four tilemaps draw from the same tileset image; each holds the tiles of one map
		/// layer.
		/// </summary>
		public Tilemap layerOne = new Tilemap("assets/gfx/maps/ForestTiles.png", _width, _height, Global.GRID_WIDTH, Global.GRID_HEIGHT);
		public Tilemap layerTwo = new Tilemap("assets/gfx/maps/ForestTiles.png", _width, _height, Global.GRID_WIDTH, Global.GRID_HEIGHT);
		public Tilemap layerThree = new Tilemap("assets/gfx/maps/ForestTiles.png", _width, _height, Global.GRID_WIDTH, Global.GRID_HEIGHT);
		public Tilemap layerFour = new Tilemap("assets/gfx/maps/ForestTiles.png", _width, _height, Global.GRID_WIDTH, Global.GRID_HEIGHT);

		/// <summary>
		/// Tutorial state: _isT1 and _isT2 trigger the first and second pages, and _one, _two and
		/// _three arm the button presses that advance them.
		/// </summary>
		private bool _isT1 = true;
		private bool _isT2;
		private bool _one = true;
		private bool _two;
		private bool _three;

		public Forest3() : base(0, 0)
		{
			grid = new GridCollider(_width, _height, Global.GRID_WIDTH, Global.GRID_HEIGHT, 0);
			Entity brick = new Entity(0, 0, null, grid);
			Add(brick);
			// Name Tile Map
			layerOne.DefaultLayerName = tmxMap.Layers[3].Name;
			layerTwo.DefaultLayerName = tmxMap.Layers[2].Name;
			layerThree.DefaultLayerName = tmxMap.Layers[1].Name;
			// Layers[0] to Layers[3] are indexed directly, so the map needs at least four layers;
			// the order is reversed, so layerOne takes the fourth layer's name and layerFour the
			// first's.
			layerFour.DefaultLayerName = tmxMap.Layers[0].Name;
			// Read layers from tile map
			for (int l = 0; l < tmxMap.Layers.Count; l++)
			{
				// The depth passed to AddLayer is Count - l, so with four layers the first gets 4
				// and the last gets 1; any name other than the three checked falls into layerFour.
				var layer = tmxMap.Layers[l]; // Go through each layer
				// Add layers to their position based on order of layer in game
				if (layer.Name == "Layer 1") { layerOne.AddLayer(layer.Name, tmxMap.Layers.Count - l); }
				else if (layer.Name == "Layer 2") { layerTwo.AddLayer(layer.Name, tmxMap.Layers.Count - l); }
				else if (layer.Name == "Layer 3") { layerThree.AddLayer(layer.Name, tmxMap.Layers.Count - l); }
				else { layerFour.AddLayer(layer.Name, tmxMap.Layers.Count - l); }
				for (int x = 0; x < tmxMap.Width; x++)
				{
					for (int y = 0; y < tmxMap.Height; y++)
					{
						// Tiles are stored row by row, so with a map 10 tiles wide, cell x 2, y 1
						// reads index 12.
						int tileID = y * tmxMap.Width + x;
						if (layer.Name == "Layer 1")
						{
							// Gid 0 marks an empty cell in Tiled data and is skipped; subtracting
							// 1 turns Gid 1 into tileset index 0.
							if (layer.Tiles[tileID].Gid != 0) layerOne.SetTile(x, y, layer.Tiles[tileID].Gid - 1, layer.Name);// render tiles
							if (layer.Tiles[tileID].Gid != 0) grid.SetTile(x, y, true);	// adds collision to grid layer if there is a matching tile id
						}
						else if (layer.Name == "Layer 2") { if (layer.Tiles[tileID].Gid != 0) layerTwo.SetTile(x, y, layer.Tiles[tileID].Gid - 1, layer.Name); }
						else if (layer.Name == "Layer 3") { if (layer.Tiles[tileID].Gid != 0) layerThree.SetTile(x, y, layer.Tiles[tileID].Gid - 1, layer.Name); }
						else if (layer.Tiles[tileID].Gid != 0) layerFour.SetTile(x, y, layer.Tiles[tileID].Gid - 1, layer.Name);	// render tiles
					}
				}
			}
			// Graphics are added from layerFour to layerOne, the reverse of how the layers were
			// named.
			AddGraphic(layerFour);
			AddGraphic(layerThree);
			AddGraphic(layerTwo);
			AddGraphic(layerOne);
			Add(new Player(80, 480));
			// Bells go every 30 px from x 0 to 1410 at y 480, so 48 of them span the level up to
			// its exit at 1440.
			for (int i = 0; i < 1440; i += 30)
			{
				Add(new SilverBell(i, 480));
			}

			// Each HUD word is drawn twice: a coloured copy, then a white copy one pixel up and to
			// the left.
			Global.WriteWord(200, 10, "Score:", Otter.Color.Orange, 2f, -100, this);
			Global.WriteWord(199, 9, "Score:", Otter.Color.White, 2f, -100, this);
			Add(new Score(80, 5));
			Global.WriteWord(10, 10, "Level:", Otter.Color.Green, 2f, -100, this);
			Global.WriteWord(9, 9, "Level:", Otter.Color.White, 2f, -100, this);
			Global.WriteWord(120, 10, "3", Otter.Color.Green, 2f, -100, this);
			Global.WriteWord(119, 9, "3", Otter.Color.White, 2f, -100, this);
			Global.WriteWord(450, 10, "Health:", Otter.Color.Red, 2f, -100, this);
			Global.WriteWord(449, 9, "Health:", Otter.Color.White, 2f, -100, this);
			Add(new Health(300, 5));
			// Max keeps a higher level that was unlocked earlier from being lowered.
			Global.LevelsUnlocked = System.Math.Max(Global.LevelsUnlocked, 3);
		}

		// calls Game.Update on all entities
		public override void Update()
		{
			base.Update();
			Controller pc = Global.PlayerSession.Controller;
			// Pages are shown here, at the start of the frame after the flag is set, so the press
			// that sets _isT2 does not also fire the _three branch below.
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
			// One press passes both this check and the next, so it clears _one and _two together
			// and the pop sound plays twice.
			if((pc.Button("Start").Pressed || pc.Button("LeftMouseClick").Pressed) && _one)
			{
				_one = false;
				_isT2 = true;
				SoundManager.PlayRequestedSound("_pop", 1f);
			}
			if ((pc.Button("Start").Pressed || pc.Button("LeftMouseClick").Pressed) && _two)
			{
				_two = false;
				SoundManager.PlayRequestedSound("_pop", 1f);
			}
			// _three is set only inside the tutorial branch, so the wolves are spawned only when
			// Global.IsTutorial is true.
			if ((pc.Button("Start").Pressed || pc.Button("LeftMouseClick").Pressed) && _three)
			{
				_three = false;
				RemoveText();
				var borders = GetEntities<UIBoxBorder>();
				foreach (var ui in borders)
				{
					ui.RemoveSelf();
				}
				var boxes = GetEntities<UIBox>();
				foreach (var ui in boxes)
				{
					ui.RemoveSelf();
				}
				for (int i = 0; i < 20; i++)
				{
					// Twenty wolves are placed anywhere within x 0 to 1440 and y 0 to 960,
					// possibly close to the player.
					Add(new Wolf(Rand.Int(0, 1440), Rand.Int(0, 960)));
				}
				SoundManager.PlayRequestedSound("_pop", 1f);
				SoundManager.PlayRequestedSound("_growl", 1f);
				Player.IsFrozen = false;
			}
			
			// Passing x 1440 ends the level and queues the transition scene for level 4.
			if (Global.PlayerX >= 1440f)
			{
				Global.GAME.RemoveScene();
				Global.GAME.AddScene(new TransitionLevel(4));
			}
		}

		public void Tutorial()
		{
			// The box is placed at fixed coordinates, while the text is placed relative to the
			// camera.
			Add(new UIBoxBorder(100f, 100f));
			Add(new UIBox(100f, 100f, 200, 200, 200, 150, Color.Black));
			Global.WriteWordUI(CameraX + 210, CameraY - 80, "OH NO THERE'S MOARRRR", Color.Orange, 1.5f, -1, Global.GAME.Scene, 0, 9);
			Global.WriteWordUI(CameraX + 210 - 1, CameraY - 80 - 1, "OH NO THERE'S MOARRRR", Color.White, 1.5f, -1, Global.GAME.Scene, 0, 9);
			Global.WriteWordUI(CameraX + 220, CameraY - 60, "Lucky, there's water?", Color.Orange, 1f, -1, Global.GAME.Scene, 0, 7);
			Global.WriteWordUI(CameraX + 220 - 1, CameraY - 60 - 1, "Lucky, there's water?", Color.White, 1f, -1, Global.GAME.Scene, 0, 7);
			Global.WriteWordUI(CameraX + 205, CameraY - 25, "Go Go GO Go SIDE", Color.Blue, 1.3f, -1, Global.GAME.Scene, 0, 9);
			Global.WriteWordUI(CameraX + 205 - 1, CameraY - 25 - 1, "Go Go GO Go SIDE", Color.White, 1.3f, -1, Global.GAME.Scene, 0, 9);
			Global.WriteWordUI(CameraX + 210, CameraY + 80, "Press Enter to advance. -->", Color.Magenta, 1f, -1, Global.GAME.Scene, 0, 7);
			Global.WriteWordUI(CameraX + 210 - 1, CameraY + 80 - 1, "Press Enter to advance. -->", Color.White, 1f, -1, Global.GAME.Scene, 0, 7);
		}

		public void Tutorial2()
		{
			// Only the text is replaced; the box and its border stay until the final press removes
			// them.
			RemoveText();
			Global.WriteWordUI(CameraX + 210, CameraY - 80, "Them be angry wolves. Angry", Color.Orange, 1f, -1, Global.GAME.Scene, 0, 7);
			Global.WriteWordUI(CameraX + 210 - 1, CameraY - 80 - 1, "Them be angry wolves. Angry", Color.White, 1f, -1, Global.GAME.Scene, 0, 7);
			Global.WriteWordUI(CameraX + 210, CameraY - 25, "Great?", Color.Blue, 1f, -1, Global.GAME.Scene, 0, 7);
			Global.WriteWordUI(CameraX + 210 - 1, CameraY - 25 - 1, "Great?", Color.White, 1f, -1, Global.GAME.Scene, 0, 7);
			Global.WriteWordUI(CameraX + 210, CameraY - 5, "The dark green grass path", Color.Green, 1f, -1, Global.GAME.Scene, 0, 7);
			Global.WriteWordUI(CameraX + 210 - 1, CameraY - 5 - 1, "The dark green grass path", Color.White, 1f, -1, Global.GAME.Scene, 0, 7);
			Global.WriteWordUI(CameraX + 215, CameraY + 5, "should guide you across.", Color.Green, 1f, -1, Global.GAME.Scene, 0, 7);
			Global.WriteWordUI(CameraX + 215 - 1, CameraY + 5 - 1, "should guide you across.", Color.White, 1f, -1, Global.GAME.Scene, 0, 7);
			Global.WriteWordUI(CameraX + 210, CameraY + 80, "Press Enter to advance. -->", Color.Magenta, 1f, -1, Global.GAME.Scene, 0, 7);
			Global.WriteWordUI(CameraX + 210 - 1, CameraY + 80 - 1, "Press Enter to advance. -->", Color.White, 1f, -1, Global.GAME.Scene, 0, 7);
		}

		public void RemoveText()
		{
			// Removes every NumbersUI entity in the scene, whatever created it.
			var texts = GetEntities<NumbersUI>();
			foreach (var word in texts)
			{
				word.RemoveSelf();
			}
		}

		// calls Game.Render on scene's graphics
		public override void Render()
		{
			base.Render();
		}

	}
}
