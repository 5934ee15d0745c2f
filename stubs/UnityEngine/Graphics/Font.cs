// Stand-in for the Unity engine: UnityEngine.Font and CharacterInfo. No glyphs are rasterised: each character gets
// placeholder metrics in proportion to the requested size.
namespace UnityEngine
{
    public struct CharacterInfo
    {
        public int index;
        public int size;
        public int advance;
        public Rect vert;

        /// <summary>The old name of advance.</summary>
        public float width
        {
            get { return advance; }
            set { advance = (int)value; }
        }
    }

    public class Font : Object
    {
        public Font()
        {
        }

        public Font(string name)
        {
            this.name = name;
        }

        public int fontSize { get; set; } = 16;

        public void RequestCharactersInTexture(string characters, int size = 0)
        {
        }

        /// <summary>A glyph half as wide as the size and as tall as the size, its baseline at the bottom.</summary>
        public bool GetCharacterInfo(char ch, out CharacterInfo info, int size = 0)
        {
            int s = size > 0 ? size : fontSize;
            info = new CharacterInfo
            {
                index = ch,
                size = s,
                advance = Mathf.RoundToInt(s * 0.5f),
                vert = new Rect(0f, s, s * 0.5f, -s)
            };
            return true;
        }
    }
}
