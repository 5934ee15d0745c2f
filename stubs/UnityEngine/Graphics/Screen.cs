// Stand-in for the Unity engine: UnityEngine.Screen, a 1080x1920 portrait phone unless the player or a test sets it.
namespace UnityEngine
{
    public static class Screen
    {
        public static int width { get; set; } = 1080;
        public static int height { get; set; } = 1920;
        public static float dpi { get; set; } = 420f;

        internal static void Reset()
        {
            width = 1080;
            height = 1920;
            dpi = 420f;
        }
    }
}
