// Stand-in for Otter's Sound and Music: no audio and no file is opened. Play() prints "sound PATH" or
// "music PATH"; a sound counts as playing for half a second of frames, a looping one until stopped.
using System;

namespace Otter
{
    public class Sound
    {
        public const int PlayFrames = 30;
        public string Path;
        public float Volume = 1;
        public bool Loop;
        int startedAt = -1;
        bool stopped = true;

        public Sound(string path, bool loop = false)
        {
            Path = path;
            Loop = loop;
        }

        static int Now => Game.Instance?.Frame ?? 0;

        public bool IsPlaying => !stopped && (Loop || Now - startedAt < PlayFrames);

        public void Play()
        {
            startedAt = Now;
            stopped = false;
            Console.WriteLine("sound " + Path);
        }

        public void Stop() => stopped = true;
    }

    public class Music
    {
        public string Path;
        public float Volume = 1;
        public bool Loop;
        public bool IsPlaying;

        public Music(string path, bool loop = true)
        {
            Path = path;
            Loop = loop;
        }

        public void Play()
        {
            IsPlaying = true;
            Console.WriteLine("music " + Path);
        }

        public void Pause() => IsPlaying = false;
        public void Stop() => IsPlaying = false;
    }
}
