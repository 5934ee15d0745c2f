// Stand-in for the Unity engine's UI: UnityEngine.CanvasRenderer, which would draw a UI graphic. It keeps what it
// was given (alpha, colour, texture, the size of the last mesh) and draws nothing.
namespace UnityEngine
{
    public sealed class CanvasRenderer : Component
    {
        private float m_Alpha = 1f;
        private Color m_Color = Color.white;
        private Texture m_Texture;
        private int m_VertexCount;

        public void SetAlpha(float alpha)
        {
            m_Alpha = alpha;
        }

        public float GetAlpha()
        {
            return m_Alpha;
        }

        public void SetColor(Color color)
        {
            m_Color = color;
        }

        public Color GetColor()
        {
            return m_Color;
        }

        public void SetTexture(Texture texture)
        {
            m_Texture = texture;
        }

        /// <summary>Drops the mesh.</summary>
        public void Clear()
        {
            m_VertexCount = 0;
        }

        internal Texture texture => m_Texture;

        internal int vertexCount
        {
            get { return m_VertexCount; }
            set { m_VertexCount = value; }
        }
    }
}
