// Stand-in for the LeadBolt AppTracker SDK (AppTrackerUnitySDK.AppTrackerAndroid): no network;
// caching a placement makes it ready and raises the cached event, loading a ready placement shows
// it (loaded, then closed; a video also finishes) and uses it up, any other load fails.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace AppTrackerUnitySDK
{
    public static class AppTrackerAndroid
    {
        static readonly HashSet<string> cached = new HashSet<string>();

        static AppTrackerAndroid() { Host.OnReset += cached.Clear; }

        public static event Action<string> onModuleLoadedEvent, onModuleClosedEvent, onModuleCachedEvent;
        public static event Action<string, string, bool> onModuleFailedEvent;
        public static event Action<bool> onMediaFinishedEvent;

        public static void startSession(string apiKey) { }

        public static void loadModuleToCache(string placement)
        {
            cached.Add(placement);
            if (onModuleCachedEvent != null) onModuleCachedEvent(placement);
        }

        public static bool isAdReady(string placement) { return cached.Contains(placement); }

        public static void loadModule(string placement)
        {
            if (!cached.Remove(placement))
            {
                if (onModuleFailedEvent != null) onModuleFailedEvent(placement, "no ad", false);
                return;
            }
            Console.WriteLine("LeadBolt showed " + placement);
            if (onModuleLoadedEvent != null) onModuleLoadedEvent(placement);
            if (placement == "video" && onMediaFinishedEvent != null) onMediaFinishedEvent(true);
            if (onModuleClosedEvent != null) onModuleClosedEvent(placement);
        }
    }
}
