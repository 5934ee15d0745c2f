// Stand-in for the Unity engine: UnityEngine.AudioListener. Hears nothing; holds the master volume and pause.
namespace UnityEngine
{
    public class AudioListener : Behaviour
    {
        private static float s_Volume = 1f;

        /// <summary>The master volume, 0..1.</summary>
        public static float volume
        {
            get { return s_Volume; }
            set { s_Volume = Mathf.Clamp01(value); }
        }

        public static bool pause { get; set; }

        internal static void Reset()
        {
            s_Volume = 1f;
            pause = false;
        }
    }
}
