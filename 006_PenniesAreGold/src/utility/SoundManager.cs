using Otter;
using System;
using System.Collections.Generic;

namespace PenniesAreGold.Utility
{
    /// <summary>
    /// Registry of named sound effects; the dictionary and the enabled flag are static, so every
    /// instance shares them.
    /// </summary>
    public class SoundManager
    {
        /// <summary>
        /// LoadSounds adds fixed keys to the static dictionary, so a second instance throws on the
        /// duplicate key.
        /// </summary>
        public SoundManager() => LoadSounds();
        public bool SoundIsEnabled
        {
            get { return isSoundEnabled; }
            set { isSoundEnabled = value; }
        }



        #region SFX
        Sound _click = new Sound("assets/sfx/CLICK.ogg", false);
        Sound _buzzReady = new Sound("assets/sfx/buzzready.ogg", false);
        Sound _click2 = new Sound("assets/sfx/Click2.ogg", false);
        Sound _death1 = new Sound("assets/sfx/death1.ogg", false);
        Sound _death2 = new Sound("assets/sfx/death2.ogg", false);
        Sound _death3 = new Sound("assets/sfx/death3.ogg", false);
        Sound _death4 = new Sound("assets/sfx/death4.ogg", false);
        Sound _death5 = new Sound("assets/sfx/death5.ogg", false);
        Sound _death6 = new Sound("assets/sfx/death6.ogg", false);
        Sound _death7 = new Sound("assets/sfx/death7.ogg", false);
        Sound _niceClick = new Sound("assets/sfx/niceClick.ogg", false);
        Sound _pulse = new Sound("assets/sfx/pulse.ogg", false);
        Sound _shot = new Sound("assets/sfx/shot.ogg", false);

        #endregion
        public static Dictionary<string, Sound> sounds = new Dictionary<string, Sound>();
        public static bool isSoundEnabled = true;
        static Sound locatedSound;
        /// <summary>
        /// Tries up to 19 numbered variants: while the found sound is still playing, the name less
        /// any number it ends in gets the loop counter as a numeric suffix and the next free one
        /// is played.
        /// </summary>
        public static void PlayRequestedSound(string sound, float volume = 1)
        {
            
            // play the requested sound
            try
            {
                for (int c = 1; c < 20; c++)
                {
                   
                    sounds.TryGetValue(sound, out locatedSound);

                    // A name with no entry leaves locatedSound null and throws here; the catch
                    // only logs the failure.
                    if (locatedSound.IsPlaying)
                    {
                        // Strips the number the name ends in, the requested one or the previous
                        // suffix, before adding the new one; for example "_death2" becomes
                        // "_death", and "_death" then becomes "_death3".
                        sound = sound.TrimEnd('0', '1', '2', '3', '4', '5', '6', '7', '8', '9');
                        sound += c.ToString();
                        sounds.TryGetValue(sound, out locatedSound);
                      
                    }
                    else if (isSoundEnabled)
                    {
                        // Variants reached after the fifth try play at half volume, whatever
                        // volume was requested.
                        if (c > 5) volume = 0.5f;
                        locatedSound.Volume = volume;
                        locatedSound.Play();
                      
                        break;
                    }
                }
            }
            catch
            {
                Console.WriteLine("playing the sound Failed");
            }
        }
        public void LoadSounds()
        {
            sounds.Add("_click", _click);
            sounds.Add("_buzzReady", _buzzReady);
            sounds.Add("_click2", _click2);
            sounds.Add("_death1", _death1);
            sounds.Add("_death2", _death2);
            sounds.Add("_death3", _death3);
            sounds.Add("_death4", _death4);
            sounds.Add("_death5", _death5);
            sounds.Add("_death6", _death6);
            sounds.Add("_death7", _death7);
            sounds.Add("_niceClick", _niceClick);
            sounds.Add("_pulse", _pulse);
            sounds.Add("_shot", _shot);
           
        }
    }
}
