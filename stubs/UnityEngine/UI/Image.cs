// Stand-in for the Unity engine's UI: UnityEngine.UI.Image, a sprite on the canvas. It keeps its sprite and fill
// settings; nothing is drawn.
namespace UnityEngine.UI
{
    public class Image : MaskableGraphic
    {
        public enum Type
        {
            Simple,
            Sliced,
            Tiled,
            Filled
        }

        [SerializeField]
        private Sprite m_Sprite;

        [SerializeField]
        private Type m_Type = Type.Simple;

        [SerializeField]
        private bool m_PreserveAspect;

        [Range(0f, 1f)]
        [SerializeField]
        private float m_FillAmount = 1f;

        [SerializeField]
        private int m_FillOrigin;

        private Sprite m_OverrideSprite;

        protected Image()
        {
            useLegacyMeshGeneration = false;
        }

        public Sprite sprite
        {
            get { return m_Sprite; }
            set
            {
                if (ReferenceEquals(m_Sprite, value))
                {
                    return;
                }
                m_Sprite = value;
                SetAllDirty();
            }
        }

        /// <summary>Shown instead of sprite while set.</summary>
        public Sprite overrideSprite
        {
            get { return m_OverrideSprite != null ? m_OverrideSprite : m_Sprite; }
            set
            {
                if (ReferenceEquals(m_OverrideSprite, value))
                {
                    return;
                }
                m_OverrideSprite = value;
                SetAllDirty();
            }
        }

        public Type type
        {
            get { return m_Type; }
            set
            {
                if (m_Type == value)
                {
                    return;
                }
                m_Type = value;
                SetVerticesDirty();
            }
        }

        public bool preserveAspect
        {
            get { return m_PreserveAspect; }
            set
            {
                if (m_PreserveAspect == value)
                {
                    return;
                }
                m_PreserveAspect = value;
                SetVerticesDirty();
            }
        }

        /// <summary>How much of a Filled image shows, kept within 0..1.</summary>
        public float fillAmount
        {
            get { return m_FillAmount; }
            set
            {
                value = Mathf.Clamp01(value);
                if (m_FillAmount == value)
                {
                    return;
                }
                m_FillAmount = value;
                SetVerticesDirty();
            }
        }

        /// <summary>The side or corner a fill starts from (0 = left/bottom, 1 = right/top for linear fills).</summary>
        public int fillOrigin
        {
            get { return m_FillOrigin; }
            set
            {
                if (m_FillOrigin == value)
                {
                    return;
                }
                m_FillOrigin = value;
                SetVerticesDirty();
            }
        }

        public override Texture mainTexture
        {
            get
            {
                Sprite s = overrideSprite;
                // With no sprite this gives null, unlike Unity's Image, which falls back to the
                // material's main texture and otherwise to the shared white texture.
                return s != null ? s.texture : null;
            }
        }
    }
}
