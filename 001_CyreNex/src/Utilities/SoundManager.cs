/*
 * Loads every game sound once into a static name-to-Sound dictionary and plays sounds by name from
 * anywhere through a static method. When a requested sound is already playing, PlayRequestedSound
 * walks numbered keys such as _punchTree1 and _punchTree2, playing the first free copy at a lower
 * volume, so repeated hits overlap. A static flag, toggled by the sound icon, stops new sounds
 * from starting. The constructor must run before any sound is requested, or every lookup finds
 * nothing and nothing plays.
 */
using Otter;
using System;
using System.Collections.Generic;

namespace CyreNex.Utilities
{
    public class SoundManager
    {
        /// <summary>
        /// Each field builds its own Sound, so the same file loaded into two fields gives two
        /// voices that can play at once.
        /// </summary>
        Sound _punchTree = new Sound(Assets.SFX_PUNCHTREE, false);
        Sound _wurgely = new Sound(Assets.SFX_WURGELY, false);
        Sound _wurgely2 = new Sound(Assets.SFX_WURGELY2, false);
        Sound _wurgely3 = new Sound(Assets.SFX_WURGELY3, false);
        Sound _wurgely4 = new Sound(Assets.SFX_WURGELY4, false);
        Sound _wagonHit = new Sound(Assets.SFX_WAGONHIT, false);
        Sound _wagonHit2 = new Sound(Assets.SFX_WAGONHIT2, false);
        Sound _wagonHit3 = new Sound(Assets.SFX_WAGONHIT3, false);
        Sound _wagonHoldUp = new Sound(Assets.SFX_WAGONHOLDUP, false);
        Sound _catDeath = new Sound(Assets.SFX_CATDEATH, false);
        Sound _doorOpen = new Sound(Assets.SFX_DOOROPEN, false);
        Sound _sappExplosion = new Sound(Assets.SFX_SAPPEXPLOSION, false);
        Sound _beamDown = new Sound(Assets.SFX_BEAMDOWN, false);
        Sound _girlILoveMyFarm = new Sound(Assets.SFX_GIRLILOVEMYFARM, false);
        Sound _girlHowIsThisGoinaHelpMe = new Sound(Assets.SFX_GIRLHOWISTHISGOINAHELPME, false);
        Sound _girlGadZooks = new Sound(Assets.SFX_GIRLGADZOOKS, false);
        Sound _girlHaHaa = new Sound(Assets.SFX_GIRLHAHAA, false);
        Sound _girlHaHaHaa = new Sound(Assets.SFX_GIRLHAHAHAA, false);
        Sound _girlHaHaHaHaa = new Sound(Assets.SFX_GIRLHAHAHAHAA, false);
        Sound _girlHaHaHaHaHaHaHaHaHa = new Sound(Assets.SFX_GIRLHAFOREVER, false);
        Sound _girlTakeThat = new Sound(Assets.SFX_GIRLTAKETHAT, false);
        Sound _girlDeath = new Sound(Assets.SFX_GIRLDEATH, false);
        Sound _girlOw = new Sound(Assets.SFX_GIRLOW, false);
        Sound _girlWhatDidYouKnew = new Sound(Assets.SFX_GIRLWHATDIDYOUKNEW, false);
        Sound _oldManPleaseTakeMyWagon = new Sound(Assets.SFX_OLDMANPLEASETAKEMYWAGON, false);
        Sound _oldManSlowLaugh = new Sound(Assets.SFX_OLDMANSLOWLAUGH, false);
        Sound _click = new Sound(Assets.SFX_CLICK, false);

        /// <summary>
        /// Nine extra voices of the tree punch, registered as _punchTree1 to _punchTree9, let up to
        /// ten punches sound together.
        /// </summary>
        Sound _punchTree1 = new Sound(Assets.SFX_PUNCHTREE, false);
        Sound _punchTree2 = new Sound(Assets.SFX_PUNCHTREE, false);
        Sound _punchTree3 = new Sound(Assets.SFX_PUNCHTREE, false);
        Sound _punchTree4 = new Sound(Assets.SFX_PUNCHTREE, false);
        Sound _punchTree5 = new Sound(Assets.SFX_PUNCHTREE, false);
        Sound _punchTree6 = new Sound(Assets.SFX_PUNCHTREE, false);
        Sound _punchTree7 = new Sound(Assets.SFX_PUNCHTREE, false);
        Sound _punchTree8 = new Sound(Assets.SFX_PUNCHTREE, false);
        Sound _punchTree9 = new Sound(Assets.SFX_PUNCHTREE, false);

        /// <summary>
        /// Static so NoSound and every caller share one switch; while it is false,
        /// PlayRequestedSound can find a free sound but never starts it, and the loop simply runs
        /// out.
        /// </summary>
        public static bool isSoundEnabled = true;

        /// <summary>
        /// Static and filled by LoadSounds; because Dictionary.Add throws on an existing key,
        /// constructing a second SoundManager would throw.
        /// </summary>
        public static Dictionary<string, Sound> sounds = new Dictionary<string, Sound>();

        public bool SoundIsEnabled
        {
            get { return isSoundEnabled; }
            set { isSoundEnabled = value; }
        }

        public SoundManager()
        {
            LoadSounds();
        }

        /// <summary>
        /// Plays the named sound. If it is already playing, tries key1, key2 and so on in order,
        /// skipping keys that are not registered, each quieter than the last, so rapid repeats
        /// overlap without stacking at full volume.
        /// </summary>
        static Sound locatedSound;
        public static void PlayRequestedSound(string sound, float volume = 1)
        {
            try
            {
                // At most 19 tries; the try index also sets the volume, so a free voice found on
                // try 1 plays at 1.0, on try 2 at 0.5, and so on down to 0.03.
                for (int i = 1; i < 20; ++i)
                {
                    sounds.TryGetValue(sound, out locatedSound);

                    // A missing key and a busy sound are handled alike: both move on to the next
                    // numbered name.
                    if (locatedSound == null || locatedSound.IsPlaying)
                    {
                        if (i != 1)
                        {
                            // Strips the previous index before appending the new one, so
                            // _punchTree1 becomes _punchTree2. Trace for _punchTree with the plain
                            // and first copies busy: try 1 builds _punchTree1, try 2 finds it busy
                            // and builds _punchTree2, try 3 finds it free and plays it at 0.3.
                            if (i.ToString().Length > 1)
                                sound = sound.TrimEnd(sound[sound.Length - 2]);
                            else
                                sound = sound.TrimEnd(sound[sound.Length - 1]);
                        }

                        //store sound name without number
                        //add number to continue to loop through
                        //try to find a sound thats not playing
                        sound += i.ToString();
                        // For a sound with a single registered voice, such as _click, none of the
                        // numbered names exist, so a request made while it is still playing plays
                        // nothing.
                        sounds.TryGetValue(sound, out locatedSound);
                    }
                    else
                    {
                        if (isSoundEnabled)
                        {
                            // The volume argument is replaced here by the level for this try, so a
                            // volume passed by the caller does not change loudness.
                            if (i == 1)
                                volume = 1.0f;
                            else if (i == 2)
                                volume = 0.5f;
                            else if (i == 3)
                                volume = 0.3f;
                            else if (i == 4)
                                volume = 0.1f;
                            else if (i == 5)
                                volume = 0.05f;
                            else if (i == 6)
                                volume = 0.04f;
                            else if (i >= 7)
                                volume = 0.03f;

                            locatedSound.Volume = volume;
                            locatedSound.Play();
                            break;
                        }
                    }
                }
            }
            catch
            {
                // Any exception, such as a null name making TryGetValue throw, is written to the
                // console and the request is dropped.
                Console.WriteLine("playing the sound Failed");
            }
        }

        /// <summary>
        /// Keys are the field names, so callers pass strings like "_click"; a misspelled key finds
        /// nothing on every try and plays nothing.
        /// </summary>
        public void LoadSounds()
        { 
            sounds.Add("_wurgely", _wurgely);
            sounds.Add("_wurgely2", _wurgely2);
            sounds.Add("_wurgely3", _wurgely3);
            sounds.Add("_wurgely4", _wurgely4);
            sounds.Add("_wagonHit", _wagonHit);
            sounds.Add("_wagonHit2", _wagonHit2);
            sounds.Add("_wagonHit3", _wagonHit3);
            sounds.Add("_wagonHoldUp", _wagonHoldUp);
            sounds.Add("_catDeath", _catDeath);
            sounds.Add("_doorOpen", _doorOpen);
            sounds.Add("_girlILoveMyFarm", _girlILoveMyFarm);
            sounds.Add("_girlGadZooks", _girlGadZooks);
            sounds.Add("_girlHaHaa", _girlHaHaa);
            sounds.Add("_girlHaHaHaa", _girlHaHaHaa);
            sounds.Add("_girlHaHaHaHaa", _girlHaHaHaHaa);
            sounds.Add("_girlHaHaHaHaHaHaHaHaHa", _girlHaHaHaHaHaHaHaHaHa);
            sounds.Add("_girlTakeThat", _girlTakeThat);
            sounds.Add("_girlHowIsThisGoinaHelpMe", _girlHowIsThisGoinaHelpMe);
            sounds.Add("_oldManPleaseTakeMyWagon", _oldManPleaseTakeMyWagon);
            sounds.Add("_sappExplosion", _sappExplosion);
            sounds.Add("_beamDown", _beamDown);
            sounds.Add("_girlDeath", _girlDeath);
            sounds.Add("_girlOw", _girlOw);
            sounds.Add("_girlWhatDidYouKnew", _girlWhatDidYouKnew);
            sounds.Add("_oldManSlowLaugh", _oldManSlowLaugh);
            sounds.Add("_click", _click);

            sounds.Add("_punchTree", _punchTree);
            sounds.Add("_punchTree1", _punchTree1);
            sounds.Add("_punchTree2", _punchTree2);
            sounds.Add("_punchTree3", _punchTree3);
            sounds.Add("_punchTree4", _punchTree4);
            sounds.Add("_punchTree5", _punchTree5);
            sounds.Add("_punchTree6", _punchTree6);
            sounds.Add("_punchTree7", _punchTree7);
            sounds.Add("_punchTree8", _punchTree8);
            sounds.Add("_punchTree9", _punchTree9);
        }
    }
}
