// Stand-in for the Unity engine: UnityEngine.GUI, the legacy immediate-mode GUI. Draws nothing; holds its colour and
// depth, and what the frame's OnGUI drew.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class GUI
    {
        public static Color color { get; set; } = Color.white;
        public static int depth { get; set; }

        /// <summary>The textures drawn in this frame's OnGUI, each with the colour and depth it was drawn at.</summary>
        public static readonly List<(Rect Position, Texture Image, Color Color, int Depth)> Drawn = new List<(Rect Position, Texture Image, Color Color, int Depth)>();

        public static void DrawTexture(Rect position, Texture image)
        {
            Drawn.Add((position, image, color, depth));
        }

        internal static void Reset()
        {
            color = Color.white;
            depth = 0;
            Drawn.Clear();
        }
    }
}
