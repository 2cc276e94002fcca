// Stand-in for Unity Ads (UnityEngine.Advertisements). There is no network: nothing is ready by
// itself, and showing prints what was shown. Only a test's own call to Advertisement.MakeReady
// readies an ad, which reports Finished (or the result the test names) when shown.
using System;

namespace UnityEngine.Advertisements
{
    public enum ShowResult
    {
        Failed,
        Skipped,
        Finished,
    }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback;
    }

    public static class Advertisement
    {
        static ShowResult? ready;

        public static void Initialize(string gameId, bool testMode)
        {
            Debug.Log("Unity Ads: started");
        }

        public static bool IsReady()
        {
            return ready != null;
        }

        public static bool IsReady(string placementId)
        {
            return ready != null;
        }

        public static void Show()
        {
            Show(null, null);
        }

        public static void Show(string placementId, ShowOptions showOptions)
        {
            if (ready == null)
            {
                Debug.Log("Unity Ads: no ad ready");
                return;
            }
            var result = ready.Value;
            ready = null;
            Debug.Log("Unity Ads: video shown, " + result);
            if (showOptions != null && showOptions.resultCallback != null)
            {
                showOptions.resultCallback(result);
            }
        }

        /// <summary>Test only: an ad is ready and reports the given result when shown.</summary>
        public static void MakeReady(ShowResult result = ShowResult.Finished)
        {
            ready = result;
        }

        internal static void Reset()
        {
            ready = null;
        }
    }
}
