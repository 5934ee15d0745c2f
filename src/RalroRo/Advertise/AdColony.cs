using UnityEngine;

namespace RalroRo.Advertise
{
    /// <summary>
    /// The object the AdColony plugin reports back to, by its name; it exists only while AdColony is
    /// on and the plugin of the platform sends callbacks.
    /// </summary>
    public class AdColony : MonoBehaviour
    {
        /// <summary>
        /// The Android plugin reports back through messages to this object; other platforms do not.
        /// </summary>
        public static bool ReceivesCallback()
        {
            return Application.platform == RuntimePlatform.Android;
        }
    }
}
