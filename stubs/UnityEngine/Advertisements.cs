// Stand-in of Unity Ads (UnityEngine.Advertisements), written for Run Deer Run: not Unity Ads itself.
// No ad service is reached here, so no ad is ever ready, unless a test's own call sets testResult.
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
        public static ShowResult? testResult; // a test's alone: an ad is ready, and ends with this result

        public static bool IsReady(string placementId) => testResult != null;

        public static void Show(string placementId, ShowOptions showOptions)
        {
            var result = testResult.Value;
            testResult = null;
            Engine.Show("ad " + placementId);
            showOptions.resultCallback(result);
        }
    }
}
