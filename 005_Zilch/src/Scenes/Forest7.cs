/*
 * Builds and runs level 7. The constructor loads a Tiled map into four tilemaps and a collision
 * grid, then places the player, the scenery and the HUD, and raises the unlocked-level count.
 * Update drives a press-to-advance tutorial through boolean flags. Only after its last step does
 * it unfreeze the player, spawn wolves and let two timers start sending cars. The tutorial pages
 * are drawn relative to the camera, and RemoveText clears them between pages. Reaching x 1440
 * swaps this scene for the level 8 transition.
 */
using Otter;
using System.Linq;
using Zilch.entities;
using Zilch.UI;
using Zilch.Utilities;
using TiledSharp;

namespace Zilch.Scenes
{
    class Forest7 : Scene
    {
		/// <summary>
		/// Parsed when the scene is built. The constructor reads Layers[0] to Layers[3] by index,
		/// so the map must hold at least four layers.
		/// </summary>
		public TmxMap tmxMap = new TmxMap("assets/gfx/maps/forest7.tmx");
		/// <summary>
		/// Assigned in the constructor and filled only from nonempty "Layer 1" cells.
		/// </summary>
		public GridCollider grid = null;

		#region Assets

		/// <summary>
		/// All four tilemaps share one tileset image and the full scene size (_width by _height),
		/// cut into Global.GRID_WIDTH by Global.GRID_HEIGHT cells.
		/// </summary>
		public Tilemap layerOne = new Tilemap("assets/gfx/maps/ForestTiles.png", _width, _height, Global.GRID_WIDTH, Global.GRID_HEIGHT);
		public Tilemap layerTwo = new Tilemap("assets/gfx/maps/ForestTiles.png", _width, _height, Global.GRID_WIDTH, Global.GRID_HEIGHT);
		public Tilemap layerThree = new Tilemap("assets/gfx/maps/ForestTiles.png", _width, _height, Global.GRID_WIDTH, Global.GRID_HEIGHT);
		public Tilemap layerFour = new Tilemap("assets/gfx/maps/ForestTiles.png", _width, _height, Global.GRID_WIDTH, Global.GRID_HEIGHT);


		#endregion


		/// <summary>
		/// Frames until the next wave of downward cars. Because it starts at 0, the first wave
		/// appears on the same frame the tutorial ends.
		/// </summary>
		int _timerY = 0;

		/// <summary>
		/// Each of these fires one tutorial page, once, on the frame it is seen true.
		/// </summary>
		private bool _isT1 = true;
		private bool _isT2 = false;

		/// <summary>
		/// These gate the Start/click handling in Update. Each is cleared by the press it handles,
		/// so no stage's handler runs twice.
		/// </summary>
		private bool _one = true;
		private bool _two = false;
		private bool _three = false;


		/// <summary>
		/// Frames until the next horizontal car. It is seeded randomly, so the first car's delay
		/// varies from visit to visit.
		/// </summary>
		private int _timer = Otter.Rand.Int(30, 100);

		/// <summary>
		/// Set by the final tutorial press. Both car timers stay idle until then.
		/// </summary>
		private bool _isTutorialDone = false;



		public Forest7() : base(0, 0)
		{
			///// MAP GRID
			grid = new GridCollider(_width, _height, Global.GRID_WIDTH, Global.GRID_HEIGHT, 0);
			// The collider is wrapped in an entity at (0, 0), so grid cells sit at the same origin
			// as the tilemaps.
			var g = new Entity(0, 0, null, grid);
			Add(g);

			// Here tilemaps are paired with layers by reverse index, while the loop below pairs
			// them by name. The two agree only when the file lists Layer 3, Layer 2 and Layer 1 at
			// indexes 1, 2 and 3.
			layerOne.DefaultLayerName = tmxMap.Layers[3].Name;
			layerTwo.DefaultLayerName = tmxMap.Layers[2].Name;
			layerThree.DefaultLayerName = tmxMap.Layers[1].Name;
			layerFour.DefaultLayerName = tmxMap.Layers[0].Name;



			// Each layer is registered under its own name with depth Count - i, so with four
			// layers the first gets 4 and the last gets 1. Any name other than Layer 1 to 3 goes
			// to layerFour.
			for (int i = 0; i < tmxMap.Layers.Count; i++)
			{
				var l = tmxMap.Layers[i];

				if (l.Name == "Layer 1")
				{
					layerOne.AddLayer(l.Name, tmxMap.Layers.Count - i);
				}
				else if (l.Name == "Layer 2")
				{
					layerTwo.AddLayer(l.Name, tmxMap.Layers.Count - i);
				}
				else if (l.Name == "Layer 3")
				{
					layerThree.AddLayer(l.Name, tmxMap.Layers.Count - i);
				}
				else
				{
					layerFour.AddLayer(l.Name, tmxMap.Layers.Count - i);
				}

				for (int x = 0; x < tmxMap.Width; x++)
					for (int y = 0; y < tmxMap.Height; y++)
					{
						// Tiles are stored row by row, so cell (x, y) is at y * Width + x. In a
						// 60-wide map, cell (5, 2) is index 125.
						int id = y * tmxMap.Width + x;

						if (l.Name == "Layer 1")
						{
							//*** IMPORTANT NOTE: tiles start at [0] NOT [1] therefore
							// we subtract 1 from the gid to avoid offsetting 1 tile spot. 
							if (l.Tiles[id].Gid != 0)
								layerOne.SetTile(x, y, l.Tiles[id].Gid - 1, l.Name);

							// Only nonempty Layer 1 cells become solid. The other layers are drawn
							// but never collide.
							if (l.Tiles[id].Gid != 0)
								grid.SetTile(x, y);
						}
						else if (l.Name == "Layer 2")
						{
							if (l.Tiles[id].Gid != 0)
								layerTwo.SetTile(x, y, l.Tiles[id].Gid - 1, l.Name);
						}
						else if (l.Name == "Layer 3")
						{

							if (l.Tiles[id].Gid != 0)
								layerThree.SetTile(x, y, l.Tiles[id].Gid - 1, l.Name);
						}
						else
						{
							// Empty cells are skipped here too, as on the other layers.
							if (l.Tiles[id].Gid != 0)
								layerFour.SetTile(x, y, l.Tiles[id].Gid - 1, l.Name);
						}
					}

			}
			AddGraphic(layerFour);
			AddGraphic(layerThree);
			AddGraphic(layerTwo);
			AddGraphic(layerOne);



			// 20 * 24 = 480 is the same y the horizontal cars use, so the player starts in their
			// lane.
			Add(new Player(80, 20 * 24));

			// One SilverBell every 50 px from x 0 to 1400, which gives 29 at y 440.
			for (int i = 0; i < 1440; i += 50)
			{
				Add(new SilverBell(i, 20 * 22));
			}

			// Two rows of 12 houses each, at x 0 to 1320 spaced 120 apart, at y 360 and 570. Each
			// row gets 12 lamposts offset by 25 or 50 px.
			for (int i = 0; i < 1440; i += 120)
			{
				Add(new House(i, 24 * 15));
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



			// Each label is written twice, the second copy one pixel up and left in white. 16 / 8
			// is integer division and passes 2; 5 * 3 passes 15.
			Global.WriteWord(10 * 10 * 2, 10 * 1, "Score:", Color.Orange, 16 / 8, -100, this, 0, 5 * 3);
			Global.WriteWord(10 * 10 * 2 - 1, 10 * 1 - 1, "Score:", Color.White, 16 / 8, -100, this, 0, 5 * 3);
			Add(new Score(4 * 10 * 2, 5));

			Global.WriteWord(10 * 1, 10 * 1, "Level:", Color.Green, 16 / 8, -100, this, 0, 5 * 3);
			Global.WriteWord(10 * 1 - 1, 10 * 1 - 1, "Level:", Color.White, 16 / 8, -100, this, 0, 5 * 3);
			Global.WriteWord(6 * 10 * 2, 10 * 1, "7" , Color.Green, 16 / 8, -100, this, 0, 5 * 3);
			Global.WriteWord(6 * 10 * 2 - 1, 10 * 1 - 1, "7" , Color.White, 16 / 8, -100, this, 0, 5 * 3);

			Global.WriteWord(22.5f * 10 * 2, 10 * 1, "Health:", Color.Red, 16 / 8, -100, this, 0, 5 * 3);
			Global.WriteWord(22.5f * 10 * 2 - 1, 10 * 1 - 1, "Health:", Color.White, 16 / 8, -100, this, 0, 5 * 3);
			Add(new Health(15 * 10 * 2, 5));


			// Entering this scene raises the unlocked count to at least 7.
			Global.LevelsUnlocked = System.Math.Max(Global.LevelsUnlocked, 7);
		}



		public override void Update()
		{
			base.Update();

			var controller = Global.PlayerSession.Controller;


			// This block runs before the button checks, so the press that sets _isT2 shows
			// Tutorial2 on the next frame. On the first frame it shows page one and freezes the
			// player. _three, and through it _isTutorialDone and both car timers, is set only
			// here.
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



			// By the first press, _one and _two are both true, so this check and the next one both
			// clear in the same frame, and page two is queued.
			if ((controller.Button("Start").Pressed || controller.Button("LeftMouseClick").Pressed) && _one)
			{
				_one = false;
				_isT2 = true;
				SoundManager.PlayRequestedSound("_pop");
			}

			if ((controller.Button("Start").Pressed || controller.Button("LeftMouseClick").Pressed) && _two)
			{
				_two = false;
				SoundManager.PlayRequestedSound("_pop");
			}

			// The third press removes the text, the box and the border. It then spawns five wolves
			// at random points with x between 300 and 1440 and y between 0 and 960, and unfreezes
			// the player.
			if ((controller.Button("Start").Pressed || controller.Button("LeftMouseClick").Pressed) && _three)
			{
				_three = false;
				RemoveText();
				var borders = GetEntities<UIBoxBorder>();
				foreach (var b in borders)
				{
					b.RemoveSelf();
				}
				var boxes = GetEntities<UIBox>();
				foreach (var b in boxes)
				{
					b.RemoveSelf();
				}


				for (int i = 0; i < 5; i++)
				{
					Add(new Wolf(Rand.Int(300, 1440), Rand.Int(0, 960)));
				}
				SoundManager.PlayRequestedSound("_growl");
				SoundManager.PlayRequestedSound("_pop");
				Player.IsFrozen = false;
				_isTutorialDone = true;
			}


			//start 

			if (_timer <= 0 && _isTutorialDone)
			{
				_timer = Rand.Int(30, 100);
				Add(new Car(1400, 20 * 24, false));
			}
			if (_timer > 0 && _isTutorialDone)
				_timer--;



			// Five downward cars enter at fixed columns from y -30, above the top edge. They
			// repeat every 10 to 60 frames, with the same reset-then-decrement timing.
			if (_timerY <= 0 && _isTutorialDone)
			{
				_timerY = Rand.Int(10, 60);
				Add(new CarDown(179, -30, false));
				Add(new CarDown(372, -30f, false));
				Add(new CarDown(628, -30, false));
				Add(new CarDown(1029, -30, false));
				Add(new CarDown(1239, -30, false));
			}
			if (_timerY > 0 && _isTutorialDone)
				_timerY--;


			//end 

			if (Global.PlayerX >= 1440)
			{
				Game.RemoveScene();
				Game.AddScene(new TransitionLevel(8));

			}
		}//update


		/// <summary>
		/// Page one sits in a box at (100, 100). Text positions are computed from CameraX and
		/// CameraY at the moment of the call.
		/// </summary>
		public void Tutorial()
		{
			Add(new UIBoxBorder(10 * 10, 10 * 10));
			Add(new UIBox(10 * 10, 10 * 10, 10 * 20, 10 * 20, 200, 150, Color.Black));

			//level begings
			Global.WriteWordUI(CameraX + 3 * 10 * 7, CameraY - 8 * 10, "We've discovered a town", Color.Orange, 1.5f, -1, Game.Scene, 0, 9);
			Global.WriteWordUI(CameraX + 3 * 10 * 7-1, CameraY - 8 * 10-1, "We've discovered a town", Color.White, 1.5f, -1, Game.Scene, 0, 9);
			Global.WriteWordUI(CameraX + 3 * 10 * 7 + 1 * 10, CameraY - 6 * 10, "with more cars.", Color.Orange, 16 / 16, -1, Game.Scene, 0, 7);
			Global.WriteWordUI(CameraX + 3 * 10 * 7+1 * 10-1, CameraY - 6 * 10-1, "with more cars.", Color.White, 16 / 16, -1, Game.Scene, 0, 7);


			Global.WriteWordUI(CameraX + 3 * 10 * 7, CameraY - 4 * 10, "OUCH!", Color.Orange, 1.5f, -1, Game.Scene, 0, 9);
			Global.WriteWordUI(CameraX + 3 * 10 * 7-1, CameraY - 4 * 10-1, "OUCH!", Color.White, 1.5f, -1, Game.Scene, 0, 9);

			Global.WriteWordUI(CameraX + 3 * 10 * 7 - 5, CameraY - 2.5f * 10, "GET TO THE OTHER SIDE", Color.Blue, 1.3f, -1, Game.Scene, 0, 9);
			Global.WriteWordUI(CameraX + 3 * 10 * 7 - 5 - 1, CameraY - 2.5f * 10 -1, "GET TO THE OTHER SIDE", Color.White, 1.3f, -1, Game.Scene, 0, 9);


			Global.WriteWordUI(CameraX + 3 * 10 * 7, CameraY + 8 * 10, "Press Enter to advance. -->", Color.Magenta, 16 / 16, -1, Game.Scene, 0, 7);
			Global.WriteWordUI(CameraX + 3 * 10 * 7-1, CameraY + 8 * 10 -1, "Press Enter to advance. -->", Color.White, 16 / 16, -1, Game.Scene, 0, 7);
		}

		/// <summary>
		/// Swaps the text for page two but keeps the box and border, which only the final press
		/// removes.
		/// </summary>
		public void Tutorial2()
		{
			RemoveText();

			//level begings
			Global.WriteWordUI(CameraX + 3 * 10 * 7, CameraY - 8 * 10, "Will you make it?", Color.Orange, 16 / 16, -1, Game.Scene, 0, 7);
			Global.WriteWordUI(CameraX + 3 * 10 * 7-1, CameraY - 8 * 10-1, "Will you make it?", Color.White, 16 / 16, -1, Game.Scene, 0, 7);
			Global.WriteWordUI(CameraX + 3 * 10 * 7, CameraY - 5 * 10, "Yeah, probably.", Color.Orange, 16 / 16, -1, Game.Scene, 0, 7);
			Global.WriteWordUI(CameraX + 3 * 10 * 7-1, CameraY - 5 * 10-1, "Yeah, probably.", Color.White, 16 / 16, -1, Game.Scene, 0, 7);


			Global.WriteWordUI(CameraX + 3 * 10 * 7 + 5, CameraY - 4 * 10, "You made it this far.", Color.Orange, 16 / 16, -1, Game.Scene, 0, 7);
			Global.WriteWordUI(CameraX + 3 * 10 * 7 + 5 -1, CameraY - 4 * 10 -1, "You made it this far.", Color.White, 16 / 16, -1, Game.Scene, 0, 7);

			Global.WriteWordUI(CameraX + 3 * 10 * 7, CameraY - 2.5f * 10, "'Shrug'", Color.Blue, 16 / 16, -1, Game.Scene, 0, 7);
			Global.WriteWordUI(CameraX + 3 * 10 * 7-1, CameraY - 2.5f * 10-1, "'Shrug'", Color.White, 16 / 16, -1, Game.Scene, 0, 7);


			Global.WriteWordUI(CameraX + 3 * 10 * 7, CameraY - .5f * 10f, "The dark green grass path", Color.Green, 16 / 16, -1, Game.Scene, 0, 7);
			Global.WriteWordUI(CameraX + 3 * 10 * 7-1, CameraY - .5f * 10f-1, "The dark green grass path", Color.White, 16 / 16, -1, Game.Scene, 0, 7);
			Global.WriteWordUI(CameraX + 3 * 10 * 7 + 5, CameraY + .5f * 10, "should guide you across.", Color.Green, 16 / 16, -1, Game.Scene, 0, 7);
			Global.WriteWordUI(CameraX + 3 * 10 * 7 + 5 - 1, CameraY + .5f * 10 - 1, "should guide you across.", Color.White, 16 / 16, -1, Game.Scene, 0, 7);


			Global.WriteWordUI(CameraX + 3 * 10 * 7, CameraY + 8 * 10, "Press Enter to advance. -->", Color.Magenta, 16 / 16, -1, Game.Scene, 0, 7);
			Global.WriteWordUI(CameraX + 3 * 10 * 7-1, CameraY + 8 * 10-1, "Press Enter to advance. -->", Color.White, 16 / 16, -1, Game.Scene, 0, 7);
		}


		/// <summary>
		/// Removes every NumbersUI entity in the scene, whichever call created it.
		/// </summary>
		public void RemoveText()
		{
			var numbers = GetEntities<NumbersUI>();

			foreach (NumbersUI n in numbers)
			{
				n.RemoveSelf();
			}
		}



		public override void Render()
		{
			base.Render();
		}

		/// <summary>
		/// Scene size in pixels is 4320 by 2880. Being constants, these can be used by the field
		/// initializers above although they are declared last.
		/// </summary>
		public const int _width = 1440 * 3, _height = 24 * 10 * 12;
	}//main class.
}//namespace.
