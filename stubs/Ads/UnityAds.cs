// Stand-in for the Unity Ads SDK (UnityEngine.Advertisements): no network; initializing loads one
// ad, showing prints, uses it up and reports the result.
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
        static bool ready;

        static Advertisement() { Host.OnReset += () => ready = false; }

        public static bool isSupported { get { return true; } }
        public static void Initialize(string appId, bool testMode) { ready = true; }
        public static bool IsReady() { return ready; }
        public static void Show(string zoneId, ShowOptions options)
        {
            Console.WriteLine(ready ? "Unity Ads showed an ad" : "Unity Ads: no ad ready");
            ShowResult result = ready ? ShowResult.Finished : ShowResult.Failed;
            ready = false;
            if (options != null && options.resultCallback != null) options.resultCallback(result);
        }
    }
}
