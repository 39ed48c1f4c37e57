/*
 * Keeps the relative file paths of the game's images, its level map and its sound effects as
 * string constants, so every other class names each file in one place. Image and map paths sit
 * under assets/gfx, and sound paths, all .ogg files, sit under assets/sfx. SoundManager builds all
 * of its Sound objects from the SFX_ constants.
 */
using Otter;

namespace SuperRefluxPowergridDefense_
{
    class Assets
    {
        /// <summary>
        /// Each path has to match the file's name on disk exactly, letter case included, on file
        /// systems that tell case apart.
        /// </summary>
        public const string PLAYER = "assets/gfx/entities/Fridge.png";
        public const string PLAYERDEATH = "assets/gfx/entities/PlayerDeath.png";
        /// <summary>
        /// LEVELONE is a .tmx map, the Tiled editor's format, while TILES is a PNG image.
        /// </summary>
        public const string LEVELONE = "assets/gfx/maps/LevelOne.tmx";
        public const string TILES = "assets/gfx/maps/Tiles.png";
        public const string GENERATOR = "assets/gfx/entities/Generator.png";
        public const string TESLA = "assets/gfx/entities/Tesla.png";
        public const string GRID = "assets/gfx/entities/Grid.png";
        public const string POWERCELL = "assets/gfx/entities/PowerCell.png";
        public const string FUEL = "assets/gfx/entities/Fuel.png";
        public const string BLUEPARTICLE = "assets/gfx/entities/BlueParticle.png";
        public const string SPARKLE = "assets/gfx/entities/Sparkle.png";
        public const string TESLASPEEDMACHINE = "assets/gfx/entities/TeslaSpeedMachine.png";
        public const string NOSOUND = "assets/gfx/entities/NoSound.png";
        public const string SCARYGIRL = "assets/gfx/entities/ScaryGirl.png";
        public const string WALLDOWNUP = "assets/gfx/entities/WallDown.png";
        public const string WALLLEFTRIGHT = "assets/gfx/entities/WallLeftRight.png";

        /// <summary>
        /// SoundManager opens several Sound objects from one path for the tesla beam ready, tesla
        /// fire beam and scary girl hit effects, but only one for each of the others.
        /// </summary>
        public const string SFX_CLICK = "assets/sfx/Click.ogg";
        public const string SFX_DEATHFOREVERYTHING = "assets/sfx/DeathForEverthing.ogg";
        public const string SFX_PICKUP = "assets/sfx/pickUp.ogg";
        public const string SFX_PICKUPFUEL = "assets/sfx/pickupFUEL.ogg";
        public const string SFX_PLAYERHURT = "assets/sfx/playerHurt.ogg";
        public const string SFX_REALCLICKYCLICK = "assets/sfx/RealClickyClick.ogg";
        public const string SFX_SCARYGIRLHIT = "assets/sfx/ScaryGirlHit.ogg";
        public const string SFX_TESLABEAMREADY = "assets/sfx/TeslaBeamReady.ogg";
        public const string SFX_TESLAFIREBEAM = "assets/sfx/TeslaFireBeam.ogg";
    }
}
