/*
 * Process-wide static state shared by the scenes and entities: the game and player session,
 * movement speeds, story flags, counters for health, kills and score, screen sizes, collider tags,
 * and a helper that writes text one character at a time.
 */
using LOoSE_sLOTS;
using LOoSE_sLOTS.Scenes;
using LOoSE_sLOTS.UI;
using Otter;
using System;


internal class Global
{
	/// <summary>
	/// Stays null until Main creates the game.
	/// </summary>
	public static Game GAME = null;

	public static Session PlayerSession;

	public static Speed PlayerSpeed = new Speed(200f);

	public static float PlayerX = 0f;

	public static float PlayerY = 0f;

	/// <summary>
	/// The end scenes reset the speeds, flags and counters in this class to start values when the
	/// player returns to the title.
	/// </summary>
	public static float PlayerFiredCoinSpeed = 6f;

	public static float troopSpeed = 1f;

	public static float enemyBulletSpeed = 4f;

	public static float civilianSpeed = 0.2f;

	public static float bossSpeed = 3f;

	public static bool GiveHimTheMoney = false;

	public static bool GaveHimHisMoney = false;

	public static bool SkipIntro = false;

	public static bool SkipCasinoIntro = false;

	public static bool AllowedToCollideWithTruck = false;

	public static int NumberOfSlotMachinesDropped = 0;

	public static int NumberOfSnipers = 0;

	public static int BossHealth = 100;

	public static float PickupTruckX = 0;

	public static float PickupTruckY = 0;

	public static int PlayerHealth = 100;
	
	public static float CiviliansKilled = 0;
	
	public static int kills = 0;

	public static int score = 0;

	/// <summary>
	/// Game resolution. MW and MH below give a window twice this size.
	/// </summary>
	public const int I_MW = 720;

	public const int I_MH = 480;

	public const int MW = 1440;

	public const int MH = 960;

	public const int GRID_WIDTH = 16;

	public const int GRID_HEIGHT = 16;

	/// <summary>
	/// Collision tag values, numbered from 0 in declaration order, so SOLID is 0 and SNIPER is 10.
	/// </summary>
	public enum Type
	{
		SOLID,
		NUMBERS,
		INTROCHARACTER,
		SLOTMACHINE,
		SLOTMACHINEDETECTOR,
		COIN,
		SLOTMACHINEPERSON,
		PICKUPTRUCK,
		PLAYER,
		CIVILIAN,
		SNIPER,
		BULLET,
		FIREDCOIN,
		BOSS,
		DEADBOSS,
	}

	/// <summary>
	/// Tags under the names the entities set them with. Each equals the Type value that other code
	/// tests and casts by, so both names reach the same colliders.
	/// </summary>
	public const int COLLIDABLE = (int)Type.SOLID;

	public const int COLLIDE_WITH_PC = (int)Type.INTROCHARACTER;

	public const int SLOT_MACHINE = (int)Type.SLOTMACHINE;

	public const int SLOT_MACHINES = (int)Type.SLOTMACHINEDETECTOR;

	public const int PCHIDDEN = (int)Type.SLOTMACHINEPERSON;

	public const int PICKUPTRUCK = (int)Type.PICKUPTRUCK;

	/// <summary>
	/// Item is tag 0 (SOLID) and Enemy is tag 10 (SNIPER).
	/// </summary>
	public enum Collider
	{
		Item = (int)Type.SOLID,
		Enemy = (int)Type.SNIPER,
	}

	/// <summary>
	/// Adds one Numbers entity per character of the word to the given scene, each placed spacer
	/// pixels right of the previous one. Scale does not change the spacing. For example, "Kills:"
	/// at x 200 places its letters at 200, 215, and so on up to 275. An empty word adds nothing.
	/// </summary>
	public static void WriteWord(float x, float y, string word, Color color, float scale, int layer, Scene scene, int destructionTimer = 0, int spacer = 15)

	{
		int offset = 0;
		for (int i = 0; i < word.Length; i++)
		{
			scene.Add(new Numbers(x + offset, y, word[i].ToString(), color, scale, layer, destructionTimer));
			offset += spacer;
		}
	}
}
