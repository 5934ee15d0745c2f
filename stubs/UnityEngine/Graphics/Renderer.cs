// Stand-in for the Unity engine: UnityEngine.Renderer. Draws nothing; holds whether it is on and its material.
namespace UnityEngine
{
    public class Renderer : Component
    {
        public bool enabled { get; set; } = true;

        public Material material { get; set; }

        public Material sharedMaterial
        {
            get { return material; }
            set { material = value; }
        }
    }
}
