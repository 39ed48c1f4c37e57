/*
 * Holds the asset paths, the input-forcing coroutines, the entry point, a shared animation helper
 * and the two end-of-game scenes. Main builds the Otter game, registers named buttons on one
 * player session, stores both in Global, and starts on TitleScreen. LoseScreen and WinScreen read
 * the Global counters when they are constructed and draw them as digit entities. They write their
 * labels on the first Update. They return to TitleScreen on Enter or a left click, after writing
 * start values back into Global and into static fields of several entity and scene classes.
 */
using LOoSE_sLOTS.entities;
using LOoSE_sLOTS.objects;
using LOoSE_sLOTS.Scenes;
using LOoSE_sLOTS.UI;
using LOoSE_sLOTS.Utilities;
using Otter;
using System.Collections;

namespace LOoSE_sLOTS
{
	/// <summary>
	/// File paths for textures, the casino map and sound effects, relative to the working
	/// directory. PLAYER and SLOTMACHINEPERSON hold the same path, so both names load the same
	/// image.
	/// </summary>
	internal class Assets
	{
		public const string INTROCHARACTER = "assets/gfx/entities/player.png";

		public const string SLOTMACHINEPERSON = "assets/gfx/entities/SlotMachineperson.png";

		public const string PLAYER = "assets/gfx/entities/SlotMachineperson.png";

		public const string NUMBERS = "assets/gfx/ui/WhiteLettersAndNumbers.png";

		public const string TITLESCREEN = "assets/gfx/ui/TitleScreen.png";

		public const string TRANSISTIONDOWN = "assets/gfx/entities/transistiondown.png";
		
		public const string CIVILIAN = "assets/gfx/entities/civilian.png";

		public const string SNIPER = "assets/gfx/entities/sniper.png";
		
		public const string BOSS = "assets/gfx/entities/boss.png";

		public const string TILES = "assets/gfx/maps/Tiles.png";

		public const string CASINO = "assets/gfx/maps/casino.tmx";

		public const string SLOTMACHINE = "assets/gfx/entities/SlotMachine.png";

		public const string COIN = "assets/gfx/entities/Coin.png";
		
		public const string BIGREDTRUCK = "assets/gfx/entities/BigRedTruck.png";
		
		public const string BULLET = "assets/gfx/entities/bullet.png";

		public const string SFX_INTROCREEPY = "assets/sfx/IntroCreepy.ogg";
		
		public const string SFX_HEY = "assets/sfx/hey.ogg";
		
		public const string SFX_HEY2 = "assets/sfx/hey2.ogg";
		
		public const string SFX_HEY3 = "assets/sfx/hey3.ogg";
		
		public const string SFX_HEY4 = "assets/sfx/hey4.ogg";
		
		public const string SFX_OH = "assets/sfx/oh.ogg";
		
		public const string SFX_WHERESTHEGAME = "assets/sfx/wheresTheGame.ogg";
		
		public const string SFX_LONGERCREEPYVIBE = "assets/sfx/LongerCreepyVibe.ogg";
		
		public const string SFX_HI = "assets/sfx/hi.ogg";
		
		public const string SFX_ANDANDDOYOUKNOWWHATIWANT = "assets/sfx/andAndDoYouKnowWhatIWant.ogg";
		
		public const string SFX_GIVEMEMONEY = "assets/sfx/giveMeMoney.ogg";
		
		public const string SFX_NOW = "assets/sfx/now.ogg";
		
		public const string SFX_TOGETPAID = "assets/sfx/toGetPaid.ogg";
		
		public const string SFX_WELLIDIDTHIS = "assets/sfx/wellIDidThis.ogg";
		
		public const string SFX_BLEEP = "assets/sfx/bleep.ogg";
		
		public const string SFX_BLEEP2 = "assets/sfx/bleep2.ogg";
		
		public const string SFX_CLICK = "assets/sfx/click.ogg";
		
		public const string SFX_SMASH = "assets/sfx/smash.ogg";
		
		public const string SFX_COINBOUNCE = "assets/sfx/coinBounce.ogg";
		
		public const string SFX_COINBOUNCE2 = "assets/sfx/coinBounce2.ogg";
		
		public const string SFX_COINBOUNCE3 = "assets/sfx/coinBounce3.ogg";
		
		public const string SFX_COINBOUNCE4 = "assets/sfx/coinBounce4.ogg";
		
		public const string SFX_COINBOUNCE5 = "assets/sfx/coinBounce5.ogg";
		
		public const string SFX_COINBOUNCE6 = "assets/sfx/coinBounce6.ogg";
		
		public const string SFX_COINBOUNCE7 = "assets/sfx/coinBounce7.ogg";
		
		public const string SFX_COINBOUNCE8 = "assets/sfx/coinBounce8.ogg";
		
		public const string SFX_COINBOUNCE9 = "assets/sfx/coinBounce9.ogg";
		
		public const string SFX_COINBOUNCE10 = "assets/sfx/coinBounce10.ogg";
		
		public const string SFX_COINBOUNCE11 = "assets/sfx/coinBounce11.ogg";
		
		public const string SFX_COINBOUNCE12 = "assets/sfx/coinBounce12.ogg";
		
		public const string SFX_COINBOUNCE13 = "assets/sfx/coinBounce13.ogg";
		
		public const string SFX_COINBOUNCE14 = "assets/sfx/coinBounce14.ogg";
		
		public const string SFX_COINBOUNCE15 = "assets/sfx/coinBounce15.ogg";
		
		public const string SFX_COINBOUNCE16 = "assets/sfx/coinBounce16.ogg";
		
		public const string SFX_COINBOUNCE17 = "assets/sfx/coinBounce17.ogg";
		
		public const string SFX_COINBOUNCE18 = "assets/sfx/coinBounce18.ogg";
		
		public const string SFX_COINBOUNCE19 = "assets/sfx/coinBounce19.ogg";
		
		public const string SFX_COINBOUNCE20 = "assets/sfx/coinBounce20.ogg";
		
		public const string SFX_GETMEOUTOFTHISTHING = "assets/sfx/getMeOutOfThisThing.ogg";
		
		public const string SFX_NOO = "assets/sfx/noo.ogg";
		
		public const string SFX_OHNOWHATSTHAT = "assets/sfx/ohNoWhatsThat.ogg";
		
		public const string SFX_THERESHEISLETSTAKEHERAWAY = "assets/sfx/thereSheIsLetsTakeHerAway.ogg";
		
		public const string SFX_TRUCKSOUND = "assets/sfx/TruckSound.ogg";
		
		public const string SFX_IDONTWANTTODIE = "assets/sfx/iDontWantToDie.ogg";
		
		public const string SFX_DEAD = "assets/sfx/dead.ogg";
		
		public const string SFX_DEAD2 = "assets/sfx/dead2.ogg";
		
		public const string SFX_DEAD3 = "assets/sfx/dead3.ogg";
		
		public const string SFX_DEAD4 = "assets/sfx/dead4.ogg";
		
		public const string SFX_DEAD5 = "assets/sfx/dead5.ogg";
		
		public const string SFX_DEAD6 = "assets/sfx/dead6.ogg";
		
		public const string SFX_DEAD7 = "assets/sfx/dead7.ogg";
		
		public const string SFX_DEAD8 = "assets/sfx/dead8.ogg";
		
		public const string SFX_DEAD9 = "assets/sfx/dead9.ogg";
		
		public const string SFX_DEAD10 = "assets/sfx/dead10.ogg";
		
		public const string SFX_DEAD11 = "assets/sfx/dead11.ogg";
		
		public const string SFX_DEAD12 = "assets/sfx/dead12.ogg";
		
		public const string SFX_DEAD13 = "assets/sfx/dead13.ogg";
		
		public const string SFX_DEAD14 = "assets/sfx/dead14.ogg";
		
		public const string SFX_DEAD15 = "assets/sfx/dead15.ogg";
		
		public const string SFX_SHOT = "assets/sfx/shot.ogg";
		
		public const string SFX_GETTHATMONEY = "assets/sfx/getThatMoney.ogg";
		
		public const string SFX_LOST = "assets/sfx/lost.ogg";
		
		public const string SFX_BOSSHURT = "assets/sfx/bossHurt.ogg";
		
		public const string SFX_SNIPERHURT = "assets/sfx/sniperHurt.ogg";

		public const string SFX_WIN = "assets/sfx/win.ogg";
	}

	/// <summary>
	/// Extension methods that hold a button or axis in a forced state for a number of frames and
	/// then release it. Each returns an iterator, so nothing is forced until the iterator is first
	/// advanced, for example by running it as a coroutine.
	/// </summary>
	public static class RenririaButtonFrames
	{
		/// <summary>
		/// Forces the button down, waits the given number of frames through Coroutine.Instance,
		/// then hands the button back to its real input.
		/// </summary>
		public static IEnumerator Press(this Button button, int frames)
		{
			button.ForceState(true);
			yield return Coroutine.Instance.WaitForFrames(frames);
			button.ReleaseState();
		}

		/// <summary>
		/// Forces only the X value. ReleaseState then releases the whole axis, not just X.
		/// </summary>
		public static IEnumerator PressX(this Axis axis, float amount, int frames)
		{
			axis.ForceStateX(amount);
			yield return Coroutine.Instance.WaitForFrames(frames);
			axis.ReleaseState();
		}

		public static IEnumerator PressY(this Axis axis, float amount, int frames)
		{
			axis.ForceStateY(amount);
			yield return Coroutine.Instance.WaitForFrames(frames);
			axis.ReleaseState();
		}

		/// <summary>
		/// Forces both components at once, for diagonal input, and releases them together after the
		/// wait.
		/// </summary>
		public static IEnumerator Press(this Axis axis, float x, float y, int frames)
		{
			axis.ForceState(x, y);
			yield return Coroutine.Instance.WaitForFrames(frames);
			axis.ReleaseState();
		}
	}

	class Program
	{
		static void Main(string[] args)
		{
			// The game renders at 720x480 and runs at 60 frames per second.
			Global.GAME = new Game("LOoSE sLOTS", Global.I_MW, Global.I_MH, 60, false);
			Global.GAME.MouseVisible = true;
			// The window is 1440x960, twice the game size in each direction.
			Global.GAME.SetWindow(Global.MW, Global.MH, false, false);
			Global.GAME.WindowX = 420;
			Global.GAME.WindowY = 10;
			// The session is stored in Global so that scenes and entities can read the same
			// controller.
			Session session = Global.PlayerSession = Global.GAME.AddSession("Player");
			// Each button is registered under a name and then bound to a key. Other code looks
			// buttons up by these exact strings; for example, the end scenes read "R", "Start" and
			// "LeftMouseClick".
			session.Controller.AddButton("Start");
			session.Controller.Button("Start").AddKey(Key.Enter);
			session.Controller.AddButton("W");
			session.Controller.Button("W").AddKey(Key.W);
			session.Controller.AddButton("A");
			session.Controller.Button("A").AddKey(Key.A);
			session.Controller.AddButton("S");
			session.Controller.Button("S").AddKey(Key.S);
			session.Controller.AddButton("D");
			session.Controller.Button("D").AddKey(Key.D);
			session.Controller.AddButton("M");
			session.Controller.Button("M").AddKey(Key.M);
			session.Controller.AddButton("R");
			session.Controller.Button("R").AddKey(Key.R);
			session.Controller.AddButton("E");
			session.Controller.Button("E").AddKey(Key.E);
			session.Controller.AddButton("Space");
			session.Controller.Button("Space").AddKey(Key.Space);
			session.Controller.AddButton("J");
			session.Controller.Button("J").AddKey(Key.J);
			session.Controller.AddButton("X");
			session.Controller.Button("X").AddKey(Key.X);
			session.Controller.AddButton("LeftMouseClick");
			session.Controller.Button("LeftMouseClick").AddMouseButton(MouseButton.Left);
			session.Controller.AddButton("RightMouseClick");
			session.Controller.Button("RightMouseClick").AddMouseButton(MouseButton.Right);
			// The instance is not kept. The scenes play sounds through SoundManager's static
			// PlayRequestedSound.
			new SoundManager();
			Global.GAME.FirstScene = new TitleScreen();
			Global.GAME.Start();
		}
	}

	class Shared
	{
		/// <summary>
		/// Switches a spritemap to the named animation only if it is not already playing. Play is
		/// called with true, which restarts the animation. Calling this every frame with the same
		/// name therefore leaves a running animation alone instead of resetting it to its first
		/// frame each frame.
		/// </summary>
		public static void ChangeAnimTo(string desiredAnimation, Spritemap<string> _spriteMap)

		{
			if (_spriteMap.CurrentAnim != desiredAnimation) _spriteMap.Play(desiredAnimation, true);
		}

	}

	/// <summary>
	/// End scene shown after a loss. It draws the title image, the score, kills, civilian deaths
	/// and player health, and offers a restart or a return to the title.
	/// </summary>
	class LoseScreen : Scene
	{
		/// <summary>
		/// Set on the first Update so that the labels and the loss sound are added only once.
		/// </summary>
		private bool writethiscrapherebecauseconstructorisborked = false;
		public Image loseImage = new Image("assets/gfx/ui/TitleScreen.png");
		
		/// <summary>
		/// Offsets added to every digit position: 50 pixels to the right and 30 pixels up.
		/// </summary>
		int _xo = 50;
		int _yo = 30;

		/// <summary>
		/// The stat digits are built here, so they show the Global values at the moment the scene
		/// is created. The labels are added later, in Update.
		/// </summary>
		public LoseScreen() : base(0, 0)
		{
			this.AddGraphic(loseImage);
			AddScore();
			AddKills();
			AddCiviliansKilled();
			AddHealth();
		}

		public override void Update()
		{
			base.Update();
			// R starts a new Casino scene straight away with the coins refilled, without the rest
			// of the reset done for Enter or a click below. The rest of Global carries over.
			if (Global.PlayerSession.Controller.Button("R").Pressed)

			{
				Global.PlayerHealth = 100;
				Global.GAME.RemoveScene();
				Global.GAME.AddScene(new Casino());
			}

			if (Global.PlayerSession.Controller.Button("LeftMouseClick").Pressed ||
			    Global.PlayerSession.Controller.Button("Start").Pressed)
			{
				// Writes start values back into Global and into static fields of other classes
				// before the title scene is created. Any field not listed here keeps the value it
				// had during the last game.
				Global.PlayerSpeed = new Speed(200);
				Global.PlayerX = 0;
				Global.PlayerY = 0;
				Global.PlayerFiredCoinSpeed = 6;
				Global.troopSpeed = 1;
				Global.enemyBulletSpeed = 3;
				Global.civilianSpeed = 0.2f;
				Global.GiveHimTheMoney = false;
				Global.GaveHimHisMoney = false;
				Global.SkipIntro = false;
				Global.SkipCasinoIntro = false;
				Global.AllowedToCollideWithTruck = false;
				Global.NumberOfSlotMachinesDropped = 0;
				Global.PickupTruckX = 0;
				Global.PickupTruckY = 0;
				Global.PlayerHealth = 100;
				Global.BossHealth = 100;
				Global.CiviliansKilled = 0;
				Global.kills = 0;
				Global.score = 0;
				IntroCharacter.IntroX = 0;
				IntroCharacter.IntroY = 0;
				IntroCharacter.IsDodging = false;
				TitleScreen.isTitleAllowed = false;
				Player.canPlayerCollide = true;
				Player.isSpritemapChanged = true;
				RedPickupTruck.IntroX = 360;
				RedPickupTruck.IntroY = 240;
				SlotMachine.IsDead = false;
				Coin.donebouncing = false;
				// The end scene is removed before the title scene is added, so the title scene
				// replaces this scene on the scene stack rather than sitting on top of it.
				Global.GAME.RemoveScene();
				Global.GAME.AddScene(new TitleScreen());
			}

			// WriteWord adds to Global.GAME.Scene, which during this scene's constructor still
			// refers to the scene being left. By the first Update this scene is the one running,
			// so the words land here.
			if (writethiscrapherebecauseconstructorisborked == false)
			{
				writethiscrapherebecauseconstructorisborked = true;
				// Each label is written twice: a red copy 2 pixels right of and below a white
				// copy. Passing 0 as the destruction timer keeps the letters on screen.
				Global.WriteWord(200, 10, "AWWWWWWWwwwwwwWWW!", Color.Red, 2f, 1, Global.GAME.Scene, 0);
				Global.WriteWord(198, 8, "AWWWWWWWwwwwwwWWW!", Color.White, 2f, 1, Global.GAME.Scene, 0);
				// Uses a spacer of 16 instead of the default 15, to fit letters drawn at scale 3.
				Global.WriteWord(230, 70, "You LOST!", Color.Red, 3f, 1, Global.GAME.Scene, 0, 16);
				Global.WriteWord(228, 68, "you LOST!", Color.White, 3f, 1, Global.GAME.Scene, 0, 16);
				Global.WriteWord(200, 155, "Score:", Color.Red, 2f, 1, Global.GAME.Scene, 0);
				Global.WriteWord(198, 153, "Score:", Color.White, 2f, 1, Global.GAME.Scene, 0);
				Global.WriteWord(200, 190, "Kills:", Color.Red, 2f, 1, Global.GAME.Scene, 0);
				Global.WriteWord(198, 188, "Kills:", Color.White, 2f, 1, Global.GAME.Scene, 0);
				Global.WriteWord(15, 225, "Civilian Causalties:", Color.Red, 2f, 1, Global.GAME.Scene, 0);
				Global.WriteWord(13, 223, "Civilian Causalties:", Color.White, 2f, 1, Global.GAME.Scene, 0);
				Global.WriteWord(200, 270, "Coins:", Color.Red, 2f, 1, Global.GAME.Scene, 0);
				Global.WriteWord(198, 268, "Coins:", Color.White, 2f, 1, Global.GAME.Scene, 0);
				Global.WriteWord(50, 350, "Press Enter To Go Back To The Main Menu", Color.Red, 2, 1, Global.GAME.Scene, 0);
				Global.WriteWord(48, 348, "Press Enter To Go Back To The Main Menu", Color.White, 2, 1, Global.GAME.Scene, 0);
				// Played in the same first-frame block, so it plays once per scene.
				SoundManager.PlayRequestedSound("_lost");
			}
		}
		
		
		/// <summary>
		/// Turns the score into one Numbers entity per digit, 17 pixels apart. For a score of 120,
		/// the white digits sit at x 320, 337 and 354 (270 + 50 + 0/17/34) and y 155 (185 - 30),
		/// level with the "Score:" label.
		/// </summary>
		void AddScore()
		{
			string newScore = Global.score.ToString();
			// This local shadows the field of the same name. this._xo is the fixed 50 pixel shift,
			// and the local counts the spacing between digits.
			int _xo = 0;
			for (int i = 0; i < newScore.Length; i++)
			{
				// A red copy one pixel right of and below each white digit, matching the offset
				// lettering of the labels.
				Add(new Numbers(271 + this._xo + _xo, 186 - this._yo, $"{newScore[i]}", Color.Red, 2));
				Add(new Numbers(270 + this._xo + _xo, 185 - this._yo, $"{newScore[i]}", Color.White, 2));

				_xo += 17;
			}
		}

		/// <summary>
		/// Same layout as the score, at y 190 (220 - 30), level with the "Kills:" label.
		/// </summary>
		void AddKills()
		{
			string kills = Global.kills.ToString();
			int _xo = 0;
			for (int i = 0; i < kills.Length; i++)
			{
				Add(new Numbers(271 + this._xo + _xo, 221 - this._yo, $"{kills[i]}", Color.Red, 2));
				Add(new Numbers(270 + this._xo + _xo, 220 - this._yo, $"{kills[i]}", Color.White, 2));
				_xo += 17;
			}
		}
		
		/// <summary>
		/// Placed at y 224 (254 - 30), between the two copies of the casualties label at 223 and
		/// 225.
		/// </summary>
		void AddCiviliansKilled()
		{
			string civiliansKilled = Global.CiviliansKilled.ToString();
			int _xo = 0;
			for (int i = 0; i < civiliansKilled.Length; i++)
			{
				Add(new Numbers(271 + this._xo + _xo, 255 - this._yo, $"{civiliansKilled[i]}", Color.Red, 2));
				Add(new Numbers(270 + this._xo + _xo, 254 - this._yo, $"{civiliansKilled[i]}", Color.White, 2));
				_xo += 17;
			}
		}
		
		/// <summary>
		/// Draws PlayerHealth at y 269 (299 - 30), which puts it on the row labelled "Coins:".
		/// </summary>
		void AddHealth()
		{
			string health = Global.PlayerHealth.ToString();
			int _xo = 0;
			for (int i = 0; i < health.Length; i++)
			{
				Add(new Numbers(271 + this._xo + _xo, 300 - this._yo, $"{health[i]}", Color.Red, 2));
				Add(new Numbers(270 + this._xo + _xo, 299 - this._yo, $"{health[i]}", Color.White, 2));
				_xo += 17;
			}
		}
	}
	
	/// <summary>
	/// Win counterpart of LoseScreen. It has the same layout, stat digits and return to the title,
	/// with blue instead of red, the win sound, and no action on R.
	/// </summary>
	class WinScreen : Scene
	{
		private bool writethiscrapherebecauseconstructorisborked = false;
		public Image winImage = new Image("assets/gfx/ui/TitleScreen.png");
		
		int _xo = 50;
		int _yo = 30;

		/// <summary>
		/// As in LoseScreen, the digits capture the Global values at construction, and the labels
		/// wait for the first Update.
		/// </summary>
		public WinScreen() : base(0, 0)
		{
			this.AddGraphic(winImage);
			AddScore();
			AddKills();
			AddCiviliansKilled();
			AddHealth();
		}

		public override void Update()
		{
			base.Update();
			if (Global.PlayerSession.Controller.Button("R").Pressed)
			{
			}

			// Performs the same resets as LoseScreen, so that a game started after a win begins
			// from the same values as one started after a loss.
			if (Global.PlayerSession.Controller.Button("LeftMouseClick").Pressed ||
			    Global.PlayerSession.Controller.Button("Start").Pressed)
			{
				Global.PlayerSpeed = new Speed(200);
				Global.PlayerX = 0;
				Global.PlayerY = 0;
				Global.PlayerFiredCoinSpeed = 6;
				Global.troopSpeed = 1;
				Global.enemyBulletSpeed = 3;
				Global.civilianSpeed = 0.2f;
				Global.GiveHimTheMoney = false;
				Global.GaveHimHisMoney = false;
				Global.SkipIntro = false;
				Global.SkipCasinoIntro = false;
				Global.AllowedToCollideWithTruck = false;
				Global.NumberOfSlotMachinesDropped = 0;
				Global.PickupTruckX = 0;
				Global.PickupTruckY = 0;
				Global.PlayerHealth = 100;
				Global.BossHealth = 100;
				Global.CiviliansKilled = 0;
				Global.kills = 0;
				Global.score = 0;
				IntroCharacter.IntroX = 0;
				IntroCharacter.IntroY = 0;
				IntroCharacter.IsDodging = false;
				TitleScreen.isTitleAllowed = false;
				Player.canPlayerCollide = true;
				Player.isSpritemapChanged = true;
				RedPickupTruck.IntroX = 360;
				RedPickupTruck.IntroY = 240;
				SlotMachine.IsDead = false;
				Coin.donebouncing = false;
				Global.GAME.RemoveScene();
				Global.GAME.AddScene(new TitleScreen());
			}

			// Writes the labels once on the first Update, for the same scene-timing reason as in
			// LoseScreen.
			if (writethiscrapherebecauseconstructorisborked == false)
			{
				writethiscrapherebecauseconstructorisborked = true;
				Global.WriteWord(200, 10, "YESSSSSS!", Color.Blue, 2f, 1, Global.GAME.Scene, 0);
				Global.WriteWord(198, 8, "YESSSSSS!", Color.White, 2f, 1, Global.GAME.Scene, 0);
				Global.WriteWord(230, 70, "You WON!", Color.Blue, 3f, 1, Global.GAME.Scene, 0, 16);
				Global.WriteWord(228, 68, "you WON!", Color.White, 3f, 1, Global.GAME.Scene, 0, 16);
				Global.WriteWord(200, 155, "Score:", Color.Blue, 2f, 1, Global.GAME.Scene, 0);
				Global.WriteWord(198, 153, "Score:", Color.White, 2f, 1, Global.GAME.Scene, 0);
				Global.WriteWord(200, 190, "Kills:", Color.Blue, 2f, 1, Global.GAME.Scene, 0);
				Global.WriteWord(198, 188, "Kills:", Color.White, 2f, 1, Global.GAME.Scene, 0);
				Global.WriteWord(15, 225, "Civilian Causalties:", Color.Blue, 2f, 1, Global.GAME.Scene, 0);
				Global.WriteWord(13, 223, "Civilian Causalties:", Color.White, 2f, 1, Global.GAME.Scene, 0);
				Global.WriteWord(200, 270, "Coins:", Color.Blue, 2f, 1, Global.GAME.Scene, 0);
				Global.WriteWord(198, 268, "Coins:", Color.White, 2f, 1, Global.GAME.Scene, 0);
				Global.WriteWord(50, 350, "Press Enter To Go Back To The Main Menu", Color.Blue, 2, 1, Global.GAME.Scene, 0);
				Global.WriteWord(48, 348, "Press Enter To Go Back To The Main Menu", Color.White, 2, 1, Global.GAME.Scene, 0);
				// Plays the win sound once, alongside the first-frame labels.
				SoundManager.PlayRequestedSound("_win");
			}
		}
	
		/// <summary>
		/// Same digit layout as LoseScreen's AddScore, with blue copies offset one pixel right and
		/// down.
		/// </summary>
		void AddScore()
		{
			string newScore = Global.score.ToString();
			int _xo = 0;
			for (int i = 0; i < newScore.Length; i++)
			{
				Add(new Numbers(271 + this._xo + _xo, 186 - this._yo, $"{newScore[i]}", Color.Blue, 2));
				Add(new Numbers(270 + this._xo + _xo, 185 - this._yo, $"{newScore[i]}", Color.White, 2));

				_xo += 17;
			}
		}

		void AddKills()
		{
			string kills = Global.kills.ToString();
			int _xo = 0;
			for (int i = 0; i < kills.Length; i++)
			{
				Add(new Numbers(271 + this._xo + _xo, 221 - this._yo, $"{kills[i]}", Color.Blue, 2));
				Add(new Numbers(270 + this._xo + _xo, 220 - this._yo, $"{kills[i]}", Color.White, 2));
				_xo += 17;
			}
		}
		
		void AddCiviliansKilled()
		{
			string civiliansKilled = Global.CiviliansKilled.ToString();
			int _xo = 0;
			for (int i = 0; i < civiliansKilled.Length; i++)
			{
				Add(new Numbers(271 + this._xo + _xo, 255 - this._yo, $"{civiliansKilled[i]}", Color.Blue, 2));
				Add(new Numbers(270 + this._xo + _xo, 254 - this._yo, $"{civiliansKilled[i]}", Color.White, 2));
				_xo += 17;
			}
		}
		
		/// <summary>
		/// As in LoseScreen, the health digits are placed on the "Coins:" row.
		/// </summary>
		void AddHealth()
		{
			string health = Global.PlayerHealth.ToString();
			int _xo = 0;
			for (int i = 0; i < health.Length; i++)
			{
				Add(new Numbers(271 + this._xo + _xo, 300 - this._yo, $"{health[i]}", Color.Blue, 2));
				Add(new Numbers(270 + this._xo + _xo, 299 - this._yo, $"{health[i]}", Color.White, 2));
				_xo += 17;
			}
		}
	}
}
