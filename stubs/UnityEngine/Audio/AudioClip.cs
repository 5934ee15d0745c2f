// Stand-in for the Unity engine: UnityEngine.AudioClip, a blank placeholder that holds its name and length.
namespace UnityEngine
{
    public sealed class AudioClip : Object
    {
        public AudioClip()
        {
            name = string.Empty;
        }

        public int samples { get; private set; }
        public int channels { get; private set; } = 1;
        public int frequency { get; private set; } = 44100;

        /// <summary>In seconds.</summary>
        public float length => frequency > 0 ? (float)samples / frequency : 0f;

        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
        {
            return new AudioClip { name = name, samples = lengthSamples, channels = channels, frequency = frequency };
        }
    }
}
