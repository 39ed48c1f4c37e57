using CyreNex;
using CyreNex.entities;
using CyreNex.utilities;
using Otter;
using System;

namespace CyreNex;

/// <summary>
/// Shared game state that every scene reads and writes. TitleScreen puts these fields back to these
/// same starting values before each new run, so a default changed here must also be changed there.
/// </summary>
class Global
{
    public static Game GAME = null;

    //Player Entity
    public static Player player = null;

    //Old man Entity
    public static Oldman player2 = null;
    
    //Camera Entity
    public static Camera cam = new Camera(0, 0);

    //Player Session
    public static Session PlayerSession;
    public static Session Player2Session;



    //Player Current Level Stats.
    public static float PlayerX = 0;
    public static float PlayerY = 0;
    public static int PlayerHealth = 10;
    public static Speed PlayerSpeed = new Speed(300);



    public enum Type //make a list of all the entities.
    {
        PLAYER,
        SOLID,
        NUMBERS,
        CLICKYTREE,
        OLDMAN,
        DOOR,
        INSIDEDOOR,
        WAGON,
        BLUECAT,
        CAT = BLUECAT, // fellow cats share the BLUECAT tag
        BULLET,
        DEFLECTEDBULLET,
        CATSHIPSPAWNER,
        STAIRS,
        SAPPEXPLOSION,
    }

    public static float Player2X = 0;
    public static float Player2Y = 0;
    public static int Player2Health = 300;
    public static Speed Player2Speed = new Speed(300);

    /// <summary>
    /// Window size in pixels.
    /// </summary>
    public const int MW = 1440;
    public const int MH = 960;
    public const int GRID_WIDTH = 32;
    public const int GRID_HEIGHT = 32;

    //Conditions
    public static bool isGirlSaidGadZooks = false;
    internal static bool isOldManActive = false;
    public static bool doesPlayerHaveWagon = false;

    //BlueCat
    public static float catSpeed = 0.3f;
    /// <summary>
    /// Static initializers run once per process, so this random pick is redrawn only when
    /// TitleScreen starts a new game; SpawnCatTimer below is redrawn then and at each ship death.
    /// </summary>
    public static float catBulletSpeed = Rand.Float(2f, 3f);
    internal static int SpawnCatTimerMin = 700;
    internal static int SpawnCatTimerMax = 900;
    internal static int SpawnCatTimer = Rand.Int(SpawnCatTimerMin, SpawnCatTimerMax);
    public static int NumberOfShips = 12;

    //Sap
    public static int SapCollected = 0;
    public static int SapBombs = 0;

    //Stat Tracking
    public static int score = 0;
    public static int Clicks = 0;
    public static int kills = 0;

    //SapBar
    public static int SapBar = 1;
    public static int Increaser = 100;
    public static bool once = true;
    /// <summary>
    /// Adds Increaser to SapCollected a single time, on the first call where Clicks has reached
    /// SapBar. After that, once stays false until TitleScreen sets it back to true.
    /// </summary>
    public static void RunClicks()
    {
        if (Clicks >= SapBar)
        {
            if (once)
            {
                once = false;
                SapCollected += Increaser;
            }
        }
    }
}
