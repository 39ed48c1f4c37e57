/*
 * Holds the relative file paths of the images, Tiled maps and sounds the game loads, as string
 * constants grouped under Gfx and Sfx. Other code passes these constants to loaders such as
 * Otter's Image, as the end screens do with Assets.TITLESCREEN. Each path must therefore match the
 * file's place under the assets folder. Because they are const, each value is copied into the
 * calling code at compile time. Renaming a file means changing its constant here and rebuilding.
 */
namespace Zilch
{
    /// <summary>
    /// Every member is a public constant, so no instance is needed; callers read them as
    /// Assets.NAME.
    /// </summary>
    internal class Assets
    {
        //Gfx
        public const string INTROCHARACTER = "assets/gfx/entities/player.png";
        public const string SLOTMACHINEPERSON = "assets/gfx/entities/SlotMachineperson.png";
        /// <summary>
        /// Same path as INTROCHARACTER, so both names load the one player.png file; changing one
        /// does not change the other.
        /// </summary>
        public const string PLAYER = "assets/gfx/entities/player.png";
        public const string NUMBERS = "assets/gfx/ui/WhiteLettersAndNumbers.png";
        public const string TITLESCREEN = "assets/gfx/ui/TitleScreen.png";
        /// <summary>
        /// The constant and the file share the spelling "transistion", so keep the two in step if
        /// either is renamed.
        /// </summary>
        public const string TRANSISTIONDOWN = "assets/gfx/entities/transistiondown.png";
        public const string DARKNESS = "assets/gfx/ui/darkness.png";
        public const string DARKNESS2 = "assets/gfx/ui/darkness2.png";
        public const string DESTRUCTOR = "assets/gfx/ui/destructor.png";
        public const string WOLF = "assets/gfx/entities/wolf.png";
        public const string CAR = "assets/gfx/entities/car.png";
        public const string DEADCAR = "assets/gfx/entities/deadcar.png";
        public const string REALLYDEADCAR = "assets/gfx/entities/reallydeadcar.png";
        public const string CARDOWN = "assets/gfx/entities/carDown.png";
        public const string SPACESHIP = "assets/gfx/entities/SpaceShip.png";
        /// <summary>
        /// The only image in the maps folder, listed beside the ten .tmx map files that follow.
        /// </summary>
        public const string TILES = "assets/gfx/maps/ForestTiles.png";
        /// <summary>
        /// Ten map files in Tiled's .tmx format: FOREST has no number and the rest run from FOREST2
        /// to FOREST10. They follow the same naming as the Forest to Forest10 scenes that
        /// TransitionLevel.AddLevel chooses between.
        /// </summary>
        public const string FOREST = "assets/gfx/maps/forest.tmx";
        public const string FOREST2 = "assets/gfx/maps/forest2.tmx";
        public const string FOREST3 = "assets/gfx/maps/forest3.tmx";
        public const string FOREST4 = "assets/gfx/maps/forest4.tmx";
        public const string FOREST5 = "assets/gfx/maps/forest5.tmx";
        public const string FOREST6 = "assets/gfx/maps/forest6.tmx";
        public const string FOREST7 = "assets/gfx/maps/forest7.tmx";
        public const string FOREST8 = "assets/gfx/maps/forest8.tmx";
        public const string FOREST9 = "assets/gfx/maps/forest9.tmx";
        public const string FOREST10 = "assets/gfx/maps/forest10.tmx";
        public const string HOUSE = "assets/gfx/objects/House.png";
        public const string LAMPOST = "assets/gfx/objects/Lampost.png";
        public const string SILVERBELL = "assets/gfx/objects/SilverBell.png";
        public const string GRANDMA = "assets/gfx/entities/grandma.png";

        //Sfx
        public const string SFX_POP = "assets/sfx/pop.ogg";
        /// <summary>
        /// Several sounds come in numbered sets: growl to growl3, grunt to grunt6, howl to howl3,
        /// pickup to pickup14, randomBounce to randomBounce7, yelp to yelp10, bing to bing7 and
        /// grandma to grandma3. In each set the unnumbered constant is the first file.
        /// </summary>
        public const string SFX_GROWL = "assets/sfx/growl.ogg";
        public const string SFX_GROWL2 = "assets/sfx/growl2.ogg";
        public const string SFX_GROWL3 = "assets/sfx/growl3.ogg";
        public const string SFX_GRUNT = "assets/sfx/grunt.ogg";
        public const string SFX_GRUNT2 = "assets/sfx/grunt2.ogg";
        public const string SFX_GRUNT3 = "assets/sfx/grunt3.ogg";
        public const string SFX_GRUNT4 = "assets/sfx/grunt4.ogg";
        public const string SFX_GRUNT5 = "assets/sfx/grunt5.ogg";
        public const string SFX_GRUNT6 = "assets/sfx/grunt6.ogg";
        public const string SFX_HOWL = "assets/sfx/howl.ogg";
        public const string SFX_HOWL2 = "assets/sfx/howl2.ogg";
        public const string SFX_HOWL3 = "assets/sfx/howl3.ogg";
        /// <summary>
        /// The only sound whose file name starts with a capital letter; paths may be case-sensitive
        /// on some file systems.
        /// </summary>
        public const string SFX_LEVELSTARTSOUND = "assets/sfx/LevelStartSound.ogg";
        public const string SFX_PICKUP = "assets/sfx/pickup.ogg";
        public const string SFX_PICKUP2 = "assets/sfx/pickup2.ogg";
        public const string SFX_PICKUP3 = "assets/sfx/pickup3.ogg";
        public const string SFX_PICKUP4 = "assets/sfx/pickup4.ogg";
        public const string SFX_PICKUP5 = "assets/sfx/pickup5.ogg";
        public const string SFX_PICKUP6 = "assets/sfx/pickup6.ogg";
        public const string SFX_PICKUP7 = "assets/sfx/pickup7.ogg";
        public const string SFX_PICKUP8 = "assets/sfx/pickup8.ogg";
        public const string SFX_PICKUP9 = "assets/sfx/pickup9.ogg";
        public const string SFX_PICKUP10 = "assets/sfx/pickup10.ogg";
        public const string SFX_PICKUP11 = "assets/sfx/pickup11.ogg";
        public const string SFX_PICKUP12 = "assets/sfx/pickup12.ogg";
        public const string SFX_PICKUP13 = "assets/sfx/pickup13.ogg";
        public const string SFX_PICKUP14 = "assets/sfx/pickup14.ogg";
        public const string SFX_RANDOMBOUNCE = "assets/sfx/randomBounce.ogg";
        public const string SFX_RANDOMBOUNCE2 = "assets/sfx/randomBounce2.ogg";
        public const string SFX_RANDOMBOUNCE3 = "assets/sfx/randomBounce3.ogg";
        public const string SFX_RANDOMBOUNCE4 = "assets/sfx/randomBounce4.ogg";
        public const string SFX_RANDOMBOUNCE5 = "assets/sfx/randomBounce5.ogg";
        public const string SFX_RANDOMBOUNCE6 = "assets/sfx/randomBounce6.ogg";
        public const string SFX_RANDOMBOUNCE7 = "assets/sfx/randomBounce7.ogg";
        public const string SFX_YELP = "assets/sfx/yelp.ogg";
        public const string SFX_YELP2 = "assets/sfx/yelp2.ogg";
        public const string SFX_YELP3 = "assets/sfx/yelp3.ogg";
        public const string SFX_YELP4 = "assets/sfx/yelp4.ogg";
        public const string SFX_YELP5 = "assets/sfx/yelp5.ogg";
        public const string SFX_YELP6 = "assets/sfx/yelp6.ogg";
        public const string SFX_YELP7 = "assets/sfx/yelp7.ogg";
        public const string SFX_YELP8 = "assets/sfx/yelp8.ogg";
        public const string SFX_YELP9 = "assets/sfx/yelp9.ogg";
        public const string SFX_YELP10 = "assets/sfx/yelp10.ogg";
        public const string SFX_BING = "assets/sfx/bing.ogg";
        public const string SFX_BING2 = "assets/sfx/bing2.ogg";
        public const string SFX_BING3 = "assets/sfx/bing3.ogg";
        public const string SFX_BING4 = "assets/sfx/bing4.ogg";
        public const string SFX_BING5 = "assets/sfx/bing5.ogg";
        public const string SFX_BING6 = "assets/sfx/bing6.ogg";
        public const string SFX_BING7 = "assets/sfx/bing7.ogg";
        /// <summary>
        /// The constant's name differs from its file name, wingydingy.ogg, so search by both when
        /// tracing this sound.
        /// </summary>
        public const string SFX_WURG = "assets/sfx/wingydingy.ogg";
        /// <summary>
        /// levelWon.ogg and win.ogg, below, are separate files under separate constants.
        /// </summary>
        public const string SFX_LEVELWON = "assets/sfx/levelWon.ogg";
        public const string SFX_WON = "assets/sfx/win.ogg";
        public const string SFX_BOOM = "assets/sfx/boom.ogg";
        public const string SFX_CARLAND = "assets/sfx/carLand.ogg";
        public const string SFX_GRANDMA = "assets/sfx/grandma.ogg";
        public const string SFX_GRANDMA2 = "assets/sfx/grandma2.ogg";
        public const string SFX_GRANDMA3 = "assets/sfx/grandma3.ogg";
    }
}
