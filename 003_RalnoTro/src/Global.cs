/*
 * Keeps the game's shared state in public static fields: the Otter game object, two input
 * sessions, four Xbox 360 controller slots, the player and pause entities, the camera, and values
 * for score, health, lives, enemy speed and health, and collected items. Program.Main fills GAME
 * and both sessions before the first scene starts, so scene code can read them. Two helpers write
 * text one character entity at a time, and ColorChanger flashes an entity between two colors using
 * a countdown stored on the class.
 */
using System;
using Otter;
using RalnoTro;
using RalnoTro.ui;
using RalnoTro.entities;
using RalnoTro.Utility;
using RalnoTro.entities.Controllers;

class Global
  {
    public static Game GAME = null;
    public static Session PlayerSession;
    public static Session PausePersonSession;
    
    public static ControllerXbox360 xBoxController;
    public static ControllerXbox360 xBoxController2;
    public static ControllerXbox360 xBoxController3;
    public static ControllerXbox360 xBoxController4;
    public static Session LBD1;
    
    // set the size for all rooms
    public const int MW = 720;
    public const int MH = 2000;
    
    // set the size for grid
    public const int GRID_WIDTH = 8;
    public const int GRID_HEIGHT = 8;
    /// <summary>
    /// NONSOLID, ITEM and KEY are aliases with the same numeric values as their targets, so a check
    /// against NONSOLID also matches ALLIGATOR.
    /// </summary>
    public enum Type
    { 
      PLAYER, 
      SOLID, 
      MENUBUBBLE,
      PAUSEMENUNUMBERS,
      PRESSKEYNUMBERS,
      NUMBERS,
      SMALLNUMBERS,
      BOMB,
      EXPLOSION,
      FLYINGDIRT,
      BOTTOMROCK,
      ALLIGATOR,
      DEADALLIGATOR,
      GEM,
      DOOR,
      DOORKEY,
      PLAYERHEALTH,
      DEADPRAIRIEDOG,
      PRAIRIEDOG,
      DEADGHOST,
      GHOST,
      REMOVAL,
      // Names some files use for the members above.
      NONSOLID = ALLIGATOR,
      ITEM = GEM,
      KEY = DOORKEY
    }
    public static Player player = null;
    public static PausePerson pausePerson = null;

    public static Camera cam = new Camera (0 , 0);
    public static string PlayerOneHighScoreName = "";
    public static string PlayerOneOldHighScoreName = "";
    public static bool PlayerOneHighScoreSet = false;
    public static bool PlayerOneHighScoreIsSet = false;
    public static bool IsPlayerOneAxisReset;
    public static float PlayerX = 0;
    public static float PlayerY = 0;
    public static float PlayerSpeed = 1;
    public static int PlayerLives = 0;
    public static int PlayerExtraLifeThreshold = 30000;
    public static int PlayerHealth = 300;
    public static string PlayerCurrentAnim = "";
    public static Music music;
    public static bool IsGamePaused = false;
    public static bool IsScreenShake = false;
    
    public static long Score = 0;
    public static int Done = 0;
    public static int CameraTimer = 3;
    /// <summary>
    /// Starts as a random direction code. Shared.ShakeScreen acts on codes 1 to 4 and redraws this
    /// value with the same call after each burst.
    /// </summary>
    public static int Drection = Rand.Int(1, 5);

    private static bool _isColor;
    /// <summary>
    /// One flag and one countdown are shared by every ColorChanger call, so two entities flashing
    /// in the same frame advance the same timer.
    /// </summary>
    private static int _colorChanger = 3;

    internal static float dirtSpeed = 3;
    internal static float AlligatorSpeed = 4;
    internal static float PrairieDogSpeed = 5;
    internal static float GhostSpeed = 6;
    internal static int AlligatorHealth = 10;
    internal static int PrairieDogHealth = 20;
    internal static int GhostHealth = 30;
    internal static int DirtInHand = 0;
    internal static int GemsInHand = 0;
    internal static bool HasKey = false;
    internal static int TotalGemsCollected = 0;
    internal static bool HasTreasure = false;

    /// <summary>
    /// With rate 3 the entity shows the second color for three calls, then the first color for
    /// three, and so on. A new rate only takes effect at the next switch, and a rate of 0 switches
    /// the color on every call.
    /// </summary>
    public static void ColorChanger(Entity _flash, Color _firstColor, Color _secondColor, int rateOfChange = 3){
      if (_colorChanger <= 0)
      {
        if (_isColor)
        {
          _isColor = false;
        }
        else _isColor = true;
      
        _colorChanger = rateOfChange;
      }

      if (_isColor)
      {
        _flash.Graphic.Color = _firstColor;
      }
      else _flash.Graphic.Color = _secondColor;

      if (_colorChanger > 0)
      {
        _colorChanger--;
      }
    }

    /// <summary>
    /// Adds one MovingNumbers entity per character, each spacer pixels to the right of the last.
    /// For example, "AB" at x 10 puts the letters at 10 and 25. An empty word adds nothing.
    /// </summary>
    public static void WriteWord(float x, float y, string word, Color color, float scale, int layer, Scene scene, int destructionTimer = 0, int spacer = 15)
    {
      var xCord = 0;
      for (int i = 0; i < word.Length; i++)
      {
        scene.Add(new MovingNumbers(x + xCord, y, word[i].ToString(), color, scale, layer, destructionTimer));
        xCord += spacer;
      }    
    }

    /// <summary>
    /// Uses the same layout as WriteWord, but each character becomes a NumbersUI entity.
    /// </summary>
    public static void WriteWordUI(float x, float y, string word, Color color, float scale, int layer, Scene scene, int destructionTimer = 0, int spacer = 15)
    {
      var xCord = 0;
      for (int i = 0; i < word.Length; i++)
      {
        scene.Add(new NumbersUI(x + xCord, y, word[i].ToString(), color, scale, layer, destructionTimer));
        xCord += spacer;
      }    
    }
  }
