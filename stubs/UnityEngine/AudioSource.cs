// Stand-in for Unity's sound: a clip is a blank placeholder with a name, and a source prints what
// starts and stops instead of playing it.
using System;

namespace UnityEngine
{
    public class AudioClip : Object
    {
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;

        public void Play()
        {
            Console.WriteLine("sound: play " + clip.name);
        }

        public void PlayOneShot(AudioClip oneShot)
        {
            Console.WriteLine("sound: " + oneShot.name);
        }

        public void Stop()
        {
            Console.WriteLine("sound: stop " + clip.name);
        }
    }
}
