using UnityEngine;

namespace RalroRo.Utils
{
    public static class BuildTargetHelper
    {
        /// <summary>
        /// The build target of the platform the game runs on, as settings assets name it.
        /// </summary>
        public static string CurrentBuildTarget
        {
            get
            {
                switch (Application.platform)
                {
                    case RuntimePlatform.IPhonePlayer:
                        return "iOS";
                    case RuntimePlatform.Android:
                        return "Android";
                    default:
                        return "Standalone";
                }
            }
        }
    }
}
