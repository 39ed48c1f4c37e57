using System;
using System.Linq;

using Otter;
using CyreNex.Scenes;
using CyreNex.Utilities;

namespace CyreNex.entities
{
	public class Oldman : Entity
	{
		#region Fields
		private Spritemap<string> _spriteMap;

		public static bool canPlayerCollide = true;

		// meant for checking if legin needs to change when changing animation
		private Boolean _hMove = true;
		private Boolean _vMove = true;

		public static Boolean isSpritemapChanged = true;

		private BasicMovement movement = new BasicMovement(400, 400, 400);

		#endregion Fields

		#region Constructors

		public Oldman(float x, float y, Boolean menu = false)
		{
			// set movement fields
			X = x;
			Y = y;

			// create hitbox
			this.SetHitbox(10, 30, (int)Global.Type.OLDMAN);
			// The collider is shifted to (-7,-13) so the 10x30 box sits around the centered sprite
			// origin.
			Collider.X = -7;
			Collider.Y = -13;

			// create axis and add component to entity
			Axis axis = Axis.CreateArrowKeys();

			movement.Axis = axis;
			movement.Collider = Collider;
			// Movement is blocked by colliders tagged 1.
			movement.AddCollision((int)Global.Type.SOLID);

			AddComponents(axis, movement);

			LoadCorrectSpritemap();

			_spriteMap.CenterOrigin();

			movement.Speed = Global.Player2Speed;

			// The menu version keeps the default layer. In-game, layer 3 is used so the sprite
			// draws relative to layer-1 entities such as the wagon and stairs.
			if(!menu)
				Layer = 3;
		}

		#endregion Constructors

		#region Methods

		public override void UpdateFirst()
		{
			base.UpdateFirst();
        }

		/// <summary>
		/// Update -> Last
		/// </summary>
		public override void Update()
		{
			base.Update();

			// Clamp the position to the 1440x960 level with a 4-pixel margin. This runs after
			// base.Update, so the movement for this frame has already been applied.
			if (X < 4)
				X = 4;
			
			if (X > 1440 - 4)
				X = 1440 - 4;

			if (Y < 4)
				Y = 4;

			if (Y > 960 - 4)
				Y = 960 - 4;

			// my controller
			Controller c = Global.Player2Session.Controller;

			// Publish the position so other entities can read it through Global.
			Global.Player2X = X;
			Global.Player2Y = Y;

			// moves player up and down based on arrow keys pressed, and play proper animation respectively
			PressKeysForAnimation(c, "walkLeft", "walkRight", "walkUp", "walkDown");

			// Change animation if not pressed
			if (c.Button("Left").Down)
				_hMove = true;
			else if (c.Button("Right").Down)
				_hMove = true;
			else
				_hMove = false;
			if (c.Button("Up").Down)
				_vMove = true;
			else if (c.Button("Down").Down)
				_vMove = true;
			else
				_vMove = false;

			// moves player up and down based on arrow keys pressed
			StopWalkingAnimations();
		}

		/// <summary>
		/// Stop walking animations when either walk direction keys are NOT pressed
		/// </summary>
		public void StopWalkingAnimations()
		{
			if (!_hMove && !_vMove)
			{
				switch (_spriteMap.CurrentAnim)
				{
					case "walkLeft":
						_spriteMap.Play("standLeft", true);
						break;
					case "walkRight":
						_spriteMap.Play("standRight", true);
						break;
					case "walkUp":
						_spriteMap.Play("standUp", true);
						break;
					case "walkDown":
						_spriteMap.Play("standDown", true);
						break;
				}
			}
		}

		/// <summary>
		/// Change to animation
		/// </summary>
		public void ChangeAnimTo(String desiredAnimation)
		{
			if (_spriteMap.CurrentAnim != desiredAnimation)
				_spriteMap.Play(desiredAnimation, true);
		}

		public void LoadCorrectSpritemap()
		{
			// The flag is cleared first. Because it is static, Oldman's Update never reads it
			// again after this point.
			isSpritemapChanged = false;
			_spriteMap = null;

				_spriteMap = new Spritemap<string>("assets/gfx/entities/oldman.png", 45, 50);
				
				AddNewSprites();

			_spriteMap.Update();
			_spriteMap.Play("standRight", true);
			Graphic = _spriteMap;
		}

		/// <summary>
		/// Add new sprites for new spritemap
		/// </summary>
		public void AddNewSprites()
		{
			// create animations (key = animation name, value = animation frame count)
			float normalSpeed = 5;
			float fastSpeed = 5;

			// stand right: starting graphic
			_spriteMap.Add("standRight", new int[] { 0 }, normalSpeed, normalSpeed);
			// stand left: mirrored stand right
			_spriteMap.Add("standLeft", new int[] { 1 }, normalSpeed, normalSpeed);
			// stand up: mirrored down
			_spriteMap.Add("standUp", new int[] { 0 }, normalSpeed, normalSpeed);
			// stand down: starting graphic
			_spriteMap.Add("standDown", new int[] { 1 }, normalSpeed, normalSpeed);

			_spriteMap.Add("walkRight", new int[] { 0, 1 }, normalSpeed, normalSpeed);
			_spriteMap.Add("walkLeft", new int[] { 0, 1 }, normalSpeed, normalSpeed);
			_spriteMap.Add("walkUp", new int[] { 0, 1 }, fastSpeed, fastSpeed);
			_spriteMap.Add("walkDown", new int[] { 0, 1 }, fastSpeed, fastSpeed);
			_spriteMap.Add("pickup", new int[] { 16, 16, 16 }, fastSpeed, fastSpeed);
			_spriteMap.Add("dropoff", new int[] { 16, 16, 16 }, fastSpeed, fastSpeed);
			_spriteMap.Add("hit", new int[] { 1, 2, 6, 5 }, fastSpeed, fastSpeed);
		}

		/// <summary>
		/// Moves the sprite map and played to the correct animations
		/// </summary>
		/// <param name="cn"></param>
		/// <param name="l"></param>
		/// <param name="r"></param>
		/// <param name="u"></param>
		/// <param name="d"></param>
		public void PressKeysForAnimation(Controller cn, String l, String r, String u, String d)
		{
			// Change animation for arrow keys
			if (cn.Button("Left").Pressed)
				_spriteMap.Play(l, true);
			else if (cn.Button("Right").Pressed)
				_spriteMap.Play(r, true);
			else if (cn.Button("Up").Pressed)
				_spriteMap.Play(u, true);
			else if (cn.Button("Down").Pressed)
				_spriteMap.Play(d, true);


			// Change animation for arrow keys
			if (cn.Button("Left").Released)
			{
				if (cn.Button("Up").Down)
					_spriteMap.Play(u, true);
				else if (cn.Button("Down").Down)
					_spriteMap.Play(d, true);
				else if (cn.Button("Right").Down)
					_spriteMap.Play(r, true);
			}
			else if (cn.Button("Right").Released)
			{
				if (cn.Button("Up").Down)
					_spriteMap.Play(u, true);
				else if (cn.Button("Down").Down)
					_spriteMap.Play(d, true);
				else if (cn.Button("Left").Down)
					_spriteMap.Play(l, true);
			}
			else if (cn.Button("Up").Released)
			{
				if (cn.Button("Right").Down)
					_spriteMap.Play(r, true);
				else if (cn.Button("Left").Down)
					_spriteMap.Play(l, true);
				else if (cn.Button("Down").Down)
					_spriteMap.Play(d, true);
			}
			else if (cn.Button("Down").Released)
			{
				if (cn.Button("Right").Down)
					_spriteMap.Play(r, true);
				else if (cn.Button("Left").Down)
					_spriteMap.Play(l, true);
				else if (cn.Button("Up").Down)
					_spriteMap.Play(u, true);
			}
		}

		public override void Render()
		{
			// render graphic
			base.Render();
		}

		public void Destroy()
		{
			RemoveSelf();
		}

		#endregion Methods
	}

	public class Player : Entity
	{
		#region Fields

		private Spritemap<string> _spriteMap;

		public static bool canPlayerCollide = true;

		// meant for checking if legin needs to change when changing animation
		private Boolean _hMove = true;
		private Boolean _vMove = true;

		public static Boolean isSpritemapChanged = true;

		private BasicMovement movement = new BasicMovement(400, 400, 400);

		private float xoffset = 100.0f; //How far the player is off the center of the camera horizontally.
		#endregion Fields

		#region Constructors

		public Player(float x, float y)
		{
			// set movement fields
			X = x;
			Y = y;

			// create hitbox
			this.SetHitbox(10, 30, (int)Global.Type.PLAYER);
			Collider.X = -7;
			Collider.Y = -13;

			// create axis and add component to entity
			Axis axis = Axis.CreateWASD();

			movement.Axis = axis;
			movement.Collider = Collider;
			movement.AddCollision((int)Global.Type.SOLID);

			AddComponents(axis, movement);

			LoadCorrectSpritemap();

			_spriteMap.CenterOrigin();

			movement.Speed = Global.PlayerSpeed;
		}

		#endregion Constructors

		#region Methods

		public override void UpdateFirst()
		{
			base.UpdateFirst();

            // Make sure that you're not panning outside of the level!
            //       Centered on the player horizontally   &&    Is not less than half screen width away from the left side    &&    Is not less than half screen width away from the right side
            if (X > Scene.HalfWidth - xoffset && X < 1440- Scene.HalfWidth - xoffset)
                Scene.CameraX = X - Scene.HalfWidth + xoffset;
            else if(X <= (Scene.HalfWidth- xoffset))
                Scene.CameraX = 0;
            else if (X >= (1440- Scene.HalfWidth * 2))
                Scene.CameraX = 1440- Scene.HalfWidth * 2;

			//       Centered on the player vertically   &&    Is not less than half screen height away from the top    &&    Is not less than half screen height away from the bottom
			if (Y > Scene.HalfHeight && Y < 960 - Scene.HalfHeight)
				Scene.CameraY = Y - Scene.HalfHeight;
			else if (Y <= Scene.HalfHeight)
				Scene.CameraY = 0;
			else if (Y >= (960 - Scene.HalfHeight * 2))
				Scene.CameraY = 960 - Scene.HalfHeight * 2;
		}

		/// <summary>
		/// Update -> Last
		/// </summary>
		public override void Update()
		{
			base.Update();

			if (X < 4)
				X = 4;

			if (X > 1440 - 4)
				X = 1440 - 4;

			if (Y < 4)
				Y = 4;

			if (Y > 960 - 4)
				Y = 960 - 4;

			// my controller
			Controller c = Global.PlayerSession.Controller;

			// update player positions
			Global.PlayerX = X;
			Global.PlayerY = Y;

			// debug - change the graphic for the player
			if(isSpritemapChanged)
				LoadCorrectSpritemap();

			// moves player up and down based on arrow keys pressed, and play proper animation respectively
			PressKeysForAnimation(c, "walkLeft", "walkRight", "walkUp", "walkDown");

			// Change animation if not pressed
			if (c.Button("A").Down)
				_hMove = true;
			else if (c.Button("D").Down)
				_hMove = true;
			else
				_hMove = false;
			if (c.Button("W").Down)
				_vMove = true;
			else if (c.Button("S").Down)
				_vMove = true;
			else
				_vMove = false;

			// moves player up and down based on arrow keys pressed
			StopWalkingAnimations();


			// *** Colliding with Door related to Wagon Pickup TEST ***
			Collider stairsCollider = Collider.Collide((int)X, (int)Y, (int)Global.Type.STAIRS);
			if (stairsCollider != null)
			{
				InsideFarmHouse ifh = Global.GAME.GetScene<InsideFarmHouse>();
				// The constructor string passed to the new scene names the room the player came
				// from.
				if (c.Button("LeftMouseClick").Pressed && ifh != null)
				{
					Global.GAME.RemoveScene();
					Global.GAME.AddScene(new Scenes.Bedroom("InsideFarmhouse"));
				}
				else if (c.Button("LeftMouseClick").Pressed)
				{
					Global.GAME.RemoveScene();
					Global.GAME.AddScene(new Scenes.InsideFarmHouse("Bedroom"));
				}
			}

			// *** Colliding with Door related to Outside TEST ***
			Collider doorCollider = Collider.Collide((int)X, (int)Y, (int)Global.Type.DOOR);
			if (doorCollider != null)
			{
				if (c.Button("LeftMouseClick").Pressed)
				{
					SoundManager.PlayRequestedSound("_doorOpen", 1f);
					Global.GAME.RemoveScene();
					Global.GAME.AddScene(new Scenes.InsideFarmHouse("Outside"));
				}
			}

			// *** Colliding with Door related to Staying Inside TEST ***
			Collider insideDoorCollider = Collider.Collide((int)X, (int)Y, (int)Global.Type.INSIDEDOOR);
			if (insideDoorCollider != null)
			{
				if (c.Button("LeftMouseClick").Pressed)
				{
					SoundManager.PlayRequestedSound("_doorOpen", 1f);
					Global.GAME.RemoveScene();
					Global.GAME.AddScene(new Scenes.Outside());
				}
			}

			// *** Colliding with Wagon ***
			Collider oldmanCollider = Collider.Collide((int)X, (int)Y, (int)Global.Type.OLDMAN);
			if (oldmanCollider != null)
			{
				InsideFarmHouse ifh = Global.GAME.GetScene<InsideFarmHouse>();
				if (c.Button("LeftMouseClick").Pressed && ifh != null && !Global.doesPlayerHaveWagon)
				{
					SoundManager.PlayRequestedSound("_girlHowIsThisGoinaHelpMe", 1f);
					Global.doesPlayerHaveWagon = true;
					isSpritemapChanged = true;
				}
			}

			// *** Player has no health left ***
			if (Global.PlayerHealth <= 0)
			{
				SoundManager.PlayRequestedSound("_girlDeath", 1f);
				Global.GAME.RemoveScene();
				Global.GAME.AddScene(new LoseScreen());
				RemoveSelf();
			}
		}

		/// <summary>
		/// Stop walking animations when either walk direction keys are NOT pressed
		/// </summary>
		public void StopWalkingAnimations()
		{
			if (!_hMove && !_vMove)
			{
				switch (_spriteMap.CurrentAnim)
				{
					case "walkLeft":
						_spriteMap.Play("standLeft", true);
						break;
					case "walkRight":
						_spriteMap.Play("standRight", true);
						break;
					case "walkUp":
						_spriteMap.Play("standUp", true);
						break;
					case "walkDown":
						_spriteMap.Play("standDown", true);
						break;
				}
			}
		}

		/// <summary>
		/// Change to animation
		/// </summary>
		public void ChangeAnimTo(String desiredAnimation)
		{
			if (_spriteMap.CurrentAnim != desiredAnimation)
				_spriteMap.Play(desiredAnimation, true);
		}

		public void LoadCorrectSpritemap()
		{
			isSpritemapChanged = false;

			// The old spritemap is cleared before being replaced, so only the new sheet stays as
			// the Graphic.
			if(_spriteMap != null)
				_spriteMap.Clear();

			if (!Global.doesPlayerHaveWagon)
			{
				_spriteMap = null;

				_spriteMap = new Spritemap<string>("assets/gfx/entities/player.png", 45, 50);

				AddNewSprites();
			}
			else if (Global.doesPlayerHaveWagon)
			{
				_spriteMap = null;

				_spriteMap = new Spritemap<string>("assets/gfx/entities/playerWagon.png", 45, 50);
				
				AddPlayerWagonSprites();
			}

			

			_spriteMap.Update();
			// CenterOrigin runs again here because every reload creates a new spritemap with a
			// fresh origin.
			_spriteMap.CenterOrigin();
			_spriteMap.Play("standDown", true);
			Graphic = _spriteMap;
		}

		/// <summary>
		/// Add new sprites for new spritemap
		/// </summary>
		public void AddNewSprites()
		{
			// create animations (key = animation name, value = animation frame count)
			float normalSpeed = 5;
			float fastSpeed = 5;

			// stand right: starting graphic
			_spriteMap.Add("standRight", new int[] { 1 }, normalSpeed, normalSpeed);
			// stand left: mirrored stand right
			_spriteMap.Add("standLeft", new int[] { 0 }, normalSpeed, normalSpeed);
			// stand up: mirrored down
			_spriteMap.Add("standUp", new int[] { 0 }, normalSpeed, normalSpeed);
			// stand down: starting graphic
			_spriteMap.Add("standDown", new int[] { 1 }, normalSpeed, normalSpeed);

			_spriteMap.Add("walkRight", new int[] { 12, 11, 10, 19, 18, 17, 16, 15 }, normalSpeed, normalSpeed);
			_spriteMap.Add("walkLeft", new int[] { 2, 3, 4, 5, 6, 7, 8, 9 }, normalSpeed, normalSpeed);
			_spriteMap.Add("walkUp", new int[] { 2, 3, 4, 5, 6, 7, 8, 9 }, fastSpeed, fastSpeed);
			_spriteMap.Add("walkDown", new int[] { 12, 11, 10, 19, 18, 17, 16, 15 }, fastSpeed, fastSpeed);
			_spriteMap.Add("pickup", new int[] { 16, 16, 16 }, fastSpeed, fastSpeed);
			_spriteMap.Add("dropoff", new int[] { 16, 16, 16 }, fastSpeed, fastSpeed);
			_spriteMap.Add("hit", new int[] { 1, 2, 6, 5 }, fastSpeed, fastSpeed);
		}

		public void AddPlayerWagonSprites()
		{
			// create animations (key = animation name, value = animation frame count)
			float normalSpeed = 5;
			float fastSpeed = 5;

			// stand right: starting graphic
			_spriteMap.Add("standRight", new int[] { 1 }, normalSpeed, normalSpeed);
			// stand left: mirrored stand right
			_spriteMap.Add("standLeft", new int[] { 0 }, normalSpeed, normalSpeed);
			// stand up: mirrored down
			_spriteMap.Add("standUp", new int[] { 0 }, normalSpeed, normalSpeed);
			// stand down: starting graphic
			_spriteMap.Add("standDown", new int[] { 1 }, normalSpeed, normalSpeed);

			_spriteMap.Add("walkRight", new int[] { 12, 11, 10, 19, 18, 17, 16, 15 }, normalSpeed, normalSpeed);
			_spriteMap.Add("walkLeft", new int[] { 2, 3, 4, 5, 6, 7, 8, 9 }, normalSpeed, normalSpeed);
			_spriteMap.Add("walkUp", new int[] { 2, 3, 4, 5, 6, 7, 8, 9 }, fastSpeed, fastSpeed);
			_spriteMap.Add("walkDown", new int[] { 12, 11, 10, 19, 18, 17, 16, 15 }, fastSpeed, fastSpeed);
			_spriteMap.Add("defendRight", new int[] { 14 }, fastSpeed, fastSpeed);
			_spriteMap.Add("defendLeft", new int[] { 13 }, fastSpeed, fastSpeed);
			_spriteMap.Add("pickup", new int[] { 16, 16, 16 }, fastSpeed, fastSpeed);
			_spriteMap.Add("dropoff", new int[] { 16, 16, 16 }, fastSpeed, fastSpeed);
			_spriteMap.Add("hit", new int[] { 1, 2, 6, 5 }, fastSpeed, fastSpeed);
		}

		/// <summary>
		/// Moves the sprite map and played to the correct animations
		/// </summary>
		/// <param name="cn"></param>
		/// <param name="l"></param>
		/// <param name="r"></param>
		/// <param name="u"></param>
		/// <param name="d"></param>
		public void PressKeysForAnimation(Controller cn, String l, String r, String u, String d)
		{
			
			//If the player's right click is pressed and they have the wagon...
			if (cn.Button("RightMouseClick").Pressed && Global.doesPlayerHaveWagon)
				SoundManager.PlayRequestedSound("_wagonHoldUp", .5f);

			// Change animation to hit AND Have Wagon
			if (cn.Button("RightMouseClick").Down && Global.doesPlayerHaveWagon)
			{
				// While the wagon is held up the player cannot move, and the hitbox shrinks to
				// 10x20 at offset (-3,-7). Releasing the button restores the default 10x30 box at
				// (-7,-13) and unfreezes movement. These are the same numbers the constructor
				// sets, so change them together.
				movement.Freeze = true;
				
				//Change hitbox
				Collider.X = -3;
				Collider.Y = -7;
				Collider.Width = 10;
				Collider.Height = 20;
			}
			else
			{
				//Default Hitbox
				Collider.X = -7;
				Collider.Y = -13;
				Collider.Width = 10;
				Collider.Height = 30;
				movement.Freeze = false;
			}

			// Change animation to hit AND Have Wagon
			if (cn.Button("RightMouseClick").Down && Global.doesPlayerHaveWagon)
			{
				if (_spriteMap.CurrentAnim == "standRight" || _spriteMap.CurrentAnim == "walkRight"
					|| _spriteMap.CurrentAnim == "standUp" || _spriteMap.CurrentAnim == "walkUp")
					ChangeAnimTo("defendRight");
				else if (_spriteMap.CurrentAnim == "standLeft" || _spriteMap.CurrentAnim == "walkLeft"
					|| _spriteMap.CurrentAnim == "standDown" || _spriteMap.CurrentAnim == "walkDown")
					ChangeAnimTo("defendLeft");
			}
			// Change animation for keys: A, D, W, S
			else if (cn.Button("A").Pressed)
				ChangeAnimTo(l);
			else if (cn.Button("D").Pressed)
				ChangeAnimTo(r);
			else if (cn.Button("W").Pressed)
				ChangeAnimTo(u);
			else if (cn.Button("S").Pressed)
				ChangeAnimTo(d);


			// Change animation for keys: A, D, W, S
			if (cn.Button("A").Released)
			{
				if (cn.Button("W").Down)
					ChangeAnimTo(u);
				else if (cn.Button("S").Down)
					ChangeAnimTo(d);
				else if (cn.Button("D").Down)
					ChangeAnimTo(r);
			}
			else if (cn.Button("D").Released)
			{
				if (cn.Button("W").Down)
					ChangeAnimTo(u);
				else if (cn.Button("S").Down)
					ChangeAnimTo(d);
				else if (cn.Button("A").Down)
					ChangeAnimTo(l);
			}
			else if (cn.Button("W").Released)
			{
				if (cn.Button("D").Down)
					ChangeAnimTo(r);
				else if (cn.Button("A").Down)
					ChangeAnimTo(l);
				else if (cn.Button("S").Down)
					ChangeAnimTo(d);
			}
			else if (cn.Button("S").Released)
			{
				if (cn.Button("D").Down)
					ChangeAnimTo(r);
				else if (cn.Button("A").Down)
					ChangeAnimTo(l);
				else if (cn.Button("W").Down)
					ChangeAnimTo(u);
			}
			else if (cn.Button("RightMouseClick").Released)
			{
				if (cn.Button("D").Down)
					ChangeAnimTo(r);
				else if (cn.Button("A").Down)
					ChangeAnimTo(l);
				else if (cn.Button("W").Down)
					ChangeAnimTo(u);
				else if (cn.Button("S").Down)
					ChangeAnimTo(d);
				else if (_spriteMap.CurrentAnim == "defendRight")
					ChangeAnimTo("standRight");
				else if (_spriteMap.CurrentAnim == "defendLeft")
					ChangeAnimTo("standLeft");
			}
		}

		public override void Render()
		{
			// render graphic
			base.Render();
		}

		public void Destroy()
		{
			RemoveSelf();
		}

		#endregion Methods
	}

	class RedWagon : Entity
	{
		#region Fields


		private Spritemap<String> _spriteMap;

		#endregion Fields

		#region Constructors

		public RedWagon(float x, float y)
		{
			// set movement fields
			X = x;
			Y = y;

			// create hitbox
			this.SetHitbox(20, 20, (int)Global.Type.WAGON);
			Collidable = false;

			_spriteMap = new Spritemap<String>("assets/gfx/entities/redWagon.png", 20, 20);

			// animations
			_spriteMap.Add("right", new int[] { 0 }, 3f, 3f);
			_spriteMap.Add("down", new int[] { 0 }, 3f, 3f);
			_spriteMap.Add("guardDown", new int[] { 4 }, 3f, 3f);
			_spriteMap.Add("guardLeft", new int[] { 1 }, 3f, 3f);
			_spriteMap.Add("guardUp", new int[] { 2 }, 3f, 3f);
			_spriteMap.Add("guardRight", new int[] { 3 }, 3f, 3f);
			_spriteMap.Add("left", new int[] { 4 }, 3f, 3f);
			_spriteMap.Add("up", new int[] { 4 }, 3f, 3f);

			_spriteMap.Play("right", true);

			Graphic = _spriteMap;

			Layer = 1;
		}

		#endregion Constructors

		#region Methods

		public override void Update()
		{
			base.Update();

			// The wagon follows the player only after it has been picked up. Until then it stays
			// where it was placed.
			if (Global.doesPlayerHaveWagon)
			{
				Controller c = Global.PlayerSession.Controller;

				if (c.Button("RightMouseClick").Down)
				{
					// The raised wagon gets a 25x25 box at offset (-7,-7) and becomes collidable.
					// The guard pose and its offset from the player depend on the last carrying
					// direction.
					Collider.X = -7;
					Collider.Y = -7;
					Collider.Width = 25;
					Collider.Height = 25;
					Collidable = true;

					if (_spriteMap.CurrentAnim == "right")
					{
						ChangeAnimTo("guardRight");
						X = Global.PlayerX;
						Y = Global.PlayerY - 10;
					}
					else if (_spriteMap.CurrentAnim == "left")
					{
						ChangeAnimTo("guardLeft");
						X = Global.PlayerX - 13;
						Y = Global.PlayerY - 9;
					}
					else if (_spriteMap.CurrentAnim == "up")
					{
						ChangeAnimTo("guardUp");
						X = Global.PlayerX - 5;
						Y = Global.PlayerY - 15;
					}
					else if (_spriteMap.CurrentAnim == "down")
					{
						ChangeAnimTo("guardDown");
						X = Global.PlayerX - 5;
						Y = Global.PlayerY + 7;
					}
				}
				else
				{
					
					Collidable = false;
					// Change animation for keys: A, D, W, S
					if (c.Button("A").Pressed || _spriteMap.CurrentAnim == "guardLeft")
						ChangeAnimTo("left");
					if (c.Button("W").Pressed || _spriteMap.CurrentAnim == "guardUp")
						ChangeAnimTo("up");
					if (c.Button("S").Pressed || _spriteMap.CurrentAnim == "guardDown")
						ChangeAnimTo("down");
					if (c.Button("D").Pressed || _spriteMap.CurrentAnim == "guardRight")
						ChangeAnimTo("right");

					// Carrying offsets put the wagon 25 pixels left of the player when facing down
					// or right, and 5 pixels right when facing left or up.
					if (_spriteMap.CurrentAnim == "down")
					{
						X = Global.PlayerX - 25;
						Y = Global.PlayerY;
					}
					else if (_spriteMap.CurrentAnim == "left")
					{
						X = Global.PlayerX +5;
						Y = Global.PlayerY;
					}
					else if (_spriteMap.CurrentAnim == "up")
					{
						X = Global.PlayerX + 5;
						Y = Global.PlayerY;
					}
					else if (_spriteMap.CurrentAnim == "right")
					{
						X = Global.PlayerX - 25;
						Y = Global.PlayerY;
					}
				}
			
			}
		}

		/// <summary>
		/// Change to animation
		/// </summary>
		public void ChangeAnimTo(String desiredAnimation)
		{
			if (_spriteMap.CurrentAnim != desiredAnimation)
				_spriteMap.Play(desiredAnimation, true);
		}

		public override void Render()
		{
			// render graphic
			base.Render();
		}
		#endregion Methods
	}

	class Stairs : Entity
	{
		#region Fields

		private Spritemap<String> _spriteMap;

		#endregion Fields

		#region Constructors

		public Stairs(float x, float y, String floor)
		{
			// set movement fields
			X = x;
			Y = y;

			// create hitbox
			this.SetHitbox(96, 32, (int)Global.Type.STAIRS);

			_spriteMap = new Spritemap<String>("assets/gfx/entities/stairs.png", 96, 32);

			// animations
			_spriteMap.Add("upstairs", new int[] { 0 }, 3f, 3f);
			_spriteMap.Add("downstairs", new int[] { 1 }, 3f, 3f);

			// The floor argument must be "upstairs" or "downstairs", since those are the only
			// animations added.
			_spriteMap.Play(floor, true);

			Graphic = _spriteMap;

			Layer = 1;
		}

		#endregion Constructors
	}
}
