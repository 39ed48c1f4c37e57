/*
 * Keeps a static table of loaded sounds and plays them on request. The constructor adds every
 * Sound to the table, and nameof makes each key the field's name, such as "_click" or
 * "_scaryGirlHit7". The tesla beam ready and tesla fire beam effects have 20 numbered copies each,
 * and scary girl hit has 30, so one effect can overlap itself. PlayRequestedSound starts at the
 * base key and walks up the numbered keys until it finds a copy that is not playing. The table and
 * the enabled flag are static, so one SoundManager has to be built, once, before any sound is
 * requested.
 */
using System;
using System.Collections.Generic;
using Otter;

namespace SuperRefluxPowergridDefense_
{
    public class SoundManager
    {

        /// <summary>
        /// Shared by every caller. Callers pass the field names as strings, such as "_pickup" or
        /// "_teslaFireBeam". The table stays empty until a SoundManager is constructed.
        /// </summary>
        public static Dictionary<string, Sound> sounds = new Dictionary<string, Sound>();
        /// <summary>
        /// Field initializers run before the constructor body, so every Sound already exists when
        /// LoadSounds adds it.
        /// </summary>
        private Sound _click = new Sound(Assets.SFX_CLICK);
        private Sound _deathForEverything = new Sound(Assets.SFX_DEATHFOREVERYTHING);
        private Sound _pickup = new Sound(Assets.SFX_PICKUP);
        private Sound _pickupFuel = new Sound(Assets.SFX_PICKUPFUEL);
        private Sound _playerHurt = new Sound(Assets.SFX_PLAYERHURT);
        private Sound _scaryGirlHit = new Sound(Assets.SFX_SCARYGIRLHIT);
        private Sound _realClickyClick = new Sound(Assets.SFX_REALCLICKYCLICK);
        private Sound _teslaBeamReady= new Sound(Assets.SFX_TESLABEAMREADY);
        private Sound _teslaFireBeam = new Sound(Assets.SFX_TESLAFIREBEAM);

        /// <summary>
        /// PlayRequestedSound skips a copy while its IsPlaying is true, so each numbered copy lets
        /// one more instance of this effect sound at the same time: 21 in all, counting the base
        /// field.
        /// </summary>
        private Sound _teslaBeamReady1 = new Sound(Assets.SFX_TESLABEAMREADY);
        private Sound _teslaBeamReady2 = new Sound(Assets.SFX_TESLABEAMREADY);
        private Sound _teslaBeamReady3 = new Sound(Assets.SFX_TESLABEAMREADY);
        private Sound _teslaBeamReady4 = new Sound(Assets.SFX_TESLABEAMREADY);
        private Sound _teslaBeamReady5 = new Sound(Assets.SFX_TESLABEAMREADY);
        private Sound _teslaBeamReady6 = new Sound(Assets.SFX_TESLABEAMREADY);
        private Sound _teslaBeamReady7 = new Sound(Assets.SFX_TESLABEAMREADY);
        private Sound _teslaBeamReady8 = new Sound(Assets.SFX_TESLABEAMREADY);
        private Sound _teslaBeamReady9 = new Sound(Assets.SFX_TESLABEAMREADY);
        private Sound _teslaBeamReady10 = new Sound(Assets.SFX_TESLABEAMREADY);
        private Sound _teslaBeamReady11 = new Sound(Assets.SFX_TESLABEAMREADY);
        private Sound _teslaBeamReady12 = new Sound(Assets.SFX_TESLABEAMREADY);
        private Sound _teslaBeamReady13 = new Sound(Assets.SFX_TESLABEAMREADY);
        private Sound _teslaBeamReady14 = new Sound(Assets.SFX_TESLABEAMREADY);
        private Sound _teslaBeamReady15 = new Sound(Assets.SFX_TESLABEAMREADY);
        private Sound _teslaBeamReady16 = new Sound(Assets.SFX_TESLABEAMREADY);
        private Sound _teslaBeamReady17 = new Sound(Assets.SFX_TESLABEAMREADY);
        private Sound _teslaBeamReady18 = new Sound(Assets.SFX_TESLABEAMREADY);
        private Sound _teslaBeamReady19 = new Sound(Assets.SFX_TESLABEAMREADY);
        private Sound _teslaBeamReady20 = new Sound(Assets.SFX_TESLABEAMREADY);

        private Sound _teslaFireBeam1 = new Sound(Assets.SFX_TESLAFIREBEAM);
        private Sound _teslaFireBeam2 = new Sound(Assets.SFX_TESLAFIREBEAM);
        private Sound _teslaFireBeam3 = new Sound(Assets.SFX_TESLAFIREBEAM);
        private Sound _teslaFireBeam4 = new Sound(Assets.SFX_TESLAFIREBEAM);
        private Sound _teslaFireBeam5 = new Sound(Assets.SFX_TESLAFIREBEAM);
        private Sound _teslaFireBeam6 = new Sound(Assets.SFX_TESLAFIREBEAM);
        private Sound _teslaFireBeam7 = new Sound(Assets.SFX_TESLAFIREBEAM);
        private Sound _teslaFireBeam8 = new Sound(Assets.SFX_TESLAFIREBEAM);
        private Sound _teslaFireBeam9 = new Sound(Assets.SFX_TESLAFIREBEAM);
        private Sound _teslaFireBeam10 = new Sound(Assets.SFX_TESLAFIREBEAM);
        private Sound _teslaFireBeam11 = new Sound(Assets.SFX_TESLAFIREBEAM);
        private Sound _teslaFireBeam12 = new Sound(Assets.SFX_TESLAFIREBEAM);
        private Sound _teslaFireBeam13 = new Sound(Assets.SFX_TESLAFIREBEAM);
        private Sound _teslaFireBeam14 = new Sound(Assets.SFX_TESLAFIREBEAM);
        private Sound _teslaFireBeam15 = new Sound(Assets.SFX_TESLAFIREBEAM);
        private Sound _teslaFireBeam16 = new Sound(Assets.SFX_TESLAFIREBEAM);
        private Sound _teslaFireBeam17 = new Sound(Assets.SFX_TESLAFIREBEAM);
        private Sound _teslaFireBeam18 = new Sound(Assets.SFX_TESLAFIREBEAM);
        private Sound _teslaFireBeam19 = new Sound(Assets.SFX_TESLAFIREBEAM);
        private Sound _teslaFireBeam20 = new Sound(Assets.SFX_TESLAFIREBEAM);


        /// <summary>
        /// Thirty copies, more than any other effect; with the base field that makes 31 entries, as
        /// many as the loop in PlayRequestedSound can check.
        /// </summary>
        private Sound _scaryGirlHit1 = new Sound(Assets.SFX_SCARYGIRLHIT);
        private Sound _scaryGirlHit2 = new Sound(Assets.SFX_SCARYGIRLHIT);
        private Sound _scaryGirlHit3 = new Sound(Assets.SFX_SCARYGIRLHIT);
        private Sound _scaryGirlHit4 = new Sound(Assets.SFX_SCARYGIRLHIT);
        private Sound _scaryGirlHit5 = new Sound(Assets.SFX_SCARYGIRLHIT);
        private Sound _scaryGirlHit6 = new Sound(Assets.SFX_SCARYGIRLHIT);
        private Sound _scaryGirlHit7 = new Sound(Assets.SFX_SCARYGIRLHIT);
        private Sound _scaryGirlHit8 = new Sound(Assets.SFX_SCARYGIRLHIT);
        private Sound _scaryGirlHit9 = new Sound(Assets.SFX_SCARYGIRLHIT);
        private Sound _scaryGirlHit10 = new Sound(Assets.SFX_SCARYGIRLHIT);
        private Sound _scaryGirlHit11 = new Sound(Assets.SFX_SCARYGIRLHIT);
        private Sound _scaryGirlHit12 = new Sound(Assets.SFX_SCARYGIRLHIT);
        private Sound _scaryGirlHit13 = new Sound(Assets.SFX_SCARYGIRLHIT);
        private Sound _scaryGirlHit14 = new Sound(Assets.SFX_SCARYGIRLHIT);
        private Sound _scaryGirlHit15 = new Sound(Assets.SFX_SCARYGIRLHIT);
        private Sound _scaryGirlHit16 = new Sound(Assets.SFX_SCARYGIRLHIT);
        private Sound _scaryGirlHit17 = new Sound(Assets.SFX_SCARYGIRLHIT);
        private Sound _scaryGirlHit18 = new Sound(Assets.SFX_SCARYGIRLHIT);
        private Sound _scaryGirlHit19 = new Sound(Assets.SFX_SCARYGIRLHIT);
        private Sound _scaryGirlHit20 = new Sound(Assets.SFX_SCARYGIRLHIT);
        private Sound _scaryGirlHit21 = new Sound(Assets.SFX_SCARYGIRLHIT);
        private Sound _scaryGirlHit22 = new Sound(Assets.SFX_SCARYGIRLHIT);
        private Sound _scaryGirlHit23 = new Sound(Assets.SFX_SCARYGIRLHIT);
        private Sound _scaryGirlHit24 = new Sound(Assets.SFX_SCARYGIRLHIT);
        private Sound _scaryGirlHit25 = new Sound(Assets.SFX_SCARYGIRLHIT);
        private Sound _scaryGirlHit26 = new Sound(Assets.SFX_SCARYGIRLHIT);
        private Sound _scaryGirlHit27 = new Sound(Assets.SFX_SCARYGIRLHIT);
        private Sound _scaryGirlHit28 = new Sound(Assets.SFX_SCARYGIRLHIT);
        private Sound _scaryGirlHit29 = new Sound(Assets.SFX_SCARYGIRLHIT);
        private Sound _scaryGirlHit30 = new Sound(Assets.SFX_SCARYGIRLHIT);




        /// <summary>
        /// Static so that the static PlayRequestedSound can read it. The SoundIsEnabled property
        /// below reads and writes this same field, so setting it through any instance turns sound
        /// on or off for every call.
        /// </summary>
        public static bool isSoundEnabled = true;
        public bool SoundIsEnabled
        {
            get { return isSoundEnabled; }
            set { isSoundEnabled = value; }
        }
        /// <summary>
        /// Loading happens during construction, so no lookup can succeed until a SoundManager has
        /// been built.
        /// </summary>
        public SoundManager()
        {
            LoadSounds();
        }

        /// <summary>
        /// Plays the first idle copy it finds. It checks the base key first, then the key with "1"
        /// appended, then "2", and so on, while i stays below 32: pass i checks copy i - 1, so the
        /// last pass reaches copy 30, the most any sound has.
        /// </summary>
        public static void PlayRequestedSound(string sound, float volume = 1.0f)
        {
            // Any exception ends the whole call in the catch, so the request is dropped and only a
            // console line is left. This covers a key that was never loaded, and a sound whose
            // copies are all busy, once the built key runs past the last copy.
            try
            {
                for (int i = 1; i < 32; i++)
                {
                    // On the first pass this reads the base key; on later passes it rereads the
                    // key built at the end of the previous pass. If the key is missing,
                    // TryGetValue leaves locatedSound null, and the IsPlaying check below throws
                    // into the catch. For example, a request for "_click" while it is still
                    // playing builds "_click1", finds nothing and ends there.
                    sounds.TryGetValue(sound, out locatedSound);
                    if ((locatedSound.IsPlaying))
                    {
                        // Removes the previous pass's numeric suffix before appending the new one,
                        // and the suffix length comes from i - 1. At pass 10, "_teslaFireBeam9"
                        // loses one character and becomes "_teslaFireBeam10". At pass 11 it loses
                        // two characters, "10", and becomes "_teslaFireBeam11".
                        if (i != 1)
                            sound = sound.Substring(0, sound.Length - (i - 1).ToString().Length);
                        sound += i.ToString();
                        sounds.TryGetValue(sound, out locatedSound);
                    }
                    else if (isSoundEnabled)
                    {
                        // A copy found after pass 5, that is copy 5 or higher, plays at half
                        // volume whatever volume the caller passed. Copy 4 is found on pass 5 and
                        // keeps the caller's volume.
                        if (i > 5) volume = .5f;
                        locatedSound.Volume = volume;
                        locatedSound.Play();
                        // Stops after starting one copy, so each request plays at most one sound.
                        break;
                    }
                }
            }
            catch
            {
                Console.WriteLine("playing the sound Failed");
            }

        }
        /// <summary>
        /// The numbered keys must run from 1 without gaps, because PlayRequestedSound builds them
        /// one at a time in order. Because the table is static and Add throws on a duplicate key, a
        /// second call throws, even through a new instance.
        /// </summary>
        public void LoadSounds()
        {
            sounds.Add(nameof(_click), _click);
            sounds.Add(nameof(_deathForEverything), _deathForEverything);
            sounds.Add(nameof(_pickup), _pickup);
            sounds.Add(nameof(_pickupFuel), _pickupFuel);
            sounds.Add(nameof(_playerHurt), _playerHurt);
            sounds.Add(nameof(_realClickyClick), _realClickyClick);
            sounds.Add(nameof(_scaryGirlHit), _scaryGirlHit);
            sounds.Add(nameof(_teslaBeamReady), _teslaBeamReady);
            sounds.Add(nameof(_teslaFireBeam), _teslaFireBeam);

            sounds.Add(nameof(_teslaBeamReady1), _teslaBeamReady1);
            sounds.Add(nameof(_teslaBeamReady2), _teslaBeamReady2);
            sounds.Add(nameof(_teslaBeamReady3), _teslaBeamReady3);
            sounds.Add(nameof(_teslaBeamReady4), _teslaBeamReady4);
            sounds.Add(nameof(_teslaBeamReady5), _teslaBeamReady5);
            sounds.Add(nameof(_teslaBeamReady6), _teslaBeamReady6);
            sounds.Add(nameof(_teslaBeamReady7), _teslaBeamReady7);
            sounds.Add(nameof(_teslaBeamReady8), _teslaBeamReady8);
            sounds.Add(nameof(_teslaBeamReady9), _teslaBeamReady9);
            sounds.Add(nameof(_teslaBeamReady10), _teslaBeamReady10);
            sounds.Add(nameof(_teslaBeamReady11), _teslaBeamReady11);
            sounds.Add(nameof(_teslaBeamReady12), _teslaBeamReady12);
            sounds.Add(nameof(_teslaBeamReady13), _teslaBeamReady13);
            sounds.Add(nameof(_teslaBeamReady14), _teslaBeamReady14);
            sounds.Add(nameof(_teslaBeamReady15), _teslaBeamReady15);
            sounds.Add(nameof(_teslaBeamReady16), _teslaBeamReady16);
            sounds.Add(nameof(_teslaBeamReady17), _teslaBeamReady17);
            sounds.Add(nameof(_teslaBeamReady18), _teslaBeamReady18);
            sounds.Add(nameof(_teslaBeamReady19), _teslaBeamReady19);
            sounds.Add(nameof(_teslaBeamReady20), _teslaBeamReady20);

            sounds.Add(nameof(_teslaFireBeam1), _teslaFireBeam1);
            sounds.Add(nameof(_teslaFireBeam2), _teslaFireBeam2);
            sounds.Add(nameof(_teslaFireBeam3), _teslaFireBeam3);
            sounds.Add(nameof(_teslaFireBeam4), _teslaFireBeam4);
            sounds.Add(nameof(_teslaFireBeam5), _teslaFireBeam5);
            sounds.Add(nameof(_teslaFireBeam6), _teslaFireBeam6);
            sounds.Add(nameof(_teslaFireBeam7), _teslaFireBeam7);
            sounds.Add(nameof(_teslaFireBeam8), _teslaFireBeam8);
            sounds.Add(nameof(_teslaFireBeam9), _teslaFireBeam9);        
            sounds.Add(nameof(_teslaFireBeam10), _teslaFireBeam10);
            sounds.Add(nameof(_teslaFireBeam11), _teslaFireBeam11);
            sounds.Add(nameof(_teslaFireBeam12), _teslaFireBeam12);
            sounds.Add(nameof(_teslaFireBeam13), _teslaFireBeam13);
            sounds.Add(nameof(_teslaFireBeam14), _teslaFireBeam14);
            sounds.Add(nameof(_teslaFireBeam15), _teslaFireBeam15);
            sounds.Add(nameof(_teslaFireBeam16), _teslaFireBeam16);
            sounds.Add(nameof(_teslaFireBeam17), _teslaFireBeam17);
            sounds.Add(nameof(_teslaFireBeam18), _teslaFireBeam18);
            sounds.Add(nameof(_teslaFireBeam19), _teslaFireBeam19);
            sounds.Add(nameof(_teslaFireBeam20), _teslaFireBeam20);

            sounds.Add(nameof(_scaryGirlHit1), _scaryGirlHit1);
            sounds.Add(nameof(_scaryGirlHit2), _scaryGirlHit2);
            sounds.Add(nameof(_scaryGirlHit3), _scaryGirlHit3);
            sounds.Add(nameof(_scaryGirlHit4), _scaryGirlHit4);
            sounds.Add(nameof(_scaryGirlHit5), _scaryGirlHit5);
            sounds.Add(nameof(_scaryGirlHit6), _scaryGirlHit6);
            sounds.Add(nameof(_scaryGirlHit7), _scaryGirlHit7);
            sounds.Add(nameof(_scaryGirlHit8), _scaryGirlHit8);
            sounds.Add(nameof(_scaryGirlHit9), _scaryGirlHit9);
            sounds.Add(nameof(_scaryGirlHit10), _scaryGirlHit10);
            sounds.Add(nameof(_scaryGirlHit11), _scaryGirlHit11);
            sounds.Add(nameof(_scaryGirlHit12), _scaryGirlHit12);
            sounds.Add(nameof(_scaryGirlHit13), _scaryGirlHit13);
            sounds.Add(nameof(_scaryGirlHit14), _scaryGirlHit14);
            sounds.Add(nameof(_scaryGirlHit15), _scaryGirlHit15);
            sounds.Add(nameof(_scaryGirlHit16), _scaryGirlHit16);
            sounds.Add(nameof(_scaryGirlHit17), _scaryGirlHit17);
            sounds.Add(nameof(_scaryGirlHit18), _scaryGirlHit18);
            sounds.Add(nameof(_scaryGirlHit19), _scaryGirlHit19);
            sounds.Add(nameof(_scaryGirlHit20), _scaryGirlHit20);
            sounds.Add(nameof(_scaryGirlHit21), _scaryGirlHit21);
            sounds.Add(nameof(_scaryGirlHit22), _scaryGirlHit22);
            sounds.Add(nameof(_scaryGirlHit23), _scaryGirlHit23);
            sounds.Add(nameof(_scaryGirlHit24), _scaryGirlHit24);
            sounds.Add(nameof(_scaryGirlHit25), _scaryGirlHit25);
            sounds.Add(nameof(_scaryGirlHit26), _scaryGirlHit26);
            sounds.Add(nameof(_scaryGirlHit27), _scaryGirlHit27);
            sounds.Add(nameof(_scaryGirlHit28), _scaryGirlHit28);
            sounds.Add(nameof(_scaryGirlHit29), _scaryGirlHit29);
            sounds.Add(nameof(_scaryGirlHit30), _scaryGirlHit30);
        }
        /// <summary>
        /// Scratch slot for the lookups in PlayRequestedSound. Every call overwrites it on the
        /// first pass, so nothing carries over from one call to the next.
        /// </summary>
        private static Sound locatedSound;

    }
}
