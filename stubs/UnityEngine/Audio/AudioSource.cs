// Stand-in for the Unity engine: UnityEngine.AudioSource. Plays nothing; holds its clip, settings and whether it
// plays: from Play until Stop (Pause holds it, UnPause resumes), stopped when disabled, started on enable when
// playOnAwake and a clip is set, as in the engine.
namespace UnityEngine
{
    public class AudioSource : Behaviour
    {
        private float m_Volume = 1f;
        private bool m_Playing;
        private bool m_Paused;

        public AudioClip clip { get; set; }
        public bool mute { get; set; }
        public bool loop { get; set; }
        public bool playOnAwake { get; set; } = true;
        public float pitch { get; set; } = 1f;
        public float time { get; set; }

        /// <summary>0..1.</summary>
        public float volume
        {
            get { return m_Volume; }
            set { m_Volume = Mathf.Clamp01(value); }
        }

        public bool isPlaying => m_Playing && !m_Paused;

        public void Play()
        {
            m_Playing = true;
            m_Paused = false;
            time = 0f;
        }

        public void Stop()
        {
            m_Playing = false;
            m_Paused = false;
            time = 0f;
        }

        public void Pause()
        {
            m_Paused = m_Playing;
        }

        public void UnPause()
        {
            m_Paused = false;
        }

        /// <summary>A one-shot does not change the source's clip or its playing state.</summary>
        public void PlayOneShot(AudioClip clip)
        {
            PlayOneShot(clip, 1f);
        }

        public void PlayOneShot(AudioClip clip, float volumeScale)
        {
        }

        private void OnEnable()
        {
            if (playOnAwake && clip != null)
            {
                Play();
            }
        }

        private void OnDisable()
        {
            Stop();
        }
    }
}
