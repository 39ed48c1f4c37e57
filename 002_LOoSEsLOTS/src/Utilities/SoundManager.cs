/*
 * Loads a fixed set of OGG clips and plays them by string key, letting the same effect overlap by
 * spreading plays over numbered copies. Constructing a SoundManager fills the static dictionary
 * through LoadSounds, and the static PlayRequestedSound depends on that having happened once. When
 * the named clip is already playing, it walks the keys base+"1", base+"2" and so on, and plays the
 * first idle copy, quieter the further down the chain it lands. A static on/off flag, which every
 * instance also exposes, decides whether anything plays at all.
 */
using System.Collections.Generic;
using Otter;
using System;

namespace LOoSE_sLOTS.Utilities
{
    public class SoundManager
    {
        #region Fields & Properties

        /// <summary>
        /// Scratch slot shared by all calls: each dictionary lookup in PlayRequestedSound writes
        /// its result here, and the method then tests and plays it.
        /// </summary>
        static Sound locatedSound;
        Sound _introCreepy = new Sound("assets/sfx/IntroCreepy.ogg");
        Sound _hey = new Sound("assets/sfx/hey.ogg");
        Sound _hey2 = new Sound("assets/sfx/hey2.ogg");
        Sound _hey3 = new Sound("assets/sfx/hey3.ogg");
        Sound _hey4 = new Sound("assets/sfx/hey4.ogg");
        Sound _hi = new Sound("assets/sfx/hi.ogg");
        Sound _longerCreepyVibe = new Sound("assets/sfx/LongerCreepyVibe.ogg");
        Sound _oh = new Sound("assets/sfx/oh.ogg");
        Sound _wheresTheGame = new Sound("assets/sfx/wheresTheGame.ogg");
        Sound _andAndDoYouKnowWhatIWant = new Sound("assets/sfx/andAndDoYouKnowWhatIWant.ogg");
        Sound _giveMeMoney = new Sound("assets/sfx/giveMeMoney.ogg");
        Sound _now = new Sound("assets/sfx/now.ogg");
        Sound _toGetPaid = new Sound("assets/sfx/toGetPaid.ogg");
        Sound _wellIDidThis = new Sound("assets/sfx/wellIDidThis.ogg");

        Sound _click = new Sound("assets/sfx/click.ogg");

        Sound _coinBounce = new Sound("assets/sfx/coinBounce.ogg");
        Sound _coinBounce2 = new Sound("assets/sfx/coinBounce2.ogg");
        Sound _coinBounce3 = new Sound("assets/sfx/coinBounce3.ogg");
        Sound _coinBounce4 = new Sound("assets/sfx/coinBounce4.ogg");
        Sound _coinBounce5 = new Sound("assets/sfx/coinBounce5.ogg");
        Sound _coinBounce6 = new Sound("assets/sfx/coinBounce6.ogg");
        Sound _coinBounce7 = new Sound("assets/sfx/coinBounce7.ogg");
        Sound _coinBounce8 = new Sound("assets/sfx/coinBounce8.ogg");
        Sound _coinBounce9 = new Sound("assets/sfx/coinBounce9.ogg");
        Sound _coinBounce10 = new Sound("assets/sfx/coinBounce10.ogg");
        Sound _coinBounce11 = new Sound("assets/sfx/coinBounce11.ogg");
        Sound _coinBounce12 = new Sound("assets/sfx/coinBounce12.ogg");
        Sound _coinBounce13 = new Sound("assets/sfx/coinBounce13.ogg");
        Sound _coinBounce14 = new Sound("assets/sfx/coinBounce14.ogg");
        Sound _coinBounce15 = new Sound("assets/sfx/coinBounce15.ogg");
        Sound _coinBounce16 = new Sound("assets/sfx/coinBounce16.ogg");
        Sound _coinBounce17 = new Sound("assets/sfx/coinBounce17.ogg");
        Sound _coinBounce18 = new Sound("assets/sfx/coinBounce18.ogg");
        Sound _coinBounce19 = new Sound("assets/sfx/coinBounce19.ogg");
        Sound _coinBounce20 = new Sound("assets/sfx/coinBounce20.ogg");

        Sound _getMeOutOfThisThing = new Sound("assets/sfx/getMeOutOfThisThing.ogg");
        Sound _noo = new Sound("assets/sfx/noo.ogg");
        Sound _ohNoWhatsThat = new Sound("assets/sfx/ohNoWhatsThat.ogg");
        Sound _thereSheIsLetsTakeHerAway = new Sound("assets/sfx/thereSheIsLetsTakeHerAway.ogg");
        Sound _truckSound = new Sound("assets/sfx/TruckSound.ogg");
        Sound _iDontWantToDie = new Sound("assets/sfx/iDontWantToDie.ogg");

        Sound _dead = new Sound("assets/sfx/dead.ogg");
        Sound _dead2 = new Sound("assets/sfx/dead2.ogg");
        Sound _dead3 = new Sound("assets/sfx/dead3.ogg");
        Sound _dead4 = new Sound("assets/sfx/dead4.ogg");
        Sound _dead5 = new Sound("assets/sfx/dead5.ogg");
        Sound _dead6 = new Sound("assets/sfx/dead6.ogg");
        Sound _dead7 = new Sound("assets/sfx/dead7.ogg");
        Sound _dead8 = new Sound("assets/sfx/dead8.ogg");
        Sound _dead9 = new Sound("assets/sfx/dead9.ogg");
        Sound _dead10 = new Sound("assets/sfx/dead10.ogg");
        Sound _dead11 = new Sound("assets/sfx/dead11.ogg");
        Sound _dead12 = new Sound("assets/sfx/dead12.ogg");
        Sound _dead13 = new Sound("assets/sfx/dead13.ogg");
        Sound _dead14 = new Sound("assets/sfx/dead14.ogg");
        Sound _dead15 = new Sound("assets/sfx/dead15.ogg");

        Sound _shot = new Sound("assets/sfx/shot.ogg");

        Sound _getThatMoney = new Sound("assets/sfx/getThatMoney.ogg");

        Sound _lost = new Sound("assets/sfx/lost.ogg");
        Sound _bossHurt = new Sound("assets/sfx/bossHurt.ogg");
        Sound _sniperHurt = new Sound("assets/sfx/sniperHurt.ogg");
        Sound _win = new Sound("assets/sfx/win.ogg");

        /// <summary>
        /// Each of these fields is its own Sound built from the same file, so one clip can sound
        /// several times at once; the name suffixes match the numbered keys that PlayRequestedSound
        /// steps through.
        /// </summary>
        Sound _bleep = new Sound("assets/sfx/bleep.ogg");
        Sound _bleep1 = new Sound("assets/sfx/bleep.ogg");
        Sound _bleep2 = new Sound("assets/sfx/bleep.ogg");
        Sound _bleep3 = new Sound("assets/sfx/bleep.ogg");
        Sound _bleep4 = new Sound("assets/sfx/bleep.ogg");
        Sound _bleep5 = new Sound("assets/sfx/bleep.ogg");
        Sound _bleep6 = new Sound("assets/sfx/bleep.ogg");
        Sound _bleep7 = new Sound("assets/sfx/bleep.ogg");
        Sound _bleepTwo = new Sound("assets/sfx/bleep2.ogg");
        Sound _bleepTwo1 = new Sound("assets/sfx/bleep2.ogg");
        Sound _bleepTwo2 = new Sound("assets/sfx/bleep2.ogg");
        Sound _bleepTwo3 = new Sound("assets/sfx/bleep2.ogg");
        Sound _bleepTwo4 = new Sound("assets/sfx/bleep2.ogg");
        Sound _bleepTwo5 = new Sound("assets/sfx/bleep2.ogg");
        Sound _bleepTwo6 = new Sound("assets/sfx/bleep2.ogg");
        Sound _bleepTwo7 = new Sound("assets/sfx/bleep2.ogg");
        Sound _smash = new Sound("assets/sfx/smash.ogg");
        Sound _smash1 = new Sound("assets/sfx/smash.ogg");
        Sound _smash2 = new Sound("assets/sfx/smash.ogg");
        Sound _smash3 = new Sound("assets/sfx/smash.ogg");
        Sound _smash4 = new Sound("assets/sfx/smash.ogg");
        Sound _smash5 = new Sound("assets/sfx/smash.ogg");
        Sound _smash6 = new Sound("assets/sfx/smash.ogg");
        Sound _smash7 = new Sound("assets/sfx/smash.ogg");               
        
        /// <summary>
        /// Keys are the field names with their leading underscore, e.g. "_shot". The dictionary is
        /// empty until a SoundManager is constructed; a play request made before then finds nothing
        /// and ends in the catch block.
        /// </summary>
        public static Dictionary<string, Sound> sounds = new Dictionary<string, Sound>(); //Alle Sounds
        public static bool isSoundEnabled = true;
        /// <summary>
        /// Instance wrapper over the static flag, so setting it on any instance turns sound on or
        /// off for every PlayRequestedSound call.
        /// </summary>
        public bool SoundIsEnabled{
            get { return isSoundEnabled; }
            set { isSoundEnabled = value; }
        }

        /// <summary>
        /// Holds the caller's requested volume for the current call; an exact value of 1 selects
        /// the fixed step-down table below, anything else selects the small-decrement scheme.
        /// </summary>
        static float _volume = 0;



        #endregion

        #region Methods

        /// <summary>
        /// Create a SoundManager
        /// </summary>
        public SoundManager() {
            // Dictionary.Add throws ArgumentException on a key that is already present, so
            // constructing a second SoundManager in the same process throws here.
            LoadSounds();
        }

        /// <summary>
        /// Plays the sound player called with volume with.
        /// </summary>
        /// <param name="sound">Name of the sound file.</param>
        /// <param name="volume">Volume of the sound.</param>
        public static void PlayRequestedSound(string sound, float volume = 1.0f)
        {
            _volume = volume;
            //the sound can't be set, when the same sound is already playing. This Method looks up a numbered copy of the sound and plays it at the same time.
            try
            {
                // i is the copy index: 1 means the bare key, and later values mean the key with a
                // numeric suffix. At most 19 attempts are made before the method gives up without
                // playing.
                for (int i = 1; i < 20; i++)
                {
                    // If the key is absent, TryGetValue sets locatedSound to null, the IsPlaying
                    // check throws, and the empty catch ends the call silently with nothing
                    // played.
                    sounds.TryGetValue(sound, out locatedSound);
                    if (locatedSound.IsPlaying)
                    {
                        // On the first pass the key is still the bare base name, so there is no
                        // suffix to strip.
                        if (i != 1)
                        {
                            // Strips the previous suffix before the new one is appended. For
                            // single-digit i it trims trailing copies of the last character, e.g.
                            // "_bleep1" becomes "_bleep". For two-digit i it trims by the
                            // second-to-last character instead.
                            if(i.ToString().Length>1)
                                sound = sound.TrimEnd(sound[sound.Length-2]); //entfernt die nummer
                            else
                                sound = sound.TrimEnd(sound[sound.Length - 1]); //entfernt die nummer
                        }
                               

                        // Builds the next key to try, e.g. "_bleep" then "_bleep1", and on later
                        // passes "_bleep2" after the trim. The next iteration looks that key up
                        // again.
                        sound += i.ToString();
                        sounds.TryGetValue(sound, out locatedSound);
                    }
                    else if (isSoundEnabled)
                    {
                        // Default-volume scheme: the first copy plays at 1, and each later copy
                        // drops by 0.1 down to 0.1 at i=10, then 0.09 at i=11 and 0.08 from i=12.
                        // Example: a third overlapping "_smash" is found idle at i=3 (the key
                        // "_smash2") and plays at 0.8.
                        if (_volume == 1) {
                            if (i == 1)
                                volume = 1;
                            else if (i == 2)
                                volume = 0.9f;
                            else if (i == 3)
                                volume = 0.8f;
                            else if (i == 4)
                                volume = 0.7f;
                            else if (i == 5)
                                volume = 0.6f;
                            else if (i == 6)
                                volume = 0.5f;
                            else if (i == 7)
                                volume = 0.4f;
                            else if (i == 8)
                                volume = 0.3f;
                            else if (i == 9)
                                volume = 0.2f;
                            else if (i == 10)
                                volume = 0.1f;
                            else if (i == 11)
                                volume = 0.09f;
                            else if (i >= 12)
                                volume = 0.08f;
                        }
                        else
                        {
                            // Custom-volume scheme: volume still holds the caller's value here,
                            // and because the method breaks right after playing, only one
                            // decrement is ever applied. Example: volume 0.5 gives 0.5 for the
                            // bare key, 0.48 for any copy found at i=2 through 11, and 0.4 from
                            // i=12. Values at or below 0.01 are left unchanged.
                            if (i == 1)
                                volume = _volume;
                            else if (i >= 2 && i < 12 && volume > 0.01f)
                            {
                                volume -= 0.02f;
                            }
                            else if (i >= 12 && volume > 0.01f)
                                volume -= 0.1f;
                        }
                        // Only an idle copy reaches this point, and only while sound is enabled.
                        // If sound is disabled, the same idle key is looked up again on each pass
                        // until the loop ends, so nothing plays.
                        locatedSound.Volume = volume;
                        locatedSound.Play();
                        // Stops the search after the first copy is started, so one request plays
                        // exactly one clip.
                        break;
                    }
                }
            }
            catch
            { }

        }

        /// <summary>
        /// Loads all sounds that exist in the game and adds them in a dictionary, so they can be accessed easier
        /// </summary>
        public void LoadSounds()
        {
            //adds all sounds to the dictionary in SoundManager
            sounds.Add("_introCreepy", _introCreepy);
            // Keys are spelled exactly as the field names, so callers must pass the
            // underscore-prefixed name.
            sounds.Add("_hey", _hey);
            sounds.Add("_hey2", _hey2);
            sounds.Add("_hey3", _hey3);
            sounds.Add("_hey4", _hey4);
            sounds.Add("_hi", _hi);
            sounds.Add("_longerCreepyVibe", _longerCreepyVibe);
            sounds.Add("_oh", _oh);
            sounds.Add("_wheresTheGame", _wheresTheGame);
            sounds.Add("_andAndDoYouKnowWhatIWant", _andAndDoYouKnowWhatIWant);
            sounds.Add("_giveMeMoney", _giveMeMoney);
            sounds.Add("_now", _now);
            sounds.Add("_toGetPaid", _toGetPaid);
            sounds.Add("_wellIDidThis", _wellIDidThis);

            sounds.Add("_click", _click);

            sounds.Add("_coinBounce", _coinBounce);
            sounds.Add("_coinBounce2", _coinBounce2);
            sounds.Add("_coinBounce3", _coinBounce3);
            sounds.Add("_coinBounce4", _coinBounce4);
            sounds.Add("_coinBounce5", _coinBounce5);
            sounds.Add("_coinBounce6", _coinBounce6);
            sounds.Add("_coinBounce7", _coinBounce7);
            sounds.Add("_coinBounce8", _coinBounce8);
            sounds.Add("_coinBounce9", _coinBounce9);
            sounds.Add("_coinBounce10", _coinBounce10);
            sounds.Add("_coinBounce11", _coinBounce11);
            sounds.Add("_coinBounce12", _coinBounce12);
            sounds.Add("_coinBounce13", _coinBounce13);
            sounds.Add("_coinBounce14", _coinBounce14);
            sounds.Add("_coinBounce15", _coinBounce15);
            sounds.Add("_coinBounce16", _coinBounce16);
            sounds.Add("_coinBounce17", _coinBounce17);
            sounds.Add("_coinBounce18", _coinBounce18);
            sounds.Add("_coinBounce19", _coinBounce19);
            sounds.Add("_coinBounce20", _coinBounce20);

            sounds.Add("_getMeOutOfThisThing", _getMeOutOfThisThing);
            sounds.Add("_noo", _noo);
            sounds.Add("_ohNoWhatsThat", _ohNoWhatsThat);
            sounds.Add("_thereSheIsLetsTakeHerAway", _thereSheIsLetsTakeHerAway);
            sounds.Add("_truckSound", _truckSound);
            sounds.Add("_iDontWantToDie", _iDontWantToDie);

            // Fifteen separate death clips, each loaded from its own file, unlike the duplicated
            // bleep and smash copies below.
            sounds.Add("_dead", _dead);
            sounds.Add("_dead2", _dead2);
            sounds.Add("_dead3", _dead3);
            sounds.Add("_dead4", _dead4);
            sounds.Add("_dead5", _dead5);
            sounds.Add("_dead6", _dead6);
            sounds.Add("_dead7", _dead7);
            sounds.Add("_dead8", _dead8);
            sounds.Add("_dead9", _dead9);
            sounds.Add("_dead10", _dead10);
            sounds.Add("_dead11", _dead11);
            sounds.Add("_dead12", _dead12);
            sounds.Add("_dead13", _dead13);
            sounds.Add("_dead14", _dead14);
            sounds.Add("_dead15", _dead15);

            sounds.Add("_getThatMoney", _getThatMoney);

            sounds.Add("_shot", _shot);

            sounds.Add("_lost", _lost);
            sounds.Add("_bossHurt", _bossHurt);
            sounds.Add("_sniperHurt", _sniperHurt);
            sounds.Add("_win", _win);

            // The _bleep, _bleepTwo and _smash groups each have a bare key followed by keys
            // suffixed 1 to 7. That matches the sequence PlayRequestedSound walks, so up to eight
            // copies of each can sound at once. A ninth request reaches a missing key and is
            // dropped.
            sounds.Add("_bleep", _bleep);
            sounds.Add("_bleep1", _bleep1);
            sounds.Add("_bleep2", _bleep2);
            sounds.Add("_bleep3", _bleep3);
            sounds.Add("_bleep4", _bleep4);
            sounds.Add("_bleep5", _bleep5);
            sounds.Add("_bleep6", _bleep6);
            sounds.Add("_bleep7", _bleep7);
            sounds.Add("_bleepTwo", _bleepTwo);
            sounds.Add("_bleepTwo1", _bleepTwo1);
            sounds.Add("_bleepTwo2", _bleepTwo2);
            sounds.Add("_bleepTwo3", _bleepTwo3);
            sounds.Add("_bleepTwo4", _bleepTwo4);
            sounds.Add("_bleepTwo5", _bleepTwo5);
            sounds.Add("_bleepTwo6", _bleepTwo6);
            sounds.Add("_bleepTwo7", _bleepTwo7);
            sounds.Add("_smash", _smash);
            sounds.Add("_smash1", _smash1);
            sounds.Add("_smash2", _smash2);
            sounds.Add("_smash3", _smash3);
            sounds.Add("_smash4", _smash4);
            sounds.Add("_smash5", _smash5);
            sounds.Add("_smash6", _smash6);
            // Every Add here runs once per constructed SoundManager against the shared static
            // dictionary.
            sounds.Add("_smash7", _smash7);
        } 
        #endregion
    }
}
