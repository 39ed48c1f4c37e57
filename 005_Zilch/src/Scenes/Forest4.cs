/*
 * Builds and runs the fourth forest level in the same way as the third: the map is loaded into
 * four tilemaps and a collision grid, and the player, bells and HUD are placed. The player's
 * global health and speed are also set. Update runs the same two-page tutorial through its flags.
 * The final press clears the box and releases a hundred wolves kept away from the start. Reaching
 * x 1440 hands over to the transition to level 5.
 */
using Otter;
using TiledSharp;
using Zilch.Utilities;
using Zilch.entities;
using Zilch.UI;

namespace Zilch.Scenes
{
	internal class Forest4 : Otter.Scene
	{
		public TmxMap tmxMap = new TmxMap("assets/gfx/maps/forest4.tmx");
		/// <summary>
		/// Filled in the constructor from the tiles of "Layer 1" only; the other layers are drawn
		/// but do not collide.
		/// </summary>
		public GridCollider grid = null;

		/// <summary>
		/// Pixel size of the level; the grid and tilemaps use it with the global cell size, so all
		/// of them index the same cells.
		/// </summary>
		public const int _width = 4320;
		public const int _height = 2880;
		public Tilemap layerOne = new Tilemap("assets/gfx/maps/ForestTiles.png", _width, _height, Global.GRID_WIDTH, Global.GRID_HEIGHT);
		public Tilemap layerTwo = new Tilemap("assets/gfx/maps/ForestTiles.png", _width, _height, Global.GRID_WIDTH, Global.GRID_HEIGHT);
		public Tilemap layerThree = new Tilemap("assets/gfx/maps/ForestTiles.png", _width, _height, Global.GRID_WIDTH, Global.GRID_HEIGHT);
		public Tilemap layerFour = new Tilemap("assets/gfx/maps/ForestTiles.png", _width, _height, Global.GRID_WIDTH, Global.GRID_HEIGHT);

		/// <summary>
		/// Flags that step the tutorial: _isT1 and _isT2 show a page once, and _one, _two and
		/// _three decide which press advances or ends it.
		/// </summary>
		private bool _isT1 = true;
		private bool _isT2;
		private bool _one = true;
		private bool _two;
		private bool _three;

		public Forest4() : base(0, 0)
		{
			grid = new GridCollider(_width, _height, Global.GRID_WIDTH, Global.GRID_HEIGHT, 0);
			Entity brick = new Entity(0, 0, null, grid);
			Add(brick);
			// Name Tile Map
			layerOne.DefaultLayerName = tmxMap.Layers[3].Name;
			layerTwo.DefaultLayerName = tmxMap.Layers[2].Name;
			layerThree.DefaultLayerName = tmxMap.Layers[1].Name;
			// The names are taken by fixed index in reverse order, so forest4.tmx must have at
			// least four layers or this throws.
			layerFour.DefaultLayerName = tmxMap.Layers[0].Name;
			// Read layers from tile map
			for (int l = 0; l < tmxMap.Layers.Count; l++)
			{
				// For each layer, AddLayer gets depth Count - l, so the first map layer gets the
				// largest value; unknown names all go to layerFour.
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
						// Row-major index into the layer's tile list: with a width of 10, cell (3,
						// 2) is 23.
						int tileID = y * tmxMap.Width + x;
						if (layer.Name == "Layer 1")
						{
							// Empty cells (Gid 0) are skipped, and Gid - 1 converts Tiled's
							// numbering to the tileset index that SetTile expects.
							if (layer.Tiles[tileID].Gid != 0) layerOne.SetTile(x, y, layer.Tiles[tileID].Gid - 1, layer.Name);// render tiles
							if (layer.Tiles[tileID].Gid != 0) grid.SetTile(x, y, true);    // adds collision to grid layer if there is a matching tile id
						}
						else if (layer.Name == "Layer 2") { if (layer.Tiles[tileID].Gid != 0) layerTwo.SetTile(x, y, layer.Tiles[tileID].Gid - 1, layer.Name); }
						else if (layer.Name == "Layer 3") { if (layer.Tiles[tileID].Gid != 0) layerThree.SetTile(x, y, layer.Tiles[tileID].Gid - 1, layer.Name); }
						else if (layer.Tiles[tileID].Gid != 0) layerFour.SetTile(x, y, layer.Tiles[tileID].Gid - 1, layer.Name); // render tiles
					}
				}
			}
			// Added back to front, with layerOne added last.
			AddGraphic(layerFour);
			AddGraphic(layerThree);
			AddGraphic(layerTwo);
			AddGraphic(layerOne);
			Add(new Player(80, 480));
			// Places 48 bells 30 px apart from x 0 to 1410, up to the exit line at 1440.
			for (int i = 0; i < 1440; i += 30)
			{
				Add(new SilverBell(i, 480));
			}

			// Coloured text first, then a white copy offset by (-1, -1), the same paired pattern
			// used for every label here.
			Global.WriteWord(200, 10, "Score:", Otter.Color.Orange, 2f, -100, this);
			Global.WriteWord(199, 9, "Score:", Otter.Color.White, 2f, -100, this);
			Add(new Score(80, 5));
			Global.WriteWord(10, 10, "Level:", Otter.Color.Green, 2f, -100, this);
			Global.WriteWord(9, 9, "Level:", Otter.Color.White, 2f, -100, this);
			Global.WriteWord(120, 10, "4", Otter.Color.Green, 2f, -100, this);
			Global.WriteWord(119, 9, "4", Otter.Color.White, 2f, -100, this);
			Global.WriteWord(450, 10, "Health:", Otter.Color.Red, 2f, -100, this);
			Global.WriteWord(449, 9, "Health:", Otter.Color.White, 2f, -100, this);
			Add(new Health(300, 5));
			// Never lowers LevelsUnlocked if a later level was already reached.
			Global.LevelsUnlocked = System.Math.Max(Global.LevelsUnlocked, 4);
			// Written to Global rather than to the Player created above; the tutorial text
			// presents the extra health as a trade for being heavier.
			Global.PlayerHealth = 16000;
			Global.PlayerSpeed = new Speed(100);
		}

		// calls Game.Update on all entities
		public override void Update()
		{
			base.Update();
			Controller pc = Global.PlayerSession.Controller;
			// With the tutorial off, none of the pages appear and _three is never set, so the
			// wolves below are not spawned.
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
			// A single press satisfies this check and the _two check below, clearing both flags in
			// one frame.
			if ((pc.Button("Start").Pressed || pc.Button("LeftMouseClick").Pressed) && _one)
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
			// Armed only after Tutorial2 has been shown, so this press ends the tutorial.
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
				// A hundred wolves, placed only from x 500 to 1440, so none start within the first
				// 500 px near the player's start at x 80.
				for (int i = 0; i < 100; i++)
				{
					Add(new Wolf(Rand.Int(500, 1440), Rand.Int(0, 960)));
				}
				SoundManager.PlayRequestedSound("_growl", 1f);
				SoundManager.PlayRequestedSound("_pop", 1f);
				Player.IsFrozen = false;
			}

			// Once the player's x reaches 1440, the scene is replaced by the transition to level
			// 5.
			if (Global.PlayerX >= 1440f)
			{
				Global.GAME.RemoveScene();
				Global.GAME.AddScene(new TransitionLevel(5));
			}
		}

		public void Tutorial()
		{
			// The box uses fixed coordinates, but the text follows CameraX and CameraY, so the two
			// line up only for the camera position at that moment.
			Add(new UIBoxBorder(100f, 100f));
			Add(new UIBox(100f, 100f, 200, 200, 200, 150, Color.Black));
			Global.WriteWordUI(CameraX + 210, CameraY - 80, "You've got so much", Color.Orange, 1.5f, -1, Global.GAME.Scene, 0, 9);
			Global.WriteWordUI(CameraX + 210 - 1, CameraY - 80 - 1, "You've got so much", Color.White, 1.5f, -1, Global.GAME.Scene, 0, 9);
			Global.WriteWordUI(CameraX + 220, CameraY - 60, "HEALTH! but = heavy.", Color.Orange, 1f, -1, Global.GAME.Scene, 0, 7);
			Global.WriteWordUI(CameraX + 220 - 1, CameraY - 60 - 1, "HEALTH! but = heavy.", Color.White, 1f, -1, Global.GAME.Scene, 0, 7);
			Global.WriteWordUI(CameraX + 210, CameraY - 40, "Same Goal:", Color.Orange, 1.5f, -1, Global.GAME.Scene, 0, 9);
			Global.WriteWordUI(CameraX + 210 - 1, CameraY - 40 - 1, "Same Goal:", Color.White, 1.5f, -1, Global.GAME.Scene, 0, 9);
			Global.WriteWordUI(CameraX + 205, CameraY - 25, "GET TO THE OTHER SIDE", Color.Blue, 1.3f, -1, Global.GAME.Scene, 0, 9);
			Global.WriteWordUI(CameraX + 205 - 1, CameraY - 25 - 1, "GET TO THE OTHER SIDE", Color.White, 1.3f, -1, Global.GAME.Scene, 0, 9);
			Global.WriteWordUI(CameraX + 210, CameraY + 80, "Press Enter to advance. -->", Color.Magenta, 1f, -1, Global.GAME.Scene, 0, 7);
			Global.WriteWordUI(CameraX + 210 - 1, CameraY + 80 - 1, "Press Enter to advance. -->", Color.White, 1f, -1, Global.GAME.Scene, 0, 7);
		}

		public void Tutorial2()
		{
			// Clears the first page's text before writing the second; the box and border stay.
			RemoveText();
			Global.WriteWordUI(CameraX + 210, CameraY - 80, "I still hear those wolves...", Color.Orange, 1f, -1, Global.GAME.Scene, 0, 7);
			Global.WriteWordUI(CameraX + 210 - 1, CameraY - 80 - 1, "I still hear those wolves...", Color.White, 1f, -1, Global.GAME.Scene, 0, 7);
			Global.WriteWordUI(CameraX + 210, CameraY - 50, "It sounds like a lot.", Color.Orange, 1f, -1, Global.GAME.Scene, 0, 7);
			Global.WriteWordUI(CameraX + 210 - 1, CameraY - 50 - 1, "It sounds like a lot.", Color.White, 1f, -1, Global.GAME.Scene, 0, 7);
			Global.WriteWordUI(CameraX + 210, CameraY - 5, "The dark green grass path", Color.Green, 1f, -1, Global.GAME.Scene, 0, 7);
			Global.WriteWordUI(CameraX + 210 - 1, CameraY - 5 - 1, "The dark green grass path", Color.White, 1f, -1, Global.GAME.Scene, 0, 7);
			Global.WriteWordUI(CameraX + 215, CameraY + 5, "should guide you across.", Color.Green, 1f, -1, Global.GAME.Scene, 0, 7);
			Global.WriteWordUI(CameraX + 215 - 1, CameraY + 5 - 1, "should guide you across.", Color.White, 1f, -1, Global.GAME.Scene, 0, 7);
			Global.WriteWordUI(CameraX + 210, CameraY + 80, "Press Enter to advance. -->", Color.Magenta, 1f, -1, Global.GAME.Scene, 0, 7);
			Global.WriteWordUI(CameraX + 210 - 1, CameraY + 80 - 1, "Press Enter to advance. -->", Color.White, 1f, -1, Global.GAME.Scene, 0, 7);
		}

		public void RemoveText()
		{
			// Deletes all NumbersUI entities, including any not created by the tutorial pages.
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
