// Stand-in for the Unity engine: UnityEngine.AndroidJavaClass, a handle on a Java class for its static members. There
// is no Java here: see AndroidJavaObject.
namespace UnityEngine
{
    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className, true)
        {
        }
    }
}
