// Stand-in for the Unity engine: UnityEngine.GUIText, a legacy screen label. Draws nothing; holds its text and colour.
// Its area is estimated from the text: each character half the font size wide, each line the font size tall.
namespace UnityEngine
{
    public class GUIText : GUIElement
    {
        public string text { get; set; } = string.Empty;
        public Color color { get; set; } = Color.white;
        public int fontSize { get; set; }
        public Vector2 pixelOffset { get; set; }

        /// <summary>Anchored at its upper left corner.</summary>
        public override Rect GetScreenRect()
        {
            int size = fontSize > 0 ? fontSize : 16;
            string[] lines = (text ?? string.Empty).Split('\n');
            int longest = 0;
            foreach (string line in lines)
            {
                longest = Mathf.Max(longest, line.Length);
            }
            float w = longest * size * 0.5f;
            float h = lines.Length * size;
            Vector3 p = transform.position;
            float left = p.x * Screen.width + pixelOffset.x;
            float top = p.y * Screen.height + pixelOffset.y;
            return new Rect(left, top - h, w, h);
        }
    }
}
