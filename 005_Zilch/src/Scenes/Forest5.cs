/*
 * Builds and runs level 5. The constructor loads a Tiled map into four tilemaps and a collision
 * grid, then spawns the player, a row of silver bells, the score, level and health labels and a
 * darkness entity, and records level 5 as unlocked. Update runs a two-page tutorial on flag fields
 * that each Start or left-click press advances, keeping the player frozen until the last page
 * closes and twenty wolves appear at random spots. Reaching x 1440 swaps this scene for the
 * transition into level 6.
 */
using Otter;
using System.Collections.Generic;
using TiledSharp;
using Zilch.entities;
using Zilch.UI;
using Zilch.Utilities;

namespace Zilch.Scenes
{
	class Forest5 : Scene
	{
		public TmxMap tmxMap = new TmxMap("assets/gfx/maps/forest5.tmx");
		public GridCollider grid = null;

		/// <summary>
		/// All four tilemaps share one tileset image and the 4320 by 2880 size from _width and
		/// _height; the constructor fills each one from a differently named map layer.
		/// </summary>
		public Tilemap layerOne = new Tilemap("assets/gfx/maps/ForestTiles.png", _width, _height, Global.GRID_WIDTH, Global.GRID_HEIGHT);
		public Tilemap layerTwo = new Tilemap("assets/gfx/maps/ForestTiles.png", _width, _height, Global.GRID_WIDTH, Global.GRID_HEIGHT);
		public Tilemap layerThree = new Tilemap("assets/gfx/maps/ForestTiles.png", _width, _height, Global.GRID_WIDTH, Global.GRID_HEIGHT);
		public Tilemap layerFour = new Tilemap("assets/gfx/maps/ForestTiles.png", _width, _height, Global.GRID_WIDTH, Global.GRID_HEIGHT);


		/// <summary>
		/// 240 times 18 is 4320 and 160 times 18 is 2880; the tilemap initializers and the grid
		/// both use these, so they stay the same size.
		/// </summary>
		public const int _width = 240 * 18;
		public const int _height = 160 * 18;

		/// <summary>
		/// Tutorial flags: _isT1 shows the first page once, _one and _two each take one press,
		/// _isT2 queues the second page, and _three waits for the press that closes it. Their start
		/// values set that order.
		/// </summary>
		bool _isT1 = true;
		bool _isT2;
		bool _two;
		bool _three;
		bool _one = true;

		public Forest5()
		{
			grid = new GridCollider(_width, _height, Global.GRID_WIDTH, Global.GRID_HEIGHT, 0);
			Entity e = new Entity(0, 0, null, grid);
			Add(e);

			// Indexes 3 down to 0 mean the map needs at least four layers or this indexing fails;
			// layerOne takes the name of the last layer.
			layerOne.DefaultLayerName = tmxMap.Layers[3].Name;
			layerTwo.DefaultLayerName = tmxMap.Layers[2].Name;
			layerThree.DefaultLayerName = tmxMap.Layers[1].Name;
			layerFour.DefaultLayerName = tmxMap.Layers[0].Name;

			for (int i = 0; i < tmxMap.Layers.Count; i++)
			{
				// Depth is Count - i, so with four layers the first gets 4 and the last 1; any
				// layer not named Layer 1 to 3 goes into layerFour.
				TmxLayer tmxLayer = tmxMap.Layers[i];

				// Setup Layers

				if (tmxLayer.Name == "Layer 1")
					layerOne.AddLayer(tmxLayer.Name, tmxMap.Layers.Count - i);
				else if (tmxLayer.Name == "Layer 2")
					layerTwo.AddLayer(tmxLayer.Name, tmxMap.Layers.Count - i);
				else if (tmxLayer.Name == "Layer 3")
					layerThree.AddLayer(tmxLayer.Name, tmxMap.Layers.Count - i);
				else
					layerFour.AddLayer(tmxLayer.Name, tmxMap.Layers.Count - i);



				for (int j = 0; j < tmxMap.Width; j++)
				{
					for (int k = 0; k < tmxMap.Height; k++)
					{
						// Tiles are stored row by row, so on a map 80 wide the tile at column 3,
						// row 2 is index 2*80+3 = 163.
						int index = k * tmxMap.Width + j;

						if (tmxLayer.Name == "Layer 1")
						{
							// Gid 0 marks an empty TMX cell and is skipped; Gid - 1 makes Gid 1
							// pick the first tile of the tileset.
							if (tmxLayer.Tiles[index].Gid != 0)
								layerOne.SetTile(j, k, tmxLayer.Tiles[index].Gid - 1, tmxLayer.Name);

							// Only Layer 1 tiles make grid cells solid; the other layers are drawn
							// but never collide.
							if (tmxLayer.Tiles[index].Gid != 0)
							{
								grid.SetTile(j, k, true);
							}

						}
						else if (tmxLayer.Name == "Layer 2")
						{
							if (tmxLayer.Tiles[index].Gid != 0)
								layerTwo.SetTile(j, k, tmxLayer.Tiles[index].Gid - 1, tmxLayer.Name);

						}
						else if (tmxLayer.Name == "Layer 3")
						{
							if (tmxLayer.Tiles[index].Gid != 0)
								layerThree.SetTile(j, k, tmxLayer.Tiles[index].Gid - 1, tmxLayer.Name);

						}
						else if (tmxLayer.Tiles[index].Gid != 0)
							layerFour.SetTile(j, k, tmxLayer.Tiles[index].Gid - 1, tmxLayer.Name);
					}
				}
			}


			// Added from layerFour to layerOne, the reverse of the order the map lists them.
			AddGraphic(layerFour);
			AddGraphic(layerThree);
			AddGraphic(layerTwo);
			AddGraphic(layerOne);

			Add(new Player(80, 480));

			// Bells every 30 from 0 to 1410, 48 in all, stop just short of the 1440 exit checked
			// in Update.
			for (int i = 0; i < 1440; i += 30)
			{
				Add(new SilverBell(i, 480));
			}

			//  Write UI
			Global.WriteWord(200, 10, "Score:", Color.Orange, 2, -100, this, 0, 15);
			Global.WriteWord(199, 9, "Score:", Color.White, 2, -100, this, 0, 15);
			Add(new Zilch.UI.Score(80, 5));
			// As with Score, each label is drawn twice: once in colour and once in white, one unit
			// up and left of it.
			Global.WriteWord(10, 10, "Level:", Color.Green, 2, -100, this, 0, 15);
			Global.WriteWord(9, 9, "Level:", Color.White, 2, -100, this, 0, 15);
			Global.WriteWord(120, 10, "5", Color.Green, 2, -100, this, 0, 15);
			Global.WriteWord(119, 9, "5", Color.White, 2, -100, this, 0, 15);

			Global.WriteWord(450, 10, "Health:", Color.Red, 2, -100, this, 0, 15);
			Global.WriteWord(449, 9, "Health:", Color.White, 2, -100, this, 0, 15);
			Add(new Zilch.UI.Health(300, 5));


			// Max keeps a higher unlock from an earlier run instead of lowering it to 5.
			Global.LevelsUnlocked = System.Math.Max(Global.LevelsUnlocked, 5);
			Add(new Darkness(0, 0));
		}

		public override void Update()
		{
			base.Update();

			Controller controller = Global.PlayerSession.Controller;

			// With IsTutorial false no page shows, _two and _three stay false, the player is not
			// frozen here and no wolves spawn.
			if (Global.IsTutorial)
			{
				if (_isT1)
				{
					_isT1 = false;
					_two = true;
					Tutorial();
					Player.IsFrozen = true;

					// The roll picks which howl plays; a result outside 1 to 3 plays none.
					int whichSound = Rand.Int(1, 4);
					if (whichSound == 1)
						SoundManager.PlayRequestedSound("_howl", 1f);
					else if (whichSound == 2)
						SoundManager.PlayRequestedSound("_howl1", 1f);
					else if (whichSound == 3)
						SoundManager.PlayRequestedSound("_howl2", 1f);
				}

				if (_isT2)
				{
					_isT2 = false;
					_three = true;
					Tutorial2();
				}
			}

			#region Pressing Enter

			// On the first press this clears _one, and the _two check below sees the same press in
			// the same frame, so both flags drop together and the pop plays twice. The next Update
			// then shows page two through _isT2.
			if ((controller.Button("Start").Pressed || controller.Button("LeftMouseClick").Pressed) && _one)
			{
				_one = false;
				_isT2 = true;
				SoundManager.PlayRequestedSound("_pop", 1f);
			}

			if ((controller.Button("Start").Pressed || controller.Button("LeftMouseClick").Pressed) && _two)
			{
				_two = false;
				SoundManager.PlayRequestedSound("_pop", 1f);
			}

			// The second press closes the tutorial. It removes the text and both box entity types,
			// spawns 20 wolves between x 300 and 1440 and y 0 and 960, plays a howl and a pop, and
			// unfreezes the player.
			if ((controller.Button("Start").Pressed || controller.Button("LeftMouseClick").Pressed) && _three)
			{
				_three = false;

				RemoveText();

				List<UIBoxBorder> border = GetEntities<UIBoxBorder>();
				foreach (var item in border)
				{
					item.RemoveSelf();
				}
				
				List<UIBox> box = GetEntities<UIBox>();
				foreach (var item in box)
				{
					item.RemoveSelf();
				}
				for (int i = 0; i < 20; i++)
				{
					Add(new Wolf(Rand.Int(300, 720 * 2),Rand.Int(0, 240*4)));
				}

				int whichSound = Rand.Int(1, 4);
				if (whichSound == 1)
					SoundManager.PlayRequestedSound("_howl", 1f);
				else if (whichSound == 2)
					SoundManager.PlayRequestedSound("_howl1", 1f);
				else if (whichSound == 3)
					SoundManager.PlayRequestedSound("_howl2", 1f);
				SoundManager.PlayRequestedSound("_pop", 1f);

				Player.IsFrozen = false;
			}
			#endregion


			// A PlayerX of 1440 or more swaps this scene for the transition into level 6.
			if (Global.PlayerX >= 1440)
			{
				Global.GAME.RemoveScene();
				Global.GAME.AddScene(new TransitionLevel(6));
			}
		}

		/// <summary>
		/// Draws the first page: a box at 100,100 and text placed relative to the current camera,
		/// written into Global.GAME.Scene.
		/// </summary>
		public void Tutorial()
		{

			Add(new UIBoxBorder(100, 100));
			Add(new UIBox(100, 100, 200, 200, 200, 150, Color.Black));

			Global.WriteWordUI(CameraX + 110 + 100, CameraY - 80, "It's DARK.", Color.Orange, 1.5f, -1, Global.GAME.Scene, 0, 9);
			Global.WriteWordUI(CameraX + 110 - 1 + 100, CameraY - 80 - 1, "It's DARK.", Color.White, 1.5f, -1, Global.GAME.Scene, 0, 9);

			Global.WriteWordUI(CameraX + 120 + 100, CameraY - 60, "s p o o k y", Color.Orange, 1.0f, -1, Global.GAME.Scene, 0, 7);
			Global.WriteWordUI(CameraX + 120 - 1 + 100, CameraY - 60 - 1, "s p o o k y", Color.White, 1.0f, -1, Global.GAME.Scene, 0, 7);


			Global.WriteWordUI(CameraX + 105 + 100, CameraY - 25, "GET TO THE OTHER SIDE", Color.Blue, 1.3f, -1, Global.GAME.Scene, 0, 9);
			Global.WriteWordUI(CameraX + 105 - 1 + 100, CameraY - 25 - 1, "GET TO THE OTHER SIDE", Color.White, 1.3f, -1, Global.GAME.Scene, 0, 9);


			Global.WriteWordUI(CameraX + 110 + 100, CameraY + 80, "Press Enter to advance. -->", Color.Magenta, 1.0f, -1, Global.GAME.Scene, 0, 7);
			Global.WriteWordUI(CameraX + 110 - 1 + 100, CameraY + 80 - 1, "Press Enter to advance. -->", Color.White, 1.0f, -1, Global.GAME.Scene, 0, 7);
		}

		/// <summary>
		/// Swaps the first page's text for the second but keeps the box, since only RemoveText runs
		/// here.
		/// </summary>
		public void Tutorial2()
		{
			RemoveText();

			Global.WriteWordUI(CameraX + 110 + 100, CameraY - 80, "Will you make it?", Color.Orange, 1.0f, -1, Global.GAME.Scene, 0, 7);
			Global.WriteWordUI(CameraX + 110 - 1 + 100, CameraY - 80 - 1, "Will you make it?", Color.White, 1.0f, -1, Global.GAME.Scene, 0, 7);
			
			Global.WriteWordUI(CameraX + 110 + 100, CameraY - 5, "The dark green grass path", Color.Green, 1.0f, -1, Global.GAME.Scene, 0, 7);
			Global.WriteWordUI(CameraX + 110 - 1 + 100, CameraY - 5 - 1, "The dark green grass path", Color.White, 1.0f, -1, Global.GAME.Scene, 0, 7);

			Global.WriteWordUI(CameraX + 115 + 100, CameraY + 5, "should guide you across.", Color.Green, 1.0f, -1, Global.GAME.Scene, 0, 7);
			Global.WriteWordUI(CameraX + 115 - 1 + 100, CameraY + 5 - 1, "should guide you across.", Color.White, 1.0f, -1, Global.GAME.Scene, 0, 7);


			Global.WriteWordUI(CameraX + 110 + 100, CameraY + 80, "Press Enter to advance. -->", Color.Magenta, 1.0f, -1, Global.GAME.Scene, 0, 7);
			Global.WriteWordUI(CameraX + 110 - 1 + 100, CameraY + 80 - 1, "Press Enter to advance. -->", Color.White, 1.0f, -1, Global.GAME.Scene, 0, 7);
		}

		/// <summary>
		/// Removes every NumbersUI entity in this scene; Tutorial2 and the closing press call it
		/// before writing or taking down a page.
		/// </summary>
		public void RemoveText()
		{
			List<NumbersUI> lists = GetEntities<NumbersUI>();
			foreach (var item in lists)
				item.RemoveSelf();
		}

		public override void Render()
		{
			base.Render();
		}
	}
}
