// Stand-in for the Unity engine: UnityEngine.GUI, the legacy immediate-mode GUI. Draws nothing; holds its colour and
// depth.
namespace UnityEngine
{
    public static class GUI
    {
        public static Color color { get; set; } = Color.white;
        public static int depth { get; set; }

        public static void DrawTexture(Rect position, Texture image)
        {
        }

        internal static void Reset()
        {
            color = Color.white;
            depth = 0;
        }
    }
}
