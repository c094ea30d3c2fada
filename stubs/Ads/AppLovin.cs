// Stand-in for the AppLovin SDK: no network; preloading makes an interstitial ready, showing
// prints and uses it up.
using System;
using UnityEngine;

public static class AppLovin
{
    static bool preloaded;

    static AppLovin() { Host.OnReset += () => preloaded = false; }

    public static void InitializeSdk() { }
    public static void PreloadInterstitial() { preloaded = true; }
    public static bool HasPreloadedInterstitial() { return preloaded; }
    public static void ShowInterstitial()
    {
        if (preloaded) Console.WriteLine("AppLovin showed an interstitial");
        preloaded = false;
    }
}
