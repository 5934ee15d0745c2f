// Stand-in for the Unity engine: UnityEngine.GUITexture, a legacy screen image. Draws nothing; holds its texture,
// colour and pixel inset.
namespace UnityEngine
{
    public class GUITexture : GUIElement
    {
        public Texture texture { get; set; }
        public Color color { get; set; } = new Color(0.5f, 0.5f, 0.5f, 0.5f);
        public Rect pixelInset { get; set; }

        /// <summary>Centred on the position, the scale's share of the screen, grown by the pixel inset.</summary>
        public override Rect GetScreenRect()
        {
            Vector3 p = transform.position;
            Vector3 s = transform.localScale;
            Rect inset = pixelInset;
            float w = s.x * Screen.width;
            float h = s.y * Screen.height;
            return new Rect(p.x * Screen.width - w * 0.5f + inset.x, p.y * Screen.height - h * 0.5f + inset.y, w + inset.width, h + inset.height);
        }
    }
}
