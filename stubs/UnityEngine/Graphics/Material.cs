// Stand-in for the Unity engine: UnityEngine.Material, a placeholder that holds its shader and the property values set
// on it.
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Holds property values by name in four dictionaries, with no shader behind them. mainTexture
    /// and color read and write the _MainTex and _Color entries. The copy constructor copies each
    /// dictionary, so later sets on one material don't show in the other.
    /// </summary>
    public class Material : Object
    {
        private const string MainTex = "_MainTex";
        private const string MainColor = "_Color";

        private readonly Dictionary<string, Texture> m_Textures;
        private readonly Dictionary<string, Vector2> m_Offsets;
        private readonly Dictionary<string, Vector4> m_Vectors;
        private readonly Dictionary<string, Color> m_Colors;

        public Material(Shader shader)
        {
            this.shader = shader;
            name = shader != null ? shader.name : string.Empty;
            m_Textures = new Dictionary<string, Texture>();
            m_Offsets = new Dictionary<string, Vector2>();
            m_Vectors = new Dictionary<string, Vector4>();
            m_Colors = new Dictionary<string, Color>();
        }

        public Material(Material source)
        {
            shader = source.shader;
            name = source.name;
            m_Textures = new Dictionary<string, Texture>(source.m_Textures);
            m_Offsets = new Dictionary<string, Vector2>(source.m_Offsets);
            m_Vectors = new Dictionary<string, Vector4>(source.m_Vectors);
            m_Colors = new Dictionary<string, Color>(source.m_Colors);
        }

        public Shader shader { get; set; }

        public Texture mainTexture
        {
            get { return GetTexture(MainTex); }
            set { SetTexture(MainTex, value); }
        }

        public Color color
        {
            get { return GetColor(MainColor); }
            set { SetColor(MainColor, value); }
        }

        public void SetTexture(string name, Texture value)
        {
            m_Textures[name] = value;
        }

        public Texture GetTexture(string name)
        {
            return m_Textures.TryGetValue(name, out Texture value) ? value : null;
        }

        public void SetTextureOffset(string name, Vector2 value)
        {
            m_Offsets[name] = value;
        }

        public Vector2 GetTextureOffset(string name)
        {
            return m_Offsets.TryGetValue(name, out Vector2 value) ? value : Vector2.zero;
        }

        public void SetVector(string name, Vector4 value)
        {
            m_Vectors[name] = value;
        }

        public void SetColor(string name, Color value)
        {
            m_Colors[name] = value;
        }

        /// <summary>White when never set, as a fresh material's main colour.</summary>
        public Color GetColor(string name)
        {
            return m_Colors.TryGetValue(name, out Color value) ? value : Color.white;
        }
    }
}
