/*
 * Holds the relative file paths of every image, Tiled map and sound the game loads, as
 * compile-time string constants. Scenes and entities pass them to Otter constructors such as
 * Image, Spritemap and Sound, and SoundManager turns each SFX path into a Sound registered under a
 * string key. A wrong path here shows up only when that constructor tries to load the file.
 */
namespace CyreNex
{
    /// <summary>
    /// Only constants live here, so a reference to a member costs nothing at run time; the string
    /// is baked into each caller when it is compiled.
    /// </summary>
    class Assets
    {
        //Graphics
        public const string PLAYER = "assets/gfx/entities/player.png";
        public const string PLAYERPULLSWAGON = "assets/gfx/entities/playerWagon.png";
        public const string OLDMAN = "assets/gfx/entities/oldman.png";
        public const string CLICKYTREE = "assets/gfx/entities/clickytree.png";
        public const string CLICKYBACKGROUND = "assets/gfx/entities/clickbackground.png";
        public const string NUMBERS = "assets/gfx/ui/WhiteLettersAndNumbers.png";
        public const string SAPINDICATOR = "assets/gfx/ui/sapIndicator.png";
        /// <summary>
        /// NoSound cuts this sheet into 17 by 49 pixel frames, using frame 1 for sound on and frame
        /// 0 for sound off.
        /// </summary>
        public const string NOSOUND = "assets/gfx/ui/NoSound.png";
        public const string SAPPBOMBSUI = "assets/gfx/ui/SappBombs.png";
        public const string ACTUALSAPPBOMB = "assets/gfx/ui/SappBomb.png";
        public const string SAPPEXPLOSION = "assets/gfx/ui/SappExplosion.png";
        /// <summary>
        /// The three screen images are each added whole as their scene's first graphic, with text
        /// made of Numbers entities placed over them.
        /// </summary>
        public const string TITLESCREEN = "assets/gfx/ui/TitleScreen.png";
        public const string LOSESCREEN = "assets/gfx/ui/LoseScreen.png";
        public const string WINSCREEN = "assets/gfx/ui/WinScreen.png";
        public const string BLUECAT = "assets/gfx/entities/bluecat.png";
        public const string CATSHIPSPAWNER = "assets/gfx/entities/CatShipSpawners.png";
        /// <summary>
        /// These three paths point at .tmx map files rather than images; the rest of this group are
        /// .png sheets.
        /// </summary>
        public const string OUTSIDE = "assets/gfx/maps/outside.tmx";
        public const string INSIDEFARMHOUSE = "assets/gfx/maps/insideFarmHouse.tmx";
        public const string BEDROOM = "assets/gfx/maps/bedroom.tmx";
        public const string TILES = "assets/gfx/maps/tiles.png";
        public const string FARMHOUSE = "assets/gfx/entities/FarmHouse.png";
        public const string DOOR = "assets/gfx/entities/door.png";
        public const string INSIDEDOOR = "assets/gfx/entities/doorInside.png";
        public const string LEAVES = "assets/gfx/entities/leaves.png";
        public const string REDWAGON = "assets/gfx/entities/redWagon.png";
        public const string CATBULLET = "assets/gfx/entities/catBullet.png";
        public const string STAIRS = "assets/gfx/entities/stairs.png";
        public const string BED = "assets/gfx/entities/bed.png";
        //SFX
        public const string SFX_PUNCHTREE = "assets/sfx/PunchTree.ogg";
        /// <summary>
        /// NoSound plays this on each toggle, in either direction.
        /// </summary>
        public const string SFX_CLICK = "assets/sfx/click.ogg";
        /// <summary>
        /// The numbered wurgely files are registered as _wurgely2 to _wurgely4, so when _wurgely is
        /// busy the fallback in PlayRequestedSound reaches them as quieter overlapping copies:
        /// _wurgely2 plays at 0.3, _wurgely3 at 0.1 and _wurgely4 at 0.05.
        /// </summary>
        public const string SFX_WURGELY = "assets/sfx/wurgely.ogg";
        public const string SFX_WURGELY2 = "assets/sfx/wurgely2.ogg";
        public const string SFX_WURGELY3 = "assets/sfx/wurgely3.ogg";
        public const string SFX_WURGELY4 = "assets/sfx/wurgely4.ogg";
        /// <summary>
        /// The wagon hit variants follow the same pattern: _wagonHit2 is used at volume 0.3 and
        /// _wagonHit3 at 0.1 while the earlier ones are still playing.
        /// </summary>
        public const string SFX_WAGONHIT = "assets/sfx/wagonhit.ogg";
        public const string SFX_WAGONHIT2 = "assets/sfx/wagonhit2.ogg";
        public const string SFX_WAGONHIT3 = "assets/sfx/wagonhit3.ogg";
        public const string SFX_WAGONHOLDUP = "assets/sfx/wagonHoldUp.ogg";
        public const string SFX_CATDEATH = "assets/sfx/catDeath.ogg";
        public const string SFX_DOOROPEN = "assets/sfx/dooropen.ogg"; //https://freesound.org/s/318289/
        public const string SFX_SAPPEXPLOSION = "assets/sfx/sappExplosion.ogg";
        public const string SFX_BEAMDOWN = "assets/sfx/beamdown.ogg";
        public const string SFX_GIRLILOVEMYFARM = "assets/sfx/girlILoveMyFarm.ogg";
        public const string SFX_GIRLHOWISTHISGOINAHELPME = "assets/sfx/girlHowIsThisGoinaHelpMe.ogg";
        public const string SFX_GIRLGADZOOKS = "assets/sfx/girlGadZooks.ogg";
        public const string SFX_GIRLHAHAA = "assets/sfx/girlHaHaa.ogg";
        public const string SFX_GIRLHAHAHAA = "assets/sfx/girlHaHaHaa.ogg";
        public const string SFX_GIRLHAHAHAHAA = "assets/sfx/girlHaHaHaHaa.ogg";
        public const string SFX_GIRLHAFOREVER = "assets/sfx/girlHaHaHaHaHaHaHaHaHa.ogg";
        public const string SFX_GIRLTAKETHAT = "assets/sfx/girlTakeThat.ogg";
        public const string SFX_GIRLDEATH = "assets/sfx/girlDeath.ogg";
        public const string SFX_GIRLOW = "assets/sfx/ow.ogg";
        public const string SFX_GIRLWHATDIDYOUKNEW = "assets/sfx/girlWhatDidYouKnew.ogg";
        public const string SFX_OLDMANPLEASETAKEMYWAGON = "assets/sfx/oldManPleaseTakeMyWagon.ogg";
        public const string SFX_OLDMANSLOWLAUGH = "assets/sfx/oldManSlowLaugh.ogg";
    }
}
