/*
 * Builds and runs level 6 much as level 5 does. The constructor loads the Tiled map into four
 * tilemaps and a collision grid, then spawns the player, a row of silver bells, two rows of houses
 * and lampposts, and the score, level and health labels. Update runs a two-page tutorial on flag
 * fields that Start or left-click advance, keeping the player frozen until the last page closes.
 * That press spawns one wolf and starts a timer that adds a car at x 1410 every 50 updates.
 * Reaching x 1440 swaps in the transition to level 7.
 */
using Otter;
using System.Collections.Generic;
using TiledSharp;
using Zilch.entities;
using Zilch.UI;
using Zilch.Utilities;

namespace Zilch.Scenes
{
	class Forest6 : Scene
	{
		public TmxMap tmxMap = new TmxMap("assets/gfx/maps/forest6.tmx");
		public GridCollider grid = null;

		/// <summary>
		/// All four tilemaps share one tileset and the 4320 by 2880 size from the constants below;
		/// each one is filled from its own named map layer.
		/// </summary>
		public Tilemap layerOne = new Tilemap("assets/gfx/maps/ForestTiles.png", _width, _height, Global.GRID_WIDTH, Global.GRID_HEIGHT);
		public Tilemap layerTwo = new Tilemap("assets/gfx/maps/ForestTiles.png", _width, _height, Global.GRID_WIDTH, Global.GRID_HEIGHT);
		public Tilemap layerThree = new Tilemap("assets/gfx/maps/ForestTiles.png", _width, _height, Global.GRID_WIDTH, Global.GRID_HEIGHT);
		public Tilemap layerFour = new Tilemap("assets/gfx/maps/ForestTiles.png", _width, _height, Global.GRID_WIDTH, Global.GRID_HEIGHT);


		public const int _width = 240 * 18;
		public const int _height = 160 * 18;

		/// <summary>
		/// _isT1 shows page one once, _one and _two each take a press, _isT2 queues page two, and
		/// _three waits for the closing press.
		/// </summary>
		bool _isT1 = true;
		bool _isT2;
		bool _two;
		bool _three;
		bool _one = true;
		/// <summary>
		/// Gates the car timer. Only the press that closes page two sets it, so without the
		/// tutorial no cars appear.
		/// </summary>
		bool _isTutorialDone;
		/// <summary>
		/// Counts down one per update between cars; the starting 50 also delays the first car.
		/// </summary>
		int _timer = 50;

		public Forest6()
		{
			grid = new GridCollider(_width, _height, Global.GRID_WIDTH, Global.GRID_HEIGHT, 0);
			Entity g = new Entity(0, 0, null, grid);
			Add(g);

			// Reads indexes 3 down to 0, so the map must have at least four layers; layerOne takes
			// the last layer's name.
			layerOne.DefaultLayerName = tmxMap.Layers[3].Name;
			layerTwo.DefaultLayerName = tmxMap.Layers[2].Name;
			layerThree.DefaultLayerName = tmxMap.Layers[1].Name;
			layerFour.DefaultLayerName = tmxMap.Layers[0].Name;

			for (int i = 0; i < tmxMap.Layers.Count; i++)
			{
				// Depth is Count - i, so with four layers the first gets 4 and the last 1; any
				// layer whose name is not Layer 1 to 3 is put in layerFour.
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
						// Row-major order: on a map 80 wide, column 3 of row 2 is index 2*80+3 =
						// 163.
						int index = k * tmxMap.Width + j;

						if (tmxLayer.Name == "Layer 1")
						{
							// Gid 0 is an empty TMX cell and is skipped; Gid - 1 maps Gid 1 to the
							// tileset's first tile.
							if (tmxLayer.Tiles[index].Gid != 0)
								layerOne.SetTile(j, k, tmxLayer.Tiles[index].Gid - 1, tmxLayer.Name);

							// Collision comes only from Layer 1; tiles on the other layers are
							// scenery.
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
			// Added from layerFour to layerOne, the reverse of the map's layer order.
			AddGraphic(layerFour);
			AddGraphic(layerThree);
			AddGraphic(layerTwo);
			AddGraphic(layerOne);

			Add(new Player(80, 480));


			// 48 bells, 30 apart from 0 to 1410, at y 440 rather than level 5's 480.
			for (int i = 0; i < 1440; i += 30)
			{
				Add(new SilverBell(i, 440));
			}

			// Each row holds twelve houses at x 0 to 1320, 120 apart; the lampposts use the same
			// spacing, starting 25 in on the upper row and 50 in on the lower, twelve in each row.
			for (int i = 0; i < 1440; i += 120)
			{
				Add(new House(i, 360));
			}

			for (int i = 25; i < 1440; i += 120)
			{
				Add(new Lampost(i, 370));
			}

			for (int i = 0; i < 1440; i += 120)
			{
				Add(new House(i, 570));
			}

			for (int i = 50; i < 1440; i += 120)
			{
				Add(new Lampost(i, 540));
			}

			//  Write UI
			Global.WriteWord(200, 10, "Score:", Color.Orange, 2, -100, this, 0, 15);
			Global.WriteWord(199, 9, "Score:", Color.White, 2, -100, this, 0, 15);
			Add(new Zilch.UI.Score(80, 5));
			// Each label is drawn twice: once in colour and once in white, one unit up and to the
			// left.
			Global.WriteWord(10, 10, "Level:", Color.Green, 2, -100, this, 0, 15);
			Global.WriteWord(9, 9, "Level:", Color.White, 2, -100, this, 0, 15);
			Global.WriteWord(120, 10, "6", Color.Green, 2, -100, this, 0, 15);
			Global.WriteWord(119, 9, "6", Color.White, 2, -100, this, 0, 15);

			Global.WriteWord(450, 10, "Health:", Color.Red, 2, -100, this, 0, 15);
			Global.WriteWord(449, 9, "Health:", Color.White, 2, -100, this, 0, 15);
			Add(new Zilch.UI.Health(300, 5));


			// This raises the unlocked count to at least 6, so replaying the level keeps later
			// levels unlocked.
			Global.LevelsUnlocked = System.Math.Max(Global.LevelsUnlocked, 6);
		}

		public override void Update()
		{
			base.Update();

			Controller controller = Global.PlayerSession.Controller;

			if (Global.IsTutorial)
			{
				// Runs on the first Update only: it shows page one, arms _two and freezes the
				// player until the closing press.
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

			#region Pressing Enter

			// The first press clears _one, and the _two check below sees the same press in the
			// same frame, so both drop at once and the pop plays twice. Page two then appears on
			// the next Update through _isT2.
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

			// The closing press removes the page text and boxes, adds a single wolf at 400,10 with
			// a growl, unfreezes the player and starts the car timer.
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
				Add(new Wolf(400, 10));
				SoundManager.PlayRequestedSound("_growl", 1f);
				SoundManager.PlayRequestedSound("_pop", 1f);

				Player.IsFrozen = false;
				_isTutorialDone = true;
			}
			#endregion


			// The spawn check runs before the decrement. After a spawn resets _timer to 50, it
			// drops to 49 that same frame and reaches 0 forty-nine updates later, giving one car
			// every 50 updates. The first car comes 50 updates after the closing press, since
			// _isTutorialDone is set earlier in that same Update.
			if (_timer <= 0 && _isTutorialDone)
			{
				_timer = 50;
				Add(new Car(1410, 480, false));
			}

			if (_timer > 0 && _isTutorialDone)
				_timer--;


			// A PlayerX of 1440 or more swaps this scene for the transition into level 7.
			if (Global.PlayerX >= 1440)
			{
				Global.GAME.RemoveScene();
				Global.GAME.AddScene(new TransitionLevel(7));
			}
		}

		/// <summary>
		/// Page one: the box at 100,100 and the text lines, each placed relative to the camera at
		/// the time of the call and written into Global.GAME.Scene.
		/// </summary>
		public void Tutorial()
		{

			Add(new UIBoxBorder(100, 100));
			Add(new UIBox(100, 100, 200, 200, 200, 150, Color.Black));

			Global.WriteWordUI(CameraX + 110 + 100, CameraY - 80, "A ROAD", Color.Orange, 1.5f, -1, Global.GAME.Scene, 0, 9);
			Global.WriteWordUI(CameraX + 110 - 1 + 100, CameraY - 80 - 1, "A ROAD", Color.White, 1.5f, -1, Global.GAME.Scene, 0, 9);

			Global.WriteWordUI(CameraX + 120 + 100, CameraY - 60, "I wonder what that", Color.Orange, 1.0f, -1, Global.GAME.Scene, 0, 7);
			Global.WriteWordUI(CameraX + 120 - 1 + 100, CameraY - 60 - 1, "I wonder what that", Color.White, 1.0f, -1, Global.GAME.Scene, 0, 7);

			Global.WriteWordUI(CameraX + 110 + 100, CameraY - 40, "even means", Color.Orange, 1.5f, -1, Global.GAME.Scene, 0, 9);
			Global.WriteWordUI(CameraX + 110 - 1 + 100, CameraY - 40 - 1, "even means", Color.White, 1.5f, -1, Global.GAME.Scene, 0, 9);

			Global.WriteWordUI(CameraX + 105 + 100, CameraY - 25, "GET TO THE OTHER SIDE", Color.Blue, 1.3f, -1, Global.GAME.Scene, 0, 9);
			Global.WriteWordUI(CameraX + 105 - 1 + 100, CameraY - 25 - 1, "GET TO THE OTHER SIDE", Color.White, 1.3f, -1, Global.GAME.Scene, 0, 9);

			Global.WriteWordUI(CameraX + 110 + 100, CameraY - 10, "Does that mean", Color.Orange, 1.0f, -1, Global.GAME.Scene, 0, 7);
			Global.WriteWordUI(CameraX + 110 - 1 + 100, CameraY - 10 - 1, "Does that mean", Color.White, 1.0f, -1, Global.GAME.Scene, 0, 7);

			Global.WriteWordUI(CameraX + 110 + 100, CameraY + 0, "I'm finally getting somewhere?", Color.Orange, 1.0f, -1, Global.GAME.Scene, 0, 7);
			Global.WriteWordUI(CameraX + 110 - 1 + 100, CameraY + 0 - 1, "I'm finally getting somewhere?", Color.White, 1.0f, -1, Global.GAME.Scene, 0, 7);


			Global.WriteWordUI(CameraX + 110 + 100, CameraY + 80, "Press Enter to advance. -->", Color.Magenta, 1.0f, -1, Global.GAME.Scene, 0, 7);
			Global.WriteWordUI(CameraX + 110 - 1 + 100, CameraY + 80 - 1, "Press Enter to advance. -->", Color.White, 1.0f, -1, Global.GAME.Scene, 0, 7);
		}

		/// <summary>
		/// Keeps the box from page one and replaces only its text, since RemoveText leaves UIBox
		/// and UIBoxBorder in place.
		/// </summary>
		public void Tutorial2()
		{
			RemoveText();

			Global.WriteWordUI(CameraX + 110 + 100, CameraY - 80, "This one is going to be", Color.Orange, 1.0f, -1, Global.GAME.Scene, 0, 7);
			Global.WriteWordUI(CameraX + 110 - 1 + 100, CameraY - 80 - 1, "This one is going to be", Color.White, 1.0f, -1, Global.GAME.Scene, 0, 7);

			Global.WriteWordUI(CameraX + 115 + 100, CameraY - 70, "really easy.", Color.Orange, 1.0f, -1, Global.GAME.Scene, 0, 7);
			Global.WriteWordUI(CameraX + 115 - 1 + 100, CameraY - 70 - 1, "really easy.", Color.White, 1.0f, -1, Global.GAME.Scene, 0, 7);

			Global.WriteWordUI(CameraX + 110 + 100, CameraY - 50, "I just know it.", Color.Orange, 1.0f, -1, Global.GAME.Scene, 0, 7);
			Global.WriteWordUI(CameraX + 110 - 1 + 100, CameraY - 50 - 1, "I just know it.", Color.White, 1.0f, -1, Global.GAME.Scene, 0, 7);

			Global.WriteWordUI(CameraX + 115 + 100, CameraY - 40, "There can't be anything", Color.Orange, 1.0f, -1, Global.GAME.Scene, 0, 7);
			Global.WriteWordUI(CameraX + 115 - 1 + 100, CameraY - 40 - 1, "There can't be anything", Color.White, 1.0f, -1, Global.GAME.Scene, 0, 7);

			Global.WriteWordUI(CameraX + 110 + 100, CameraY - 25, "That will kill me.", Color.Blue, 1.0f, -1, Global.GAME.Scene, 0, 7);
			Global.WriteWordUI(CameraX + 110 - 1 + 100, CameraY - 25 - 1, "That will kill me.", Color.White, 1.0f, -1, Global.GAME.Scene, 0, 7);

			Global.WriteWordUI(CameraX + 110 + 100, CameraY - 5, "The dark green grass path", Color.Green, 1.0f, -1, Global.GAME.Scene, 0, 7);
			Global.WriteWordUI(CameraX + 110 - 1 + 100, CameraY - 5 - 1, "The dark green grass path", Color.White, 1.0f, -1, Global.GAME.Scene, 0, 7);

			Global.WriteWordUI(CameraX + 115 + 100, CameraY + 5, "should guide you across.", Color.Green, 1.0f, -1, Global.GAME.Scene, 0, 7);
			Global.WriteWordUI(CameraX + 115 - 1 + 100, CameraY + 5 - 1, "should guide you across.", Color.White, 1.0f, -1, Global.GAME.Scene, 0, 7);


			Global.WriteWordUI(CameraX + 110 + 100, CameraY + 80, "Press Enter to advance. -->", Color.Magenta, 1.0f, -1, Global.GAME.Scene, 0, 7);
			Global.WriteWordUI(CameraX + 110 - 1 + 100, CameraY + 80 - 1, "Press Enter to advance. -->", Color.White, 1.0f, -1, Global.GAME.Scene, 0, 7);
		}

		/// <summary>
		/// Removes every NumbersUI entity in this scene; both the page change and the closing press
		/// rely on it to take down the earlier text.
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
