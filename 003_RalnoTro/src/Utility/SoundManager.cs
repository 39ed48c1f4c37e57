/*
 * Plays named sound effects so that several copies of one effect can sound at once. The
 * constructor loads a fixed set of Sound instances into a static dictionary keyed by name, some of
 * them extra instances that reuse the same file. PlayRequestedSound looks up the requested name
 * and, while that instance is busy, steps to the next numbered key of the same set. The first free
 * copy is played at a volume that drops the further along the set it is. One instance must be
 * constructed before any call can find a sound, and all later state lives in static fields shared
 * by every caller.
 */
using System.Collections.Generic;
using Otter;

namespace RalnoTro.Utility
{
    /// <summary>
    /// The instance only owns the Sound fields and loads them; playback and the enable flag are
    /// static, so callers play sounds without holding a reference to the instance.
    /// </summary>
    public class SoundManager
    {
        //Main sound list
        public static Dictionary<string, Sound> sounds = new Dictionary<string, Sound>();

        //Sound checking and controlling variables
        public static bool isSoundEnabled = true;
        /// <summary>
        /// Set by every lookup in PlayRequestedSound, so it always holds the candidate of the
        /// latest lookup; being static, it is shared and overwritten across calls.
        /// </summary>
        private static Sound locatedSound;
        /// <summary>
        /// Keeps the caller's requested volume for the whole call, so the play branch can tell the
        /// default 1f from a custom level while the local volume parameter is reassigned.
        /// </summary>
        private static float _volume = 0.0f;

        //A set of sounds that we can use to utilize the overlap sound manager
        private readonly Sound _open = new Sound("assets/sfx/CloseDoor.ogg");
        /// <summary>
        /// These keys do not follow the numeric-suffix pattern, so asking for "_open" never steps
        /// onto them; they play only when requested by their own names.
        /// </summary>
        private readonly Sound _openTwo = new Sound("assets/sfx/jumpOrOpen.ogg");
        private readonly Sound _openThree = new Sound("assets/sfx/jumpOrOpen2.ogg");
        private readonly Sound _close = new Sound("assets/sfx/OpenDoor.ogg");
        private readonly Sound _blip = new Sound("assets/sfx/MenuSelect.ogg");
        /// <summary>
        /// Four separate instances of one file let up to four menu-select blips overlap, since a
        /// busy instance is skipped and the next numbered one is tried.
        /// </summary>
        private readonly Sound _blip1 = new Sound("assets/sfx/MenuSelect.ogg");
        private readonly Sound _blip2 = new Sound("assets/sfx/MenuSelect.ogg");
        private readonly Sound _blip3 = new Sound("assets/sfx/MenuSelect.ogg");
        private readonly Sound _tone = new Sound("assets/sfx/MenuMovement.ogg");
        private readonly Sound _airsound = new Sound("assets/sfx/airsound.ogg");
        private readonly Sound _alligatorCreep = new Sound("assets/sfx/AlligatorCreep.ogg");
        private readonly Sound _alligatorDying = new Sound("assets/sfx/AlligatorDying.ogg");
        private readonly Sound _alligatorHurt = new Sound("assets/sfx/AlligatorHurt1.ogg");
        private readonly Sound _alligatorHurt2 = new Sound("assets/sfx/AlligatorHurt2.ogg");
        private readonly Sound _alligatorHurt3 = new Sound("assets/sfx/AlligatorHurt3.ogg");
        private readonly Sound _alligatorHurt4 = new Sound("assets/sfx/AlligatorHurt4.ogg");
        private readonly Sound _alligatorHurt5 = new Sound("assets/sfx/AlligatorHurt5.ogg");
        private readonly Sound _alligatorHurt6 = new Sound("assets/sfx/AlligatorHurt6.ogg");
        private readonly Sound _alligatorHurt7 = new Sound("assets/sfx/AlligatorHurt7.ogg");
        private readonly Sound _alligatorHurt8 = new Sound("assets/sfx/AlligatorHurt8.ogg");
        private readonly Sound _alligatorHurt9 = new Sound("assets/sfx/AlligatorHurt9.ogg");
        private readonly Sound _alligatorHurt10 = new Sound("assets/sfx/AlligatorHurt10.ogg");
        private readonly Sound _alligatorHurt11 = new Sound("assets/sfx/AlligatorHurt11.ogg");
        private readonly Sound _ancientDeath = new Sound("assets/sfx/ancientDeath.ogg");
        private readonly Sound _ancientHurt = new Sound("assets/sfx/AncientHurt1.ogg");
        private readonly Sound _ancientHurt2 = new Sound("assets/sfx/AncientHurt2.ogg");
        private readonly Sound _ancientHurt3 = new Sound("assets/sfx/AncientHurt3.ogg");
        private readonly Sound _ancientHurt4 = new Sound("assets/sfx/AncientHurt4.ogg");
        private readonly Sound _ancientHurt5 = new Sound("assets/sfx/AncientHurt5.ogg");
        private readonly Sound _ancientHurt6 = new Sound("assets/sfx/AncientHurt6.ogg");
        private readonly Sound _badBellRing2 = new Sound("assets/sfx/BadBellRing2.ogg");
        private readonly Sound _ballBounce = new Sound("assets/sfx/BallBounce1.ogg");
        private readonly Sound _ballBounce2 = new Sound("assets/sfx/BallBounce2.ogg");
        private readonly Sound _ballBounce3 = new Sound("assets/sfx/BallBounce3.ogg");
        private readonly Sound _ballBounce4 = new Sound("assets/sfx/BallBounce4.ogg");
        private readonly Sound _ballBounce5 = new Sound("assets/sfx/BallBounce5.ogg");
        private readonly Sound _ballBounce6 = new Sound("assets/sfx/BallBounce6.ogg");
        private readonly Sound _ballBounce7 = new Sound("assets/sfx/BallBounce7.ogg");
        private readonly Sound _ballBounce8 = new Sound("assets/sfx/BallBounce8.ogg");
        private readonly Sound _ballHitTrashCan = new Sound("assets/sfx/BallHitTrashCan.ogg");
        private readonly Sound _bellClunk = new Sound("assets/sfx/BellClunk1.ogg");
        private readonly Sound _bellClunk2 = new Sound("assets/sfx/BellClunk2.ogg");
        private readonly Sound _bellRing = new Sound("assets/sfx/BellRing1.ogg");
        private readonly Sound _bombLong = new Sound("assets/sfx/bombLong.ogg");
        private readonly Sound _bombLong2 = new Sound("assets/sfx/bombLong2.ogg");
        private readonly Sound _bombLong3 = new Sound("assets/sfx/bombLong3.ogg");
        private readonly Sound _bombMedium = new Sound("assets/sfx/bombMedium.ogg");
        private readonly Sound _bombMedium2 = new Sound("assets/sfx/bombMedium2.ogg");
        private readonly Sound _bombMedium3 = new Sound("assets/sfx/bombMedium3.ogg");
        private readonly Sound _bombShort = new Sound("assets/sfx/bombShort.ogg");
        private readonly Sound _bombShort2 = new Sound("assets/sfx/bombShort2.ogg");
        private readonly Sound _bombShort3 = new Sound("assets/sfx/bombShort3.ogg");
        private readonly Sound _bombSetDown = new Sound("assets/sfx/bombSetDown.ogg");
        private readonly Sound _bombSetDown2 = new Sound("assets/sfx/bombSetDown2.ogg");
        private readonly Sound _bombSetDown3 = new Sound("assets/sfx/bombSetDown3.ogg");
        private readonly Sound _bombSetDown4 = new Sound("assets/sfx/bombSetDown4.ogg");
        private readonly Sound _bombSetDown5 = new Sound("assets/sfx/bombSetDown5.ogg");
        private readonly Sound _bombSetDown6 = new Sound("assets/sfx/bombSetDown6.ogg");
        /// <summary>
        /// Shares its file with _open but is a separate instance under its own key, so the two
        /// never block each other.
        /// </summary>
        private readonly Sound _closeDoor = new Sound("assets/sfx/CloseDoor.ogg");
        private readonly Sound _creepySound = new Sound("assets/sfx/CreepySound.ogg");
        private readonly Sound _doorOpen = new Sound("assets/sfx/DoorOpen1.ogg");
        private readonly Sound _doorOpen2 = new Sound("assets/sfx/DoorOpen2.ogg");
        private readonly Sound _doubleTap = new Sound("assets/sfx/doubleTap.ogg");
        private readonly Sound _duckcall = new Sound("assets/sfx/duckcall.ogg");
        private readonly Sound _gemBounce = new Sound("assets/sfx/gemBounce.ogg");
        private readonly Sound _gemBounce2 = new Sound("assets/sfx/gemBounce2.ogg");
        private readonly Sound _gemBounce3 = new Sound("assets/sfx/gemBounce3.ogg");
        private readonly Sound _gemBounce4 = new Sound("assets/sfx/gemBounce4.ogg");
        private readonly Sound _gemBounce5 = new Sound("assets/sfx/gemBounce5.ogg");
        private readonly Sound _gemBounce6 = new Sound("assets/sfx/gemBounce6.ogg");
        private readonly Sound _gemBounce7 = new Sound("assets/sfx/gemBounce7.ogg");
        private readonly Sound _gemBounce8 = new Sound("assets/sfx/gemBounce8.ogg");
        private readonly Sound _gemBounce9 = new Sound("assets/sfx/gemBounce9.ogg");
        private readonly Sound _humanHurt = new Sound("assets/sfx/HumanHurt1.ogg");
        private readonly Sound _humanHurt2 = new Sound("assets/sfx/HumanHurt2.ogg");
        private readonly Sound _humanHurt3 = new Sound("assets/sfx/HumanHurt3.ogg");
        private readonly Sound _jetPack = new Sound("assets/sfx/jetPack.ogg");
        /// <summary>
        /// Six instances of one file, keyed "_jetPack" and "_jetPack1" to "_jetPack5", give six
        /// overlapping slots for the same effect.
        /// </summary>
        private readonly Sound _jetPack1 = new Sound("assets/sfx/jetPack.ogg");
        private readonly Sound _jetPack2 = new Sound("assets/sfx/jetPack.ogg");
        private readonly Sound _jetPack3 = new Sound("assets/sfx/jetPack.ogg");
        private readonly Sound _jetPack4 = new Sound("assets/sfx/jetPack.ogg");
        private readonly Sound _jetPack5 = new Sound("assets/sfx/jetPack.ogg");
        private readonly Sound _keyBounce = new Sound("assets/sfx/keyBounce1.ogg");
        private readonly Sound _keyBounce2 = new Sound("assets/sfx/keyBounce2.ogg");
        private readonly Sound _keyBounce3 = new Sound("assets/sfx/keyBounce3.ogg");
        private readonly Sound _keyBounce4 = new Sound("assets/sfx/keyBounce4.ogg");
        private readonly Sound _keyBounce5 = new Sound("assets/sfx/keyBounce5.ogg");
        private readonly Sound _keyBounce6 = new Sound("assets/sfx/keyBounce6.ogg");
        private readonly Sound _keyBounce7 = new Sound("assets/sfx/keyBounce7.ogg");
        private readonly Sound _keyBounce8 = new Sound("assets/sfx/keyBounce8.ogg");
        private readonly Sound _keyBounce9 = new Sound("assets/sfx/keyBounce9.ogg");
        private readonly Sound _keyPickup = new Sound("assets/sfx/KeyPickup1.ogg");
        private readonly Sound _keyPickup2 = new Sound("assets/sfx/KeyPickup2.ogg");
        private readonly Sound _keyPickup3 = new Sound("assets/sfx/KeyPickup3.ogg");
        private readonly Sound _keyPickup4 = new Sound("assets/sfx/KeyPickup4.ogg");
        private readonly Sound _keyPickup5 = new Sound("assets/sfx/KeyPickup5.ogg");
        private readonly Sound _lightPlasticClick = new Sound("assets/sfx/lightPlasticClick.ogg");
        private readonly Sound _lightTapSound = new Sound("assets/sfx/lightTapSound.ogg");
        private readonly Sound _loudKeyDrop = new Sound("assets/sfx/loudKeyDrop.ogg");
        private readonly Sound _lowSoundPass = new Sound("assets/sfx/lowSoundPass.ogg");
        private readonly Sound _metalBang = new Sound("assets/sfx/metalBang.ogg");
        private readonly Sound _metalBang2 = new Sound("assets/sfx/metalBang2.ogg");
        private readonly Sound _money = new Sound("assets/sfx/money.ogg");
        private readonly Sound _money2 = new Sound("assets/sfx/money2.ogg");
        private readonly Sound _money3 = new Sound("assets/sfx/money3.ogg");
        private readonly Sound _money4 = new Sound("assets/sfx/money4.ogg");
        private readonly Sound _money5 = new Sound("assets/sfx/money5.ogg");
        private readonly Sound _monsterYell = new Sound("assets/sfx/MonsterYell1.ogg");
        private readonly Sound _monsterYell2 = new Sound("assets/sfx/monsterYell2.ogg");
        private readonly Sound _monsterYell3 = new Sound("assets/sfx/monsterYell3.ogg");
        private readonly Sound _monsterYell4 = new Sound("assets/sfx/monsterYell4.ogg");
        private readonly Sound _monsterYell5 = new Sound("assets/sfx/monsterYell5.ogg");
        private readonly Sound _moveThroughDirt = new Sound("assets/sfx/moveThroughDirt1.ogg");
        private readonly Sound _moveThroughDirt2 = new Sound("assets/sfx/moveThroughDirt2.ogg");
        private readonly Sound _moveThroughDirt3 = new Sound("assets/sfx/moveThroughDirt3.ogg");
        private readonly Sound _moveThroughDirt4 = new Sound("assets/sfx/moveThroughDirt4.ogg");
        private readonly Sound _praireDogYip = new Sound("assets/sfx/praireDogYip.ogg");
        private readonly Sound _praireDogYip2 = new Sound("assets/sfx/praireDogYip2.ogg");
        private readonly Sound _titleScreenOpenSound = new Sound("assets/sfx/TitleScreenOpenSound.ogg");
        private readonly Sound _unlockDoor = new Sound("assets/sfx/UnlockDoor.ogg");
        private readonly Sound _waterDrain = new Sound("assets/sfx/WaterDrain.ogg");
        private readonly Sound _woodSliding = new Sound("assets/sfx/woodSliding.ogg");
        /// <summary>
        /// These extend the set-down run up to suffix 18 by cycling through the same six files
        /// again, so many more copies can be busy at once before the search runs out.
        /// </summary>
        private readonly Sound _bombSetDown7 = new Sound("assets/sfx/bombSetDown6.ogg");
        private readonly Sound _bombSetDown8 = new Sound("assets/sfx/bombSetDown.ogg");
        private readonly Sound _bombSetDown9 = new Sound("assets/sfx/bombSetDown2.ogg");
        private readonly Sound _bombSetDown10 = new Sound("assets/sfx/bombSetDown3.ogg");
        private readonly Sound _bombSetDown11 = new Sound("assets/sfx/bombSetDown4.ogg");
        private readonly Sound _bombSetDown12 = new Sound("assets/sfx/bombSetDown5.ogg");
        private readonly Sound _bombSetDown13 = new Sound("assets/sfx/bombSetDown6.ogg");
        private readonly Sound _bombSetDown14 = new Sound("assets/sfx/bombSetDown.ogg");
        private readonly Sound _bombSetDown15 = new Sound("assets/sfx/bombSetDown2.ogg");
        private readonly Sound _bombSetDown16 = new Sound("assets/sfx/bombSetDown3.ogg");
        private readonly Sound _bombSetDown17 = new Sound("assets/sfx/bombSetDown4.ogg");
        private readonly Sound _bombSetDown18 = new Sound("assets/sfx/bombSetDown5.ogg");
        /// <summary>
        /// The short, long and medium bomb sets are extended to suffix 9 the same way, each reusing
        /// its three files twice more.
        /// </summary>
        private readonly Sound _bombShort4 = new Sound("assets/sfx/bombShort.ogg");
        private readonly Sound _bombShort5 = new Sound("assets/sfx/bombShort2.ogg");
        private readonly Sound _bombShort6 = new Sound("assets/sfx/bombShort3.ogg");
        private readonly Sound _bombShort7 = new Sound("assets/sfx/bombShort.ogg");
        private readonly Sound _bombShort8 = new Sound("assets/sfx/bombShort2.ogg");
        private readonly Sound _bombShort9 = new Sound("assets/sfx/bombShort3.ogg");
        private readonly Sound _bombLong4 = new Sound("assets/sfx/bombLong.ogg");
        private readonly Sound _bombLong5 = new Sound("assets/sfx/bombLong2.ogg");
        private readonly Sound _bombLong6 = new Sound("assets/sfx/bombLong3.ogg");
        private readonly Sound _bombLong7 = new Sound("assets/sfx/bombLong.ogg");
        private readonly Sound _bombLong8 = new Sound("assets/sfx/bombLong2.ogg");
        private readonly Sound _bombLong9 = new Sound("assets/sfx/bombLong3.ogg");
        private readonly Sound _bombMedium4 = new Sound("assets/sfx/bombMedium.ogg");
        private readonly Sound _bombMedium5 = new Sound("assets/sfx/bombMedium2.ogg");
        private readonly Sound _bombMedium6 = new Sound("assets/sfx/bombMedium3.ogg");
        private readonly Sound _bombMedium7 = new Sound("assets/sfx/bombMedium.ogg");
        private readonly Sound _bombMedium8 = new Sound("assets/sfx/bombMedium2.ogg");
        private readonly Sound _bombMedium9 = new Sound("assets/sfx/bombMedium3.ogg");
        #region Contruct And Initialize
        /// <summary>
        /// Default Constructor
        /// </summary>
        public SoundManager()
        {
            // The static dictionary is filled from this instance's fields, so PlayRequestedSound
            // finds nothing until a SoundManager has been built.
            LoadSounds();
        }

        /// <summary>
        /// Getter and setter for checking if sound is enabled
        /// </summary>
        public bool SoundIsEnabled { get => isSoundEnabled; set => isSoundEnabled = value; }

        /// <summary>
        /// Main calling method for all sounds, this will handle all pitching and overlap of this particular sound
        /// </summary>
        /// <param name="sound"> Specific sound for the requested sound which will be found in the sound dictionary </param>
        /// <param name="volume"> Optional volume parameter which can be supplied if a default volume is needed instead of the current pitching and overlap method if volume is 1f to start with </param>
        public static void PlayRequestedSound(string sound, float volume = 1.0f)
        {
            // Stored before the loop because the local volume parameter is overwritten in the play
            // branch, while the check against 1f must still see the value the caller passed.
            _volume = volume;
            // Any exception inside the loop, including one from reading a name that is not loaded,
            // lands in the empty catch below, so the call ends without playing and without
            // reporting anything.
            try
            {
                // spot counts how many copies have been tried, from 1 for the requested name up to
                // 19 passes. For sets numbered from 2, pass s looks at suffix s. For "_blip" and
                // "_jetPack", it looks at suffix s-1. If sound is disabled, nothing breaks out of
                // the loop, so it runs every pass and plays nothing.
                for (int spot = 1; spot < 20; spot++)
                {
                    // When the name is absent, TryGetValue sets locatedSound to its default. That
                    // happens, for example, once the suffix passes the last loaded copy. Reading
                    // IsPlaying on that value then throws, and the catch ends the call.
                    sounds.TryGetValue(sound, out locatedSound);
                    // A busy copy moves the search on to the next numbered name. A free copy is
                    // the one that gets played.
                    if (locatedSound.IsPlaying)
                    {
                        //Sound adjusting - Overlappingg sounds objects of the same type will be handled here
                        if (spot != 1)
                        {
                            // Removes the suffix added on the previous pass before the next one is
                            // appended. For single digits: "_blip" is busy, so it becomes
                            // "_blip1". On the next pass TrimEnd('1') gives "_blip" again, and
                            // appending "2" gives "_blip2". TrimEnd strips every trailing copy of
                            // the given character, not just one. A two-digit suffix loses both digits.
                            if (spot.ToString().Length > 1)
                            {
                                // Here the suffix on the name equals spot, so when spot has two
                                // digits the name ends in two digits. At spot 10, for instance,
                                // "_bombSetDown10" becomes "_bombSetDown" before "11" is appended.
                                sound = sound.Remove(sound.Length - 2);
                            }
                            else
                            {
                                // Example: at spot 9, a busy "_keyBounce9" trims to "_keyBounce"
                                // and becomes "_keyBounce10". That key is not loaded, so on pass
                                // 10 the lookup fails and the call ends without playing.
                                sound = sound.TrimEnd(sound[sound.Length - 1]);
                            }
                        }

                        //The amount of times overlap has occured is accsessable through the spot var and then we set the name
                        // Most sets number their first copy 2, after the base recording 1; "_blip"
                        // and "_jetPack" have a copy 1.
                        sound += (sounds.ContainsKey(sound + "1") ? spot : spot + 1).ToString();
                        // This fetches the next candidate. The top of the next pass repeats the
                        // lookup for the same name before testing whether it is free.
                        sounds.TryGetValue(sound, out locatedSound);
                    }
                    else
                    {
                        //This is where we finally play the sound through Otters build in sound controller
                        if (isSoundEnabled)
                        {
                            // This is an exact comparison, so a caller that omits volume and one
                            // that passes 1f both get the fixed table below. Any other value uses
                            // the relative steps.
                            if (_volume == 1f)
                            {
                                //Sound pitching - used to indicate a default volume range - better quality sounds
                                if (spot == 1)
                                {
                                    // The table depends only on which copy was free. Example:
                                    // "_gemBounce" and "_gemBounce2" are busy and "_gemBounce3" is
                                    // free, so spot is 3 and the sound plays at 0.8.
                                    volume = 1.0f;
                                }
                                else if (spot == 2)
                                {
                                    volume = 0.9f;
                                }
                                else if (spot == 3)
                                {
                                    volume = 0.8f;
                                }
                                else if (spot == 4)
                                {
                                    volume = 0.7f;
                                }
                                else if (spot == 5)
                                {
                                    volume = 0.6f;
                                }
                                else if (spot == 6)
                                {
                                    volume = 0.5f;
                                }
                                else if (spot == 7)
                                {
                                    volume = 0.4f;
                                }
                                else if (spot == 8)
                                {
                                    volume = 0.3f;
                                }
                                else if (spot == 9)
                                {
                                    volume = 0.2f;
                                }
                                else if (spot == 10)
                                {
                                    // From spot 2 to 10 each later copy is 0.1 quieter, ending at
                                    // 0.1 here. After that the steps shrink to 0.09 and then a
                                    // floor of 0.08.
                                    volume = 0.1f;
                                }
                                else if (spot == 11)
                                {
                                    volume = 0.09f;
                                }
                                else if (spot >= 12)
                                {
                                    // Of the loaded sets, only "_bombSetDown", with keys up to
                                    // suffix 18, has enough copies to reach spot 12 or beyond.
                                    volume = 0.08f;
                                }
                            }
                            else
                            {
                                //Sound pitching - used for specific volume ranges - quality of sounds can become lower than the default volume with certain volumes
                                if (spot == 1)
                                {
                                    // volume already holds the argument here, so the first copy
                                    // plays at exactly the requested level.
                                    volume = _volume;
                                }
                                else if (spot >= 2 && spot < 12 && volume > 0.01f)
                                {
                                    // Only one subtraction happens per call, because this branch
                                    // runs once before the break. A request at 0.5 therefore plays
                                    // at 0.48 on any spot from 2 to 11. Levels at or below 0.01
                                    // are left unchanged.
                                    volume -= 0.02f;
                                }
                                else if (spot >= 12 && volume > 0.01f)
                                {
                                    // Likewise a single larger step: 0.5 requested on spot 12 or
                                    // later plays at 0.4.
                                    volume -= 0.1f;
                                }
                            }

                            //We apply volume and final play of the sound
                            locatedSound.Volume = volume;
                            // The volume is set on every play, so a level left on this shared
                            // instance by an earlier call does not carry over. The break ends the
                            // search at the first free copy.
                            locatedSound.Play();

                            // We break out of iterating through the number of simultaneous sounds because we have found an open sound that we can play
                            break;
                        }
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// Here we load sounds and add them to the main sound dictionary
        /// </summary>
        public void LoadSounds()
        {
            // Dictionary.Add throws on a key that already exists. Because the dictionary is
            // static, a second call would throw an ArgumentException at this first line. That
            // happens if a second SoundManager is constructed, and nothing further would be added.
            sounds.Add("_open", _open);
            sounds.Add("_openTwo", _openTwo);
            sounds.Add("_openThree", _openThree);
            sounds.Add("_close", _close);
            // Each numbered run must be unbroken: "_blip" and "_jetPack" start at suffix 1, the
            // other sets at 2. The search in PlayRequestedSound stops at the first missing number.
            sounds.Add("_blip", _blip);
            sounds.Add("_blip1", _blip1);
            sounds.Add("_blip2", _blip2);
            sounds.Add("_blip3", _blip3);
            sounds.Add("_tone", _tone);
            sounds.Add("_airsound", _airsound);
            sounds.Add("_alligatorCreep", _alligatorCreep);
            sounds.Add("_alligatorDying", _alligatorDying);
            sounds.Add("_alligatorHurt", _alligatorHurt);
            sounds.Add("_alligatorHurt2", _alligatorHurt2);
            sounds.Add("_alligatorHurt3", _alligatorHurt3);
            sounds.Add("_alligatorHurt4", _alligatorHurt4);
            sounds.Add("_alligatorHurt5", _alligatorHurt5);
            sounds.Add("_alligatorHurt6", _alligatorHurt6);
            sounds.Add("_alligatorHurt7", _alligatorHurt7);
            sounds.Add("_alligatorHurt8", _alligatorHurt8);
            sounds.Add("_alligatorHurt9", _alligatorHurt9);
            sounds.Add("_alligatorHurt10", _alligatorHurt10);
            // Together with the base key this gives the alligator hurt set eleven slots. Copies
            // are tried up to pass 11, and a twelfth overlapping request finds "_alligatorHurt12"
            // missing and plays nothing.
            sounds.Add("_alligatorHurt11", _alligatorHurt11);
            sounds.Add("_ancientDeath", _ancientDeath);
            sounds.Add("_ancientHurt", _ancientHurt);
            sounds.Add("_ancientHurt2", _ancientHurt2);
            sounds.Add("_ancientHurt3", _ancientHurt3);
            sounds.Add("_ancientHurt4", _ancientHurt4);
            sounds.Add("_ancientHurt5", _ancientHurt5);
            sounds.Add("_ancientHurt6", _ancientHurt6);
            sounds.Add("_badBellRing2", _badBellRing2);
            sounds.Add("_ballBounce", _ballBounce);
            sounds.Add("_ballBounce2", _ballBounce2);
            sounds.Add("_ballBounce3", _ballBounce3);
            sounds.Add("_ballBounce4", _ballBounce4);
            sounds.Add("_ballBounce5", _ballBounce5);
            sounds.Add("_ballBounce6", _ballBounce6);
            sounds.Add("_ballBounce7", _ballBounce7);
            sounds.Add("_ballBounce8", _ballBounce8);
            sounds.Add("_ballHitTrashCan", _ballHitTrashCan);
            sounds.Add("_bellClunk", _bellClunk);
            sounds.Add("_bellClunk2", _bellClunk2);
            sounds.Add("_bellRing", _bellRing);
            sounds.Add("_bombLong", _bombLong);
            sounds.Add("_bombLong2", _bombLong2);
            sounds.Add("_bombLong3", _bombLong3);
            sounds.Add("_bombMedium", _bombMedium);
            sounds.Add("_bombMedium2", _bombMedium2);
            sounds.Add("_bombMedium3", _bombMedium3);
            sounds.Add("_bombShort", _bombShort);
            sounds.Add("_bombShort2", _bombShort2);
            sounds.Add("_bombShort3", _bombShort3);
            // The set-down run continues further down with suffixes 7 to 18. The search only
            // reaches those keys because each suffix from 2 upward is present in between.
            sounds.Add("_bombSetDown", _bombSetDown);
            sounds.Add("_bombSetDown2", _bombSetDown2);
            sounds.Add("_bombSetDown3", _bombSetDown3);
            sounds.Add("_bombSetDown4", _bombSetDown4);
            sounds.Add("_bombSetDown5", _bombSetDown5);
            sounds.Add("_bombSetDown6", _bombSetDown6);
            sounds.Add("_closeDoor", _closeDoor);
            sounds.Add("_creepySound", _creepySound);
            sounds.Add("_doorOpen", _doorOpen);
            sounds.Add("_doorOpen2", _doorOpen2);
            sounds.Add("_doubleTap", _doubleTap);
            sounds.Add("_duckcall", _duckcall);
            sounds.Add("_gemBounce", _gemBounce);
            sounds.Add("_gemBounce2", _gemBounce2);
            sounds.Add("_gemBounce3", _gemBounce3);
            sounds.Add("_gemBounce4", _gemBounce4);
            sounds.Add("_gemBounce5", _gemBounce5);
            sounds.Add("_gemBounce6", _gemBounce6);
            sounds.Add("_gemBounce7", _gemBounce7);
            sounds.Add("_gemBounce8", _gemBounce8);
            sounds.Add("_gemBounce9", _gemBounce9);
            sounds.Add("_humanHurt", _humanHurt);
            sounds.Add("_humanHurt2", _humanHurt2);
            sounds.Add("_humanHurt3", _humanHurt3);
            // The key "_jetPack1" exists, so the suffix step in PlayRequestedSound numbers this
            // set from 1. A busy "_jetPack" moves to "_jetPack1", not "_jetPack2".
            sounds.Add("_jetPack", _jetPack);
            sounds.Add("_jetPack1", _jetPack1);
            sounds.Add("_jetPack2", _jetPack2);
            sounds.Add("_jetPack3", _jetPack3);
            sounds.Add("_jetPack4", _jetPack4);
            sounds.Add("_jetPack5", _jetPack5);
            sounds.Add("_keyBounce", _keyBounce);
            sounds.Add("_keyBounce2", _keyBounce2);
            sounds.Add("_keyBounce3", _keyBounce3);
            sounds.Add("_keyBounce4", _keyBounce4);
            sounds.Add("_keyBounce5", _keyBounce5);
            sounds.Add("_keyBounce6", _keyBounce6);
            sounds.Add("_keyBounce7", _keyBounce7);
            sounds.Add("_keyBounce8", _keyBounce8);
            sounds.Add("_keyBounce9", _keyBounce9);
            sounds.Add("_keyPickup", _keyPickup);
            sounds.Add("_keyPickup2", _keyPickup2);
            sounds.Add("_keyPickup3", _keyPickup3);
            sounds.Add("_keyPickup4", _keyPickup4);
            sounds.Add("_keyPickup5", _keyPickup5);
            sounds.Add("_lightPlasticClick", _lightPlasticClick);
            sounds.Add("_lightTapSound", _lightTapSound);
            sounds.Add("_loudKeyDrop", _loudKeyDrop);
            sounds.Add("_lowSoundPass", _lowSoundPass);
            sounds.Add("_metalBang", _metalBang);
            sounds.Add("_metalBang2", _metalBang2);
            sounds.Add("_money", _money);
            sounds.Add("_money2", _money2);
            sounds.Add("_money3", _money3);
            sounds.Add("_money4", _money4);
            sounds.Add("_money5", _money5);
            sounds.Add("_monsterYell", _monsterYell);
            sounds.Add("_monsterYell2", _monsterYell2);
            sounds.Add("_monsterYell3", _monsterYell3);
            sounds.Add("_monsterYell4", _monsterYell4);
            sounds.Add("_monsterYell5", _monsterYell5);
            sounds.Add("_moveThroughDirt", _moveThroughDirt);
            sounds.Add("_moveThroughDirt2", _moveThroughDirt2);
            sounds.Add("_moveThroughDirt3", _moveThroughDirt3);
            sounds.Add("_moveThroughDirt4", _moveThroughDirt4);
            sounds.Add("_praireDogYip", _praireDogYip);
            sounds.Add("_praireDogYip2", _praireDogYip2);
            sounds.Add("_titleScreenOpenSound", _titleScreenOpenSound);
            sounds.Add("_unlockDoor", _unlockDoor);
            sounds.Add("_waterDrain", _waterDrain);
            sounds.Add("_woodSliding", _woodSliding);
            // These continue the set-down run started above. Order of insertion does not matter to
            // the lookup, but every suffix up to 18 must be present.
            sounds.Add("_bombSetDown7", _bombSetDown7);
            sounds.Add("_bombSetDown8", _bombSetDown8);
            sounds.Add("_bombSetDown9", _bombSetDown9);
            sounds.Add("_bombSetDown10", _bombSetDown10);
            sounds.Add("_bombSetDown11", _bombSetDown11);
            sounds.Add("_bombSetDown12", _bombSetDown12);
            sounds.Add("_bombSetDown13", _bombSetDown13);
            sounds.Add("_bombSetDown14", _bombSetDown14);
            sounds.Add("_bombSetDown15", _bombSetDown15);
            sounds.Add("_bombSetDown16", _bombSetDown16);
            sounds.Add("_bombSetDown17", _bombSetDown17);
            sounds.Add("_bombSetDown18", _bombSetDown18);
            // The continuation of the short bomb set fills suffixes 4 to 9. With the base key and
            // suffixes 2 and 3 loaded above, that gives nine slots.
            sounds.Add("_bombShort4", _bombShort4);
            sounds.Add("_bombShort5", _bombShort5);
            sounds.Add("_bombShort6", _bombShort6);
            sounds.Add("_bombShort7", _bombShort7);
            sounds.Add("_bombShort8", _bombShort8);
            sounds.Add("_bombShort9", _bombShort9);
            sounds.Add("_bombLong4", _bombLong4);
            sounds.Add("_bombLong5", _bombLong5);
            sounds.Add("_bombLong6", _bombLong6);
            sounds.Add("_bombLong7", _bombLong7);
            sounds.Add("_bombLong8", _bombLong8);
            sounds.Add("_bombLong9", _bombLong9);
            sounds.Add("_bombMedium4", _bombMedium4);
            sounds.Add("_bombMedium5", _bombMedium5);
            sounds.Add("_bombMedium6", _bombMedium6);
            sounds.Add("_bombMedium7", _bombMedium7);
            sounds.Add("_bombMedium8", _bombMedium8);
            // This last key makes "_bombMedium9" the end of that run. A tenth overlapping medium
            // bomb request would look for "_bombMedium10" and play nothing.
            sounds.Add("_bombMedium9", _bombMedium9);
        }
        #endregion
    }
}
