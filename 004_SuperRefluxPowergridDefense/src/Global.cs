/*
 * Holds game-wide state in public static fields that any class can read or change. The state
 * covers the entity type tags, the two input sessions, the logical screen size, the running Game,
 * the player, and the numbers for power, battery, speeds, health and score. Program.Main fills
 * GAME and both sessions before the game starts.
 */
using System;
using Otter;
using SuperRefluxPowergridDefense_.entities;

namespace SuperRefluxPowergridDefense_
{
    class Global
    {
        /// <summary>
        /// As a C# enum, its members count up from 0 in the order written, so inserting a member
        /// renumbers every member after it.
        /// </summary>
        public enum Type {
            BULLET,
            PLAYER,
            PLAYER2,
            SOLID,
            GENERATOR,
            TESLA,
            GRID,
            POWERCELL,
            FUEL,
            SCARYGIRL,
            TESLABEAM,
            TESLASPEEDMACHINE,
            NOSOUND,
            WALLDOWN,
            WALLUP,
            WALLRIGHT,
            WALLLEFT
        }


        /// <summary>
        /// Program.Main sets both of these, but it binds buttons only on PlayerSession.
        /// </summary>
        public static Session PlayerSession, Player2Session;

        /// <summary>
        /// Logical screen size in pixels. Program opens the window at twice each value, 1440 by
        /// 960.
        /// </summary>
        public const int MW = 720;
        public const int MH = 480;

        public const int GRID_WIDTH = 16;
        public const int GRID_HEIGHT = 16;

        /// <summary>
        /// Stays null until Program.Main creates the game.
        /// </summary>
        public static Game GAME = null;

        public static Player player = null;

        //Game Status Variables
        public static int NumberOfPlayers = 1;
        /// <summary>
        /// These are plain statics rather than const, so the limits can change at run time as well
        /// as the running totals.
        /// </summary>
        public static float TotalGlobalPower = 0;
        public static float MaxPowerOutput = 5800;
        public static float Battery = 0;
        public static float MaxBattery = 4200;
        public static int currentDivisor = 0;
        public static int batteryDivisor = 0;
        public static int teslaFiringSpeed = 300;
        public static int PlayerCarryingCapacity = 1;
        public static float PlayerX = 0, PlayerY = 0;
        public static Speed PlayerSpeed = new Speed(500);
        public static int PlayerHealth = 50000;
        public static string PlayerCurrentAnim = "";
        public static int Score = 0;
        public static float scaryGirlSpeed = 0.1f;
        /// <summary>
        /// Search radius in pixels for monsters and beams. It is wider than the playfield's
        /// diagonal, so every target is in reach from every spawn point.
        /// </summary>
        public static float startingDistance = 3000;
    }
}
