/*
 * Keeps the game's shared state in static fields that every scene reads and writes. These include
 * the running Game, the input session, the player's speed, position, health and score, and the
 * tutorial and level-select flags. LoseScreen and WinScreen reset these fields by hand.
 */
using Otter;
using Zilch.UI;

internal class Global
{
    public static Game GAME = null;
    public static Speed PlayerSpeed = new Speed(400);
    public static float PlayerX = 0;
    public static float PlayerY = 0;
    public static int PlayerHealth = 1;
    public static int Score = 0;
    public static int SwirlingObjects = 0;
    public static bool IsTutorial = true;
    public static bool IsLevelSelectUnlocked = false;
    public static int LevelsUnlocked = 1;
    public static Session PlayerSession;
    public static float WolfSpeed = 4;

    public const int I_MW = 720;
    public const int I_MH = 480;
    public const int MW = 1440;
    public const int MH = 960;
    public const int GRID_WIDTH = 16;
    public const int GRID_HEIGHT = 16;

    /// <summary>
    /// Adds one Numbers entity per character to the given scene, stepping x by spacer; "Hi" at x
    /// 100 puts H at 100 and i at 115.
    /// </summary>
    public static void WriteWord(float x, float y, string word, Color color, float scale, int layer, Scene scene, int destructionTimer = 0, int spacer = 15)
    {
        int offset = 0;
        for (int j = 0; j < word.Length; j++)
        {
            scene.Add(new Numbers(x + offset, y, (word[j]).ToString(), color, scale, layer, destructionTimer)); offset += spacer;
        }
    }

    /// <summary>
    /// Same as WriteWord but adds NumbersUI entities, and the destruction timer has no default.
    /// </summary>
    public static void WriteWordUI(float x, float y, string word, Color color, float scale, int layer, Scene scene, int destructionTimer, int spacer = 15)
    {
        int offset = 0;
        for (int j = 0; j < word.Length; j++)
        {
            scene.Add(new NumbersUI(x + offset, y, (word[j]).ToString(), color, scale, layer, destructionTimer)); offset += spacer;
        }
    }

    public enum Type
    {
        SOLID, PLAYER, NUMBERS, NUMBERSUI,

        SILVERBELL, C_SILVERBELL, WOLF, HOUSE, C_HOUSE, LAMPOST, C_LAMPOST, CAR, GRANDMA, C_GRANDMA, SPACESHIP
    }
}
