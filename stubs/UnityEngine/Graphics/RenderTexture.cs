// Stand-in for the Unity engine: UnityEngine.RenderTexture, a blank placeholder that holds its size and whether it is
// created.
namespace UnityEngine
{
    public class RenderTexture : Texture
    {
        private bool m_Created;

        public RenderTexture(int width, int height, int depth)
        {
            this.width = width;
            this.height = height;
            this.depth = depth;
        }

        public int depth { get; set; }

        public bool Create()
        {
            m_Created = true;
            return true;
        }

        public void Release()
        {
            m_Created = false;
        }

        public bool IsCreated()
        {
            return m_Created;
        }
    }
}
