// Stand-in for the Unity engine: ParticleSystem; it holds its playing state and main settings, no particles are made.
namespace UnityEngine
{
    public class ParticleSystem : Component
    {
        // The engine's default length of one emission cycle, in seconds.
        private const double Duration = 5.0;

        private bool playing;
        private double playedAt;
        private bool loop = true;
        private Color startColor = Color.white;

        /// <summary>Emitting: from Play until Stop, or for one cycle when not looping.</summary>
        public bool isPlaying
        {
            get { return playing && (loop || Time.time - playedAt < Duration); }
        }

        /// <summary>The main settings; a copy still sets the system's own values, as in the engine.</summary>
        public MainModule main { get { return new MainModule(this); } }

        public void Play()
        {
            playing = true;
            playedAt = Time.time;
        }

        public void Stop()
        {
            playing = false;
        }

        public struct MainModule
        {
            private readonly ParticleSystem system;

            internal MainModule(ParticleSystem system)
            {
                this.system = system;
            }

            public bool loop
            {
                get { return system.loop; }
                set { system.loop = value; }
            }

            public Color startColor
            {
                get { return system.startColor; }
                set { system.startColor = value; }
            }
        }
    }
}
