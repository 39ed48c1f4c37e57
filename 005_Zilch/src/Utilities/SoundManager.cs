/*
 * Loads sound effects into a shared table keyed by name and plays them by name, spilling over to
 * numbered variants when the requested one is already playing. Constructing the object creates its
 * Sound fields and registers each under a string key in the static dictionary. An instance must
 * therefore exist before the static PlayRequestedSound can find anything. PlayRequestedSound walks
 * keys such as "_boom", "_boom1" and "_boom2" until one is not playing, picks a volume from how
 * far it had to go, and plays it if the static enabled flag is set. Any exception along the way is
 * caught and logged to the console.
 */
using Otter;
using System;
using System.Collections.Generic;

namespace Zilch.Utilities
{
    public class SoundManager
    {
        /// <summary>
        /// Static, so every instance and the static player share one table. Dictionary.Add throws
        /// on a key that is already present, so constructing a second SoundManager fails inside
        /// LoadSounds.
        /// </summary>
        public static Dictionary<string, Sound> sounds = new Dictionary<string, Sound>();

        /// <summary>
        /// An instance property over the static flag, so setting it through any instance turns
        /// playback on or off for every caller of PlayRequestedSound.
        /// </summary>
        public bool SoundIsEnabled
        {
            get
            {
                return isSoundEnabled;
            }
            set
            {
                isSoundEnabled = value;
            }
        }

        /// <summary>
        /// These initializers create the Sound objects during construction, before the constructor
        /// body calls LoadSounds.
        /// </summary>
        Sound _pop = new Sound("assets/sfx/pop.ogg", false);
        Sound _levelStartSound = new Sound("assets/sfx/LevelStartSound.ogg", false);
        Sound _levelWon = new Sound("assets/sfx/levelWon.ogg", false);

        Sound _win = new Sound("assets/sfx/win.ogg", false);

        /// <summary>
        /// Several fields load the same file so that copies of one effect can play at once; each is
        /// a separate object with its own IsPlaying state.
        /// </summary>
        Sound _grandma = new Sound("assets/sfx/grandma.ogg", false);
        Sound _grandma1 = new Sound("assets/sfx/grandma.ogg", false);
        Sound _grandma11 = new Sound("assets/sfx/grandma2.ogg", false);
        Sound _grandma12 = new Sound("assets/sfx/grandma2.ogg", false);
        Sound _grandma13 = new Sound("assets/sfx/grandma2.ogg", false);
        Sound _grandma2 = new Sound("assets/sfx/grandma3.ogg", false);
        Sound _grandma21 = new Sound("assets/sfx/grandma3.ogg", false);
        Sound _grandma22 = new Sound("assets/sfx/grandma3.ogg", false);

        /// <summary>
        /// _boom to _boom6 give seven voices of one file. An eighth overlapping request reaches the
        /// key "_boom7", which is not in the table, and ends in the catch block.
        /// </summary>
        Sound _boom = new Sound("assets/sfx/boom.ogg", false);
        Sound _boom1 = new Sound("assets/sfx/boom.ogg", false);
        Sound _boom2 = new Sound("assets/sfx/boom.ogg", false);
        Sound _boom3 = new Sound("assets/sfx/boom.ogg", false);
        Sound _boom4 = new Sound("assets/sfx/boom.ogg", false);
        Sound _boom5 = new Sound("assets/sfx/boom.ogg", false);
        Sound _boom6 = new Sound("assets/sfx/boom.ogg", false);

        Sound _carLand = new Sound("assets/sfx/carLand.ogg", false);
        Sound _carLand1 = new Sound("assets/sfx/carLand.ogg", false);
        Sound _carLand2 = new Sound("assets/sfx/carLand.ogg", false);
        Sound _carLand3 = new Sound("assets/sfx/carLand.ogg", false);
        Sound _carLand4 = new Sound("assets/sfx/carLand.ogg", false);
        Sound _carLand5 = new Sound("assets/sfx/carLand.ogg", false);
        Sound _carLand6 = new Sound("assets/sfx/carLand.ogg", false);
        Sound _carLand7 = new Sound("assets/sfx/carLand.ogg", false);
        Sound _carLand8 = new Sound("assets/sfx/carLand.ogg", false);
        Sound _carLand9 = new Sound("assets/sfx/carLand.ogg", false);

        Sound _wurg = new Sound("assets/sfx/wingydingy.ogg", false);
        Sound _wurg1 = new Sound("assets/sfx/wingydingy.ogg", false);
        Sound _wurg2 = new Sound("assets/sfx/wingydingy.ogg", false);
        Sound _wurg3 = new Sound("assets/sfx/wingydingy.ogg", false);
        Sound _wurg4 = new Sound("assets/sfx/wingydingy.ogg", false);
        Sound _wurg5 = new Sound("assets/sfx/wingydingy.ogg", false);
        Sound _wurg6 = new Sound("assets/sfx/wingydingy.ogg", false);

        Sound _growl = new Sound("assets/sfx/growl.ogg", false);
        Sound _growl1 = new Sound("assets/sfx/growl2.ogg", false);
        Sound _growl2 = new Sound("assets/sfx/growl3.ogg", false);

        Sound _grunt = new Sound("assets/sfx/grunt.ogg", false);
        Sound _grunt1 = new Sound("assets/sfx/grunt2.ogg", false);
        Sound _grunt2 = new Sound("assets/sfx/grunt3.ogg", false);
        Sound _grunt3 = new Sound("assets/sfx/grunt4.ogg", false);
        Sound _grunt4 = new Sound("assets/sfx/grunt5.ogg", false);
        Sound _grunt5 = new Sound("assets/sfx/grunt6.ogg", false);

        Sound _howl = new Sound("assets/sfx/howl.ogg", false);
        Sound _howl1 = new Sound("assets/sfx/howl2.ogg", false);
        Sound _howl2 = new Sound("assets/sfx/howl3.ogg", false);

        /// <summary>
        /// Here the numbered fields load different files, so when "_pickup" is busy the next free
        /// voice plays pickup2.ogg, not a second copy of pickup.ogg.
        /// </summary>
        Sound _pickup = new Sound("assets/sfx/pickup.ogg", false);
        Sound _pickup1 = new Sound("assets/sfx/pickup2.ogg", false);
        Sound _pickup2 = new Sound("assets/sfx/pickup3.ogg", false);
        Sound _pickup3 = new Sound("assets/sfx/pickup4.ogg", false);
        Sound _pickup4 = new Sound("assets/sfx/pickup5.ogg", false);
        Sound _pickup5 = new Sound("assets/sfx/pickup6.ogg", false);
        Sound _pickup6 = new Sound("assets/sfx/pickup7.ogg", false);
        Sound _pickup7 = new Sound("assets/sfx/pickup8.ogg", false);
        Sound _pickup8 = new Sound("assets/sfx/pickup9.ogg", false);
        Sound _pickup9 = new Sound("assets/sfx/pickup10.ogg", false);
        Sound _pickup10 = new Sound("assets/sfx/pickup11.ogg", false);
        Sound _pickup11 = new Sound("assets/sfx/pickup12.ogg", false);
        Sound _pickup12 = new Sound("assets/sfx/pickup13.ogg", false);
        Sound _pickup13 = new Sound("assets/sfx/pickup14.ogg", false);
        Sound _randomBounce = new Sound("assets/sfx/randomBounce.ogg", false);
        Sound _randomBounce1 = new Sound("assets/sfx/randomBounce2.ogg", false);
        Sound _randomBounce2 = new Sound("assets/sfx/randomBounce3.ogg", false);
        Sound _randomBounce3 = new Sound("assets/sfx/randomBounce4.ogg", false);
        Sound _randomBounce4 = new Sound("assets/sfx/randomBounce5.ogg", false);
        Sound _randomBounce5 = new Sound("assets/sfx/randomBounce6.ogg", false);
        Sound _randomBounce6 = new Sound("assets/sfx/randomBounce7.ogg", false);

        Sound _yelp = new Sound("assets/sfx/yelp.ogg", false);
        Sound _yelp1 = new Sound("assets/sfx/yelp2.ogg", false);
        Sound _yelp2 = new Sound("assets/sfx/yelp3.ogg", false);
        Sound _yelp3 = new Sound("assets/sfx/yelp4.ogg", false);
        Sound _yelp4 = new Sound("assets/sfx/yelp5.ogg", false);
        Sound _yelp5 = new Sound("assets/sfx/yelp6.ogg", false);
        Sound _yelp6 = new Sound("assets/sfx/yelp7.ogg", false);
        Sound _yelp7 = new Sound("assets/sfx/yelp8.ogg", false);
        Sound _yelp8 = new Sound("assets/sfx/yelp9.ogg", false);
        Sound _yelp9 = new Sound("assets/sfx/yelp10.ogg", false);

        Sound _bing = new Sound("assets/sfx/bing.ogg", false);
        Sound _bing1 = new Sound("assets/sfx/bing2.ogg", false);
        Sound _bing2 = new Sound("assets/sfx/bing3.ogg", false);
        Sound _bing3 = new Sound("assets/sfx/bing4.ogg", false);
        Sound _bing4 = new Sound("assets/sfx/bing5.ogg", false);
        Sound _bing5 = new Sound("assets/sfx/bing6.ogg", false);
        Sound _bing6 = new Sound("assets/sfx/bing7.ogg", false);

        /// <summary>
        /// Written by each TryGetValue and becomes null when the key is missing. The IsPlaying
        /// access that follows then throws into the catch block.
        /// </summary>
        private static Sound locatedSound;
        public static bool isSoundEnabled = true;
        /// <summary>
        /// Holds the caller's requested volume for the current call, so the local volume can be
        /// recomputed from it once a free voice is found.
        /// </summary>
        private static float _volume = 0;

        public SoundManager()
        {
            LoadSounds();
        }

        /// <summary>
        /// sound must be a key added by LoadSounds. A volume of exactly 1, the default, selects the
        /// fixed falloff table; any other value is reduced slightly when the first voice is busy.
        /// </summary>
        public static void PlayRequestedSound(string sound, float volume = 1)
        {
            _volume = volume;

            try
            {
                // Runs at most 19 passes, so suffixes reach 19 at most. The pass number c serves
                // as both the suffix for the next key and the step in the volume falloff.
                for (int c = 1; c < 20; c++)
                {
                    sounds.TryGetValue(sound, out locatedSound);
                    // A busy voice moves the name on to the next numbered key. When sound is
                    // disabled, a free voice is found but nothing plays, and the loop checks the
                    // same key again until the passes run out.
                    if (locatedSound.IsPlaying)
                    {
                        // On the first pass the name has no numeric suffix yet, so nothing is cut
                        // before "1" is appended.
                        if (c != 1)
                        {
                            // From c = 11 the previous suffix has two digits, and both are cut.
                            // TrimEnd removes every trailing copy of the character passed, not
                            // just one, so the result depends on which digits end the name.
                            if ((c - 1).ToString().Length > 1)
                                sound = sound.Remove(sound.Length - 2);
                            else
                                sound = sound.TrimEnd(sound[sound.Length - 1]);
                        }
                        // Example: a busy "_pickup" becomes "_pickup1". On pass 2 the "1" is
                        // trimmed and "2" appended. On pass 11 the two-digit "10" is removed and
                        // "11" appended, giving "_pickup11".
                        sound += c.ToString();
                        sounds.TryGetValue(sound, out locatedSound);
                    }
                    else if (isSoundEnabled)
                    {
                        // An exact float comparison, so only a request of exactly 1 uses the table
                        // below.
                        if (_volume == 1)
                        {
                            // The level depends on the pass that found a free voice. The requested
                            // key plays at 1; "_boom1", found on pass 2, plays at 0.9; the steps
                            // continue down to 0.08 from pass 12 on.
                            if (c == 1) volume = 1;
                            else if (c == 2) volume = .9f;
                            else if (c == 3) volume = .8f;
                            else if (c == 4) volume = .7f;
                            else if (c == 5) volume = .6f;
                            else if (c == 6) volume = .5f;
                            else if (c == 7) volume = .4f;
                            else if (c == 8) volume = .3f;
                            else if (c == 9) volume = .2f;
                            else if (c == 10) volume = .1f;
                            else if (c == 11) volume = .09f;
                            else if (c >= 12) volume = .08f;
                        }
                        else
                        {
                            // The first pass keeps the requested level. Later passes lower it only
                            // once, because the loop breaks right after playing: by 0.02 for
                            // passes 2 to 11 and by 0.10 from pass 12 on. A request of 0.5 that
                            // lands on "_boom2" at pass 3 plays at 0.48. A level of 0.01 or below
                            // is left as it is.
                            if (c == 1) volume = _volume;
                            else if ((c >= 2) && (c < 12) && (volume > .01f))
                            {
                                volume -= .02f;
                            }
                            else if ((c >= 12) && (volume > .01f)) volume -= .10f;
                        }
                        // The volume is set before Play so that this playback uses the computed
                        // level.
                        locatedSound.Volume = volume;
                        locatedSound.Play();
                        break;
                    }
                }
            }
            catch
            {
                // sound holds the last key tried rather than the one requested, so running out of
                // voices logs a name such as "_boom7".
                System.Console.WriteLine("playing the sound: {0} Failed", sound);
            }
        }

        /// <summary>
        /// Called from the constructor. Each key is the field's name as text, and
        /// PlayRequestedSound's suffix scheme relies on the numbered keys following that pattern.
        /// </summary>
        public void LoadSounds()
        {
            sounds.Add("_pop", _pop);
            sounds.Add("_levelStartSound", _levelStartSound);
            sounds.Add("_levelWon", _levelWon);

            sounds.Add("_win", _win);

            // Following the suffix scheme, a busy "_grandma" moves to "_grandma1" and then to
            // "_grandma2", which loads grandma3.ogg.
            sounds.Add("_grandma", _grandma);
            sounds.Add("_grandma1", _grandma1);
            sounds.Add("_grandma11", _grandma11);
            sounds.Add("_grandma12", _grandma12);
            sounds.Add("_grandma13", _grandma13);
            sounds.Add("_grandma2", _grandma2);
            sounds.Add("_grandma21", _grandma21);
            sounds.Add("_grandma22", _grandma22);

            sounds.Add("_boom", _boom);
            sounds.Add("_boom1", _boom1);
            sounds.Add("_boom2", _boom2);
            sounds.Add("_boom3", _boom3);
            sounds.Add("_boom4", _boom4);
            sounds.Add("_boom5", _boom5);
            sounds.Add("_boom6", _boom6);

            sounds.Add("_carLand", _carLand);
            sounds.Add("_carLand1", _carLand1);
            sounds.Add("_carLand2", _carLand2);
            sounds.Add("_carLand3", _carLand3);
            sounds.Add("_carLand4", _carLand4);
            sounds.Add("_carLand5", _carLand5);
            sounds.Add("_carLand6", _carLand6);
            sounds.Add("_carLand7", _carLand7);
            sounds.Add("_carLand8", _carLand8);
            sounds.Add("_carLand9", _carLand9);

            sounds.Add("_wurg", _wurg);
            sounds.Add("_wurg1", _wurg1);
            sounds.Add("_wurg2", _wurg2);
            sounds.Add("_wurg3", _wurg3);
            sounds.Add("_wurg4", _wurg4);
            sounds.Add("_wurg5", _wurg5);
            sounds.Add("_wurg6", _wurg6);

            sounds.Add("_growl", _growl);
            sounds.Add("_growl1", _growl1);
            sounds.Add("_growl2", _growl2);

            sounds.Add("_grunt", _grunt);
            sounds.Add("_grunt1", _grunt1);
            sounds.Add("_grunt2", _grunt2);
            sounds.Add("_grunt3", _grunt3);
            sounds.Add("_grunt4", _grunt4);
            sounds.Add("_grunt5", _grunt5);

            sounds.Add("_howl", _howl);
            sounds.Add("_howl1", _howl1);
            sounds.Add("_howl2", _howl2);

            // Fourteen pickup keys, "_pickup" to "_pickup13", so a request for "_pickup" can spill
            // over up to thirteen times before a missing key is reached.
            sounds.Add("_pickup", _pickup);
            sounds.Add("_pickup1", _pickup1);
            sounds.Add("_pickup2", _pickup2);
            sounds.Add("_pickup3", _pickup3);
            sounds.Add("_pickup4", _pickup4);
            sounds.Add("_pickup5", _pickup5);
            sounds.Add("_pickup6", _pickup6);
            sounds.Add("_pickup7", _pickup7);
            sounds.Add("_pickup8", _pickup8);
            sounds.Add("_pickup9", _pickup9);
            sounds.Add("_pickup10", _pickup10);
            sounds.Add("_pickup11", _pickup11);
            sounds.Add("_pickup12", _pickup12);
            sounds.Add("_pickup13", _pickup13);

            sounds.Add("_randomBounce", _randomBounce);
            sounds.Add("_randomBounce1", _randomBounce1);
            sounds.Add("_randomBounce2", _randomBounce2);
            sounds.Add("_randomBounce3", _randomBounce3);
            sounds.Add("_randomBounce4", _randomBounce4);
            sounds.Add("_randomBounce5", _randomBounce5);
            sounds.Add("_randomBounce6", _randomBounce6);

            sounds.Add("_yelp", _yelp);
            sounds.Add("_yelp1", _yelp1);
            sounds.Add("_yelp2", _yelp2);
            sounds.Add("_yelp3", _yelp3);
            sounds.Add("_yelp4", _yelp4);
            sounds.Add("_yelp5", _yelp5);
            sounds.Add("_yelp6", _yelp6);
            sounds.Add("_yelp7", _yelp7);
            sounds.Add("_yelp8", _yelp8);
            sounds.Add("_yelp9", _yelp9);

            sounds.Add("_bing", _bing);
            sounds.Add("_bing1", _bing1);
            sounds.Add("_bing2", _bing2);
            sounds.Add("_bing3", _bing3);
            sounds.Add("_bing4", _bing4);
            sounds.Add("_bing5", _bing5);
            sounds.Add("_bing6", _bing6);
        }
    }
}
