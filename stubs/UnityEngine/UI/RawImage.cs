// Stand-in for the Unity engine's UI: UnityEngine.UI.RawImage, a texture on the canvas. It keeps its texture and
// UV rect; nothing is drawn.
namespace UnityEngine.UI
{
    public class RawImage : MaskableGraphic
    {
        [SerializeField]
        private Texture m_Texture;

        [SerializeField]
        private Rect m_UVRect = new Rect(0f, 0f, 1f, 1f);

        protected RawImage()
        {
            useLegacyMeshGeneration = false;
        }

        /// <summary>
        /// Null with no texture; Unity falls back to the material's main texture or the white
        /// texture.
        /// </summary>
        public override Texture mainTexture => m_Texture;

        public Texture texture
        {
            get { return m_Texture; }
            set
            {
                if (ReferenceEquals(m_Texture, value))
                {
                    return;
                }
                m_Texture = value;
                SetVerticesDirty();
                SetMaterialDirty();
            }
        }

        public Rect uvRect
        {
            get { return m_UVRect; }
            set
            {
                if (m_UVRect.Equals(value))
                {
                    return;
                }
                m_UVRect = value;
                SetVerticesDirty();
            }
        }

        /// <summary>One quad over the rect showing the uvRect part of the texture.</summary>
        protected override void OnPopulateMesh(VertexHelper vh)
        {
            vh.Clear();
            // Unity still builds this quad over that fallback; here no texture means no mesh.
            if (m_Texture == null)
            {
                return;
            }
            Rect r = GetPixelAdjustedRect();
            Color32 color32 = color;
            vh.AddVert(new Vector3(r.xMin, r.yMin), color32, new Vector2(m_UVRect.xMin, m_UVRect.yMin));
            vh.AddVert(new Vector3(r.xMin, r.yMax), color32, new Vector2(m_UVRect.xMin, m_UVRect.yMax));
            vh.AddVert(new Vector3(r.xMax, r.yMax), color32, new Vector2(m_UVRect.xMax, m_UVRect.yMax));
            vh.AddVert(new Vector3(r.xMax, r.yMin), color32, new Vector2(m_UVRect.xMax, m_UVRect.yMin));
            vh.AddTriangle(0, 1, 2);
            vh.AddTriangle(2, 3, 0);
        }
    }
}
