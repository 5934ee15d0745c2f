// Stand-in for the Unity engine's UI: UnityEngine.UI.MaskableGraphic, a Graphic that a mask may clip (nothing is
// clipped here; the flag is kept).
namespace UnityEngine.UI
{
    public abstract class MaskableGraphic : Graphic
    {
        [SerializeField]
        private bool m_Maskable = true;

        protected MaskableGraphic()
        {
        }

        public bool maskable
        {
            get { return m_Maskable; }
            set
            {
                if (m_Maskable == value)
                {
                    return;
                }
                m_Maskable = value;
                SetMaterialDirty();
            }
        }
    }
}
