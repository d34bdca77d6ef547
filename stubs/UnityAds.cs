// Stand-in for Unity Ads (UnityEngine.Advertisements): no ad network here. Ads are ready once initialized,
// a shown ad prints a line and reports Finished to its result callback.
using System;

namespace UnityEngine.Advertisements
{
    public enum ShowResult { Failed, Skipped, Finished }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback;
    }

    public static class Advertisement
    {
        internal static bool isInitialized;

        public static void Initialize(string gameId, bool testMode)
        {
            isInitialized = true;
        }

        public static bool IsReady(string placementId = null)
        {
            return isInitialized;
        }

        public static void Show(string placementId = "video", ShowOptions options = null)
        {
            Console.WriteLine("Unity Ads: " + placementId + " shown");
            options?.resultCallback?.Invoke(ShowResult.Finished);
        }
    }
}
