// Stand-in for Unity Ads: UnityEngine.Advertisements.Advertisement. Every zone has a video ready, and a shown video
// plays to its end at once: the result callback hears Finished.
namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
        public static bool IsReady(string zoneId)
        {
            return true;
        }

        public static void Show(string zoneId, ShowOptions options)
        {
            Debug.Log("[Unity Ads] video of zone " + zoneId + " shown to the end");
            if (options != null && options.resultCallback != null)
            {
                options.resultCallback(ShowResult.Finished);
            }
        }
    }
}
