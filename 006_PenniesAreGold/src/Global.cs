/*
 * Keeps game-wide state in static fields that scenes read and write directly: the running Game,
 * the input session, the player entity, map and grid sizes, tuning values and the score counters.
 * Program.Main fills GAME and PlayerSession before the first scene runs. LevelOne assigns player
 * each time it spawns one, and WinScreen and LoseScreen print Score, totalNumberOfCoins and kills.
 * PlayTroopDeathSound picks one of seven death sounds at random.
 */
using System;
using PenniesAreGold.player;
using Otter;
using PenniesAreGold.Utility;

namespace PenniesAreGold
{
    class Global
    {
        /// <summary>
        /// Values are cast to int and used as collider tags; LevelOne's grid collider carries
        /// SOLID, so a check for level walls has to look for that tag.
        /// </summary>
        public enum Type
        {
            PLAYER,
            SOLID,
            PENNY,
            MININGFACILITY,
            MININGBUTTON,
            NUMBERS,
            TROOPBUILDING,
            TROOPBUTTON,
            TROOP,
            ENEMYTROOP,
            BULLET,
            TROOPBULLET,
            ENEMYTROOPBUILDING
        }

        public static Game GAME = null;
        public static Player player = null;
        public static Camera cam = new Camera(0, 0);

        /// <summary>
        /// 2880 by 1920 pixels is 90 by 60 cells of 32 pixels; LevelOne places its edge buildings
        /// 32 pixels in from these bounds, at x 2848 and y 1888.
        /// </summary>
        public const int MW = 2880; //total map size in PIXELS
        public const int MH = 1920; //total map size in PIXELS

        public const int GRID_WIDTH = 32;
        public const int GRID_HEIGHT = 32;

        /// <summary>
        /// Null until Program.Main sets it, and the menu, win and lose screens read buttons through
        /// it, so none of them may be created before that.
        /// </summary>
        public static Otter.Session PlayerSession;
        public static float PlayerX = 0;
        public static float PlayerY = 0;
        public static int PlayerHealth = 300;
        public static Speed PlayerSpeed = new Speed(300);
        public static float troopSpeed = 1f;
        public static int TroopBuildingCost = 5;

        public static float enemyBulletSpeed = 1f;
        public static float troopBulletSpeed = 1f;

        public static int numberOfCoins = 0;
        public static int totalNumberOfCoins = 0;

        public static int kills = 0;
        public static long Score = 0;

        public static void PlayTroopDeathSound()
        {
            // Every value from 1 to 7 has a matching branch (the upper bound is never drawn);
            // adding a sound needs both a new branch and a wider range here.
            int randSound = Rand.Int(1, 8);
            // Seven separate checks on the same value, so at most one matches, and each plays at
            // half volume.
            if(randSound == 1)
                SoundManager.PlayRequestedSound("_death1", 0.5f);
            if (randSound == 2)
                SoundManager.PlayRequestedSound("_death2", 0.5f);
            if (randSound == 3)
                SoundManager.PlayRequestedSound("_death3", 0.5f);
            if (randSound == 4)
                SoundManager.PlayRequestedSound("_death4", 0.5f);
            if (randSound == 5)
                SoundManager.PlayRequestedSound("_death5", 0.5f);
            if (randSound == 6)
                SoundManager.PlayRequestedSound("_death6", 0.5f);
            if (randSound == 7)
                SoundManager.PlayRequestedSound("_death7", 0.5f);
        }
    }
}
