// Stand-in for the Unity engine: AudioSource and AudioListener; they hold their settings, no sound is made.
namespace UnityEngine
{
    public class AudioSource : Behaviour
    {
        public AudioClip clip { get; set; }
        public bool loop { get; set; }
        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = true;
        }
    }

    public class AudioListener : Behaviour
    {
        /// <summary>The master volume, 0..1.</summary>
        public static float volume { get; set; } = 1f;
    }
}
