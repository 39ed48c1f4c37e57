/*
 * Holds the relative file paths of the images, map, sounds and music track the game loads, as
 * compile-time string constants grouped by kind. Scenes and entities pass these to loaders instead
 * of spelling out paths. For example, LevelOne reads LEVELONE as a Tiled map and cuts TILES into
 * 32-pixel tiles, and NoSound loads MUSIC_ATTEMPT once and slices NOSOUND into 17 by 49 frames.
 * Because these are constants, their values are built into every user, so a changed path takes
 * effect everywhere at the next build.
 */
namespace PenniesAreGold
{
    class Assets
    {
        //UI
        public const string WIN_IMAGE = "assets/gfx/ui/WinScreen.png";
        public const string TITLE_IMAGE = "assets/gfx/ui/Title.png";
        public const string LOSE_IMAGE = "assets/gfx/ui/LoseScreen.png";
        public const string NUMBERS = "assets/gfx/ui/WhiteLettersAndNumbers.png";
        public const string BACKDROPUI = "assets/gfx/ui/backdropui.png";
        /// <summary>
        /// NoSound cuts this sheet into 17 by 49 pixel frames and shows frame 1 while sound is on
        /// and frame 0 while it is off.
        /// </summary>
        public const string NOSOUND = "assets/gfx/ui/NoSound.png";

        //LEVELS
        public const string LEVELONE = "assets/gfx/maps/levelOne.tmx";
        /// <summary>
        /// LevelOne builds four tilemaps from this sheet in cells of Global.GRID_WIDTH by
        /// GRID_HEIGHT (32 by 32), so the sheet's tile order must match the gids stored in the map
        /// file.
        /// </summary>
        public const string TILES = "assets/gfx/maps/tiles.png"; //LEVELONE TILES

        //OBJECTS
        public const string PENNY = "assets/gfx/objects/penny.png";
        public const string MENUPENNY = "assets/gfx/objects/menuPenny.png";

        public const string MININGFACILITY = "assets/gfx/objects/miningFacility.png";
        public const string MININGBUTTON = "assets/gfx/objects/miningButton.png";

        public const string TROOPBUILDING = "assets/gfx/objects/troopBuilding.png";
        public const string TROOPBUTTON = "assets/gfx/objects/troopButton.png";
        public const string TROOP = "assets/gfx/objects/Troop.png";
        public const string ENEMYTROOP = "assets/gfx/objects/EnemyTroop.png";

        //SOUND
        public const string SFX_BUZZREADY = "assets/sfx/buzzready.ogg";
        public const string SFX_CLICK = "assets/sfx/CLICK.ogg";
        public const string SFX_CLICK2 = "assets/sfx/Click2.ogg";
        public const string SFX_DEATH1 = "assets/sfx/death1.ogg";
        public const string SFX_DEATH2 = "assets/sfx/death2.ogg";
        public const string SFX_DEATH3 = "assets/sfx/death3.ogg";
        public const string SFX_DEATH4 = "assets/sfx/death4.ogg";
        public const string SFX_DEATH5 = "assets/sfx/death5.ogg";
        public const string SFX_DEATH6 = "assets/sfx/death6.ogg";
        public const string SFX_DEATH7 = "assets/sfx/death7.ogg";
        public const string SFX_NICECLICK = "assets/sfx/niceClick.ogg";
        public const string SFX_PULSE = "assets/sfx/pulse.ogg";
        public const string SFX_SHOT = "assets/sfx/shot.ogg";

        //orginal nes stuff
        public const string BUBBLERING = "assets/gfx/Player/bubblering.png";
        public const string PLAYER = "assets/gfx/objects/player.png";
        public const string BUBBLESSPRITES = "assets/gfx/originalNesStuff/NESBubblesPng.png";
        public const string ENEMIES = "assets/gfx/originalNesStuff/NESEnemiesPng.png";

        //MUSIC
        public const string MUSIC_ATTEMPT = "assets/sfx/music/LD40SongAttempt2.ogg";

        //ORIGINAL SFX
        public const string SFX_BLOW_BUBBLE_NORMAL = "assets/sfx/originalsfx/blowBubbleNormal.ogg";

    }
}
