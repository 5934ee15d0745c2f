// Stand-in for the Unity engine: UnityEngine.GUIElement, the base of the legacy GUIText and GUITexture. Its screen
// area comes from the transform: x and y of the position are in viewport units (0..1 of the screen).
namespace UnityEngine
{
    public class GUIElement : Behaviour
    {
        public virtual Rect GetScreenRect()
        {
            return new Rect(0f, 0f, 0f, 0f);
        }

        public Rect GetScreenRect(Camera camera)
        {
            return GetScreenRect();
        }

        public bool HitTest(Vector3 screenPosition)
        {
            Rect r = GetScreenRect();
            return screenPosition.x >= r.xMin && screenPosition.x < r.xMax && screenPosition.y >= r.yMin && screenPosition.y < r.yMax;
        }

        public bool HitTest(Vector3 screenPosition, Camera camera)
        {
            return HitTest(screenPosition);
        }
    }
}
