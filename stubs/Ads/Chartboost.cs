// Stand-in for the Chartboost SDK (ChartboostSDK): no network; caching makes an interstitial ready
// at its location, showing prints and uses it up; CBSettings keeps the app id and signature.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace ChartboostSDK
{
    public sealed class CBLocation
    {
        public static readonly CBLocation Default = new CBLocation();
    }

    public static class Chartboost
    {
        static readonly HashSet<CBLocation> cached = new HashSet<CBLocation>();

        static Chartboost() { Host.OnReset += cached.Clear; }

        public static void cacheInterstitial(CBLocation location) { cached.Add(location); }
        public static bool hasInterstitial(CBLocation location) { return cached.Contains(location); }
        public static void showInterstitial(CBLocation location)
        {
            if (cached.Remove(location)) Console.WriteLine("Chartboost showed an interstitial");
        }
    }

    public class CBSettings
    {
        public static CBSettings Instance { get; } = new CBSettings();
        public string androidAppId { get; private set; }
        public string androidAppSignature { get; private set; }
        public void SetAndroidAppId(string id) { androidAppId = id; }
        public void SetAndroidAppSecret(string signature) { androidAppSignature = signature; }
    }
}
