// Stand-in for the StartApp SDK (StartApp.StartAppWrapper): no network; loading makes an ad ready,
// showing prints and uses it up.
using System;
using UnityEngine;

namespace StartApp
{
    public static class StartAppWrapper
    {
        static bool loaded;

        static StartAppWrapper() { Host.OnReset += () => loaded = false; }

        public static void init() { }
        public static void loadAd() { loaded = true; }
        public static void showAd()
        {
            if (loaded) Console.WriteLine("StartApp showed an ad");
            loaded = false;
        }
    }
}
