/*
 * Builds and runs level 8. The constructor loads a Tiled map into four tilemaps and a collision
 * grid, then places the player, lamposts, a dense line of SilverBells, houses at random heights,
 * twenty clustered Grandma entities and the HUD. Update steps through a press-to-advance tutorial
 * kept in boolean flags. Its last step unfreezes the player, adds one wolf and starts two timers.
 * One timer sends four horizontal cars per tick, two from each side; the other sends a wave of
 * downward cars. Reaching x 1440 replaces the scene with the level 9 transition.
 */
using Otter;
using System.Linq;
using Zilch.entities;
using Zilch.UI;
using Zilch.Utilities;
using TiledSharp;

namespace Zilch.Scenes
{
    class Forest8 : Scene
    {
		/// <summary>
		/// Loaded when the scene is constructed. Layers[3] is read by index below, so the file
		/// needs at least four layers.
		/// </summary>
		public TmxMap tmxMap = new TmxMap("assets/gfx/maps/forest8.tmx");
		/// <summary>
		/// Filled in the constructor from nonempty "Layer 1" cells only.
		/// </summary>
		public GridCollider grid = null;

		#region Assets

		/// <summary>
		/// Each tilemap covers the whole scene (_width by _height pixels) with cells of
		/// Global.GRID_WIDTH by Global.GRID_HEIGHT, all cut from the same tileset image.
		/// </summary>
		public Tilemap layerOne = new Tilemap("assets/gfx/maps/ForestTiles.png", _width, _height, Global.GRID_WIDTH, Global.GRID_HEIGHT);
		public Tilemap layerTwo = new Tilemap("assets/gfx/maps/ForestTiles.png", _width, _height, Global.GRID_WIDTH, Global.GRID_HEIGHT);
		public Tilemap layerThree = new Tilemap("assets/gfx/maps/ForestTiles.png", _width, _height, Global.GRID_WIDTH, Global.GRID_HEIGHT);
		public Tilemap layerFour = new Tilemap("assets/gfx/maps/ForestTiles.png", _width, _height, Global.GRID_WIDTH, Global.GRID_HEIGHT);


		#endregion


		/// <summary>
		/// Downward-car timer. Starting at 0, it fires on the very frame the tutorial finishes.
		/// </summary>
		int _timerY = 0;

		/// <summary>
		/// One-shot triggers for the two tutorial pages.
		/// </summary>
		private bool _isT1 = true;
		private bool _isT2 = false;

		/// <summary>
		/// Input stages for Start or left click. Each handler clears its own flag, so it runs at
		/// most once.
		/// </summary>
		private bool _one = true;
		private bool _two = false;
		private bool _three = false;

		/// <summary>
		/// Horizontal-car timer, randomly seeded so the first batch's delay differs from run to
		/// run.
		/// </summary>
		private int _timer = Otter.Rand.Int(30, 100);

		/// <summary>
		/// Gates both car timers. Only the final tutorial press sets it.
		/// </summary>
		private bool _isTutorialDone = false;


		public Forest8() : base(0, 0)
		{
			///// MAP GRID
			grid = new GridCollider(_width, _height, Global.GRID_WIDTH, Global.GRID_HEIGHT, 0);
			// Placing the collider's entity at the origin keeps grid cells aligned with the
			// tilemaps.
			var g = new Entity(0, 0, null, grid);
			Add(g);

			// These index-based names match the name-based routing below only when the file stores
			// Layer 3, Layer 2 and Layer 1 at indexes 1 to 3.
			layerOne.DefaultLayerName = tmxMap.Layers[3].Name;
			layerTwo.DefaultLayerName = tmxMap.Layers[2].Name;
			layerThree.DefaultLayerName = tmxMap.Layers[1].Name;
			layerFour.DefaultLayerName = tmxMap.Layers[0].Name;



			// Layers are routed by name, and any unmatched name lands in layerFour. The depth
			// Count - i gives the first listed layer the highest value, e.g. 4, 3, 2, 1 for four
			// layers.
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
						// Row-major index: in a map 60 tiles wide, cell (5, 2) is 2 * 60 + 5 =
						// 125.
						int id = y * tmxMap.Width + x;

						if (l.Name == "Layer 1")
						{
							//*** IMPORTANT NOTE: tiles start at [0] NOT [1] therefore
							// we subtract 1 from the gid to avoid offsetting 1 tile spot. 
							if (l.Tiles[id].Gid != 0)
								layerOne.SetTile(x, y, l.Tiles[id].Gid - 1, l.Name);

							// Collision comes from Layer 1 alone. Tiles on the other three layers
							// are visual only.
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



			// The player starts at y 480, which is one of the lanes the horizontal cars use.
			Add(new Player(80, 20*24));

			// A SilverBell every 30 px from x 0 to 1410, 48 in all along y 480.
			for (int i = 0; i < 1440; i += 30)
			{
				Add(new SilverBell(i, 480));
			}

			// Twelve houses per row, 120 px apart. The upper row gets a random y between 0 and 360
			// and the lower row one between 570 and 960, so the layout changes on every visit.
			for (int i = 0; i < 1440; i += 120)
			{
				Add(new House(i, Rand.Int(0, 20*18)));
			}

			for (int i = 25; i < 1440; i += 120)
			{
				Add(new Lampost(i, 370));
			}

			for (int i = 0; i < 1440; i += 120)
			{
				Add(new House(i, Rand.Int(570, 24*20*2)));
			}

			for (int i = 50; i < 1440; i += 120)
			{
				Add(new Lampost(i, 540));
			}


			//random
			for (int i = 0; i < 20; i++)
			{
				// Twenty Grandma entities piled inside a 40 by 40 px area around (720, 480).
				Add(new Grandma(Rand.Int(700, 740), Rand.Int(460, 500)));
			}



			// Each HUD label is drawn twice, with the second copy one pixel up and left in white.
			// 16 / 8 evaluates to 2 with integer division.
			Global.WriteWord(10 * 10 * 2, 10 * 1, "Score:", Color.Orange, 16 / 8, -100, this, 0, 5 * 3);
			Global.WriteWord(10 * 10 * 2 - 1, 10 * 1 - 1, "Score:", Color.White, 16 / 8, -100, this, 0, 5 * 3);
			Add(new Score(4 * 10 * 2, 5));

			Global.WriteWord(10 * 1, 10 * 1, "Level:", Color.Green, 16 / 8, -100, this, 0, 5 * 3);
			Global.WriteWord(10 * 1 - 1, 10 * 1 - 1, "Level:", Color.White, 16 / 8, -100, this, 0, 5 * 3);
			Global.WriteWord(6 * 10 * 2, 10 * 1, "8", Color.Green, 16 / 8, -100, this, 0, 5 * 3);
			Global.WriteWord(6 * 10 * 2 - 1, 10 * 1 - 1, "8", Color.White, 16 / 8, -100, this, 0, 5 * 3);

			Global.WriteWord(22.5f * 10 * 2, 10 * 1, "Health:", Color.Red, 16 / 8, -100, this, 0, 5 * 3);
			Global.WriteWord(22.5f * 10 * 2 - 1, 10 * 1 - 1, "Health:", Color.White, 16 / 8, -100, this, 0, 5 * 3);
			Add(new Health(15 * 10 * 2, 5));


			// Entering this scene raises the unlocked count to at least 8.
			Global.LevelsUnlocked = System.Math.Max(Global.LevelsUnlocked, 8);

		}



		public override void Update()
		{
			base.Update();

			var controller = Global.PlayerSession.Controller;


			// Runs ahead of the button checks, so the press that sets _isT2 only shows page two on
			// the following frame. _three is set only here, so the finishing press and the car
			// timers all depend on this block.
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



			// By the first press both _one and _two are true, so this check and the next both
			// clear in that frame.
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

			// The finishing press tears down the text, border and box, adds a single wolf at (400,
			// 10), plays two sounds and unfreezes the player.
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


				Add(new Wolf(400, 10));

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
				Add(new Car(1400, 20*19, false));
				Add(new Car(-30, 20 * 22+10, true));
				Add(new Car(-30, 20 * 17+10, true));

			}
			if (_timer > 0 && _isTutorialDone)
				_timer--;



			// Each wave drops five cars at fixed columns from y -30, repeating every 10 to 60
			// frames.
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

			if (Global.PlayerX>= 1440)
			{
				Game.RemoveScene();
				Game.AddScene(new TransitionLevel(9));

			}
		}//update


		/// <summary>
		/// Draws page one in a box at (100, 100). Each line is placed from CameraX and CameraY as
		/// they are at the time of the call.
		/// </summary>
		public void Tutorial()
		{
			Add(new UIBoxBorder(10 * 10, 10 * 10));
			Add(new UIBox(10 * 10, 10 * 10, 10 * 20, 10 * 20, 200, 150, Color.Black));

			//level begings
			Global.WriteWordUI(CameraX + 3 * 10 * 7, CameraY - 8 * 10, "MORE city. Oh Bother.", Color.Orange, 1.5f, -1, Game.Scene, 0, 9);
			Global.WriteWordUI(CameraX + 3 * 10 * 7-1, CameraY - 8 * 10-1, "MORE city. Oh Bother.", Color.White , 1.5f, -1, Game.Scene, 0, 9);
			Global.WriteWordUI(CameraX + 3 * 10 * 7 + 1 * 10, CameraY - 6 * 10, "why?", Color.Orange, 16 / 16, -1, Game.Scene, 0, 7);
			Global.WriteWordUI(CameraX + 3 * 10 * 7+1 * 10-1, CameraY - 6 * 10-1, "why?", Color.White, 16 / 16, -1, Game.Scene, 0, 7);


			Global.WriteWordUI(CameraX + 3 * 10 * 7, CameraY - 4 * 10, "ARRRRRR", Color.Orange, 1.5f, -1, Game.Scene, 0, 9);
			Global.WriteWordUI(CameraX + 3 * 10 * 7 -1, CameraY - 4 * 10-1, "ARRRRRR", Color.White, 1.5f, -1, Game.Scene, 0, 9);

			Global.WriteWordUI(CameraX + 3 * 10 * 7 - 5, CameraY - 2.5f * 10, "GET TO THE OTHER SIDE", Color.Blue, 1.3f, -1, Game.Scene, 0, 9);
			Global.WriteWordUI(CameraX + 3 * 10 * 7 - 5 - 1, CameraY - 2.5f * 10-1, "GET TO THE OTHER SIDE", Color.White, 1.3f, -1, Game.Scene, 0, 9);


			Global.WriteWordUI(CameraX + 3 * 10 * 7, CameraY + 8 * 10, "Press Enter to advance. -->", Color.Magenta, 16 / 16, -1, Game.Scene, 0, 7);
			Global.WriteWordUI(CameraX + 3 * 10 * 7-1, CameraY + 8 * 10 -1, "Press Enter to advance. -->", Color.White, 16 / 16, -1, Game.Scene, 0, 7);
		}

		/// <summary>
		/// Clears page one's text first, while leaving the box and border for the finishing press
		/// to remove.
		/// </summary>
		public void Tutorial2()
		{
			RemoveText();

			//level begings
			Global.WriteWordUI(CameraX + 3 * 10 * 7, CameraY - 8 * 10, "Watch out for the water.", Color.Orange, 16 / 16, -1, Game.Scene, 0, 7);
			Global.WriteWordUI(CameraX + 3 * 10 * 7-1, CameraY - 8 * 10-1, "Watch out for the water.", Color.White, 16 / 16, -1, Game.Scene, 0, 7);
			Global.WriteWordUI(CameraX + 3 * 10 * 7+5, CameraY - 7 * 10, "and grandma.", Color.Orange, 16 / 16, -1, Game.Scene, 0, 7);
			Global.WriteWordUI(CameraX + 3 * 10 * 7-1+5, CameraY - 7 * 10-1, "and grandma.", Color.White, 16 / 16, -1, Game.Scene, 0, 7);

			Global.WriteWordUI(CameraX + 3 * 10 * 7 + 5, CameraY - 6 * 10, "Just kidding, grandma's fine.", Color.Magenta, 16 / 16, -1, Game.Scene, 0, 7);
			Global.WriteWordUI(CameraX + 3 * 10 * 7 + 5 - 1, CameraY - 6 * 10 - 1, "Just kidding, grandma's fine.", Color.White, 16 / 16, -1, Game.Scene, 0, 7);


			Global.WriteWordUI(CameraX + 3 * 10 * 7, CameraY - 5 * 10, "and incoming traffic.", Color.Orange, 16 / 16, -1, Game.Scene, 0, 7);
			Global.WriteWordUI(CameraX + 3 * 10 * 7-1, CameraY - 5 * 10-1, "and incoming traffic.", Color.White, 16 / 16, -1, Game.Scene, 0, 7);


			Global.WriteWordUI(CameraX + 3 * 10 * 7 + 5, CameraY - 4 * 10, "and outgoing traffic.", Color.Orange, 16 / 16, -1, Game.Scene, 0, 7);
			Global.WriteWordUI(CameraX + 3 * 10 * 7 + 5 -1, CameraY - 4 * 10 -1, "and outgoing traffic.", Color.White, 16 / 16, -1, Game.Scene, 0, 7);


			Global.WriteWordUI(CameraX + 3 * 10 * 7, CameraY - .5f * 10, "The dark green grass path", Color.Green, 16 / 16, -1, Game.Scene, 0, 7);
			Global.WriteWordUI(CameraX + 3 * 10 * 7-1, CameraY - .5f * 10-1, "The dark green grass path", Color.White, 16 / 16, -1, Game.Scene, 0, 7);
			Global.WriteWordUI(CameraX + 3 * 10 * 7 + 5, CameraY + .5f * 10, "should guide you across.", Color.Green, 16 / 16, -1, Game.Scene, 0, 7);
			Global.WriteWordUI(CameraX + 3 * 10 * 7 + 5 -1, CameraY + .5f * 10 -1, "should guide you across.", Color.White, 16 / 16, -1, Game.Scene, 0, 7);


			Global.WriteWordUI(CameraX + 3 * 10 * 7, CameraY + 8 * 10, "Press Enter to advance. -->",Color.Magenta , 16 / 16, -1, Game.Scene, 0, 7);
			Global.WriteWordUI(CameraX + 3 * 10 * 7-1, CameraY + 8 * 10-1, "Press Enter to advance. -->", Color.White, 16 / 16, -1, Game.Scene, 0, 7);
		}


		/// <summary>
		/// Removes every NumbersUI entity present, including any not made by the tutorial.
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
		/// 4320 by 2880 pixels. As constants, these are available to the tilemap initializers
		/// above.
		/// </summary>
		public const int _width = 1440 * 3, _height = 24 * 10 * 12;
	}//main class.
}//namespace.
