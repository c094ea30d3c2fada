/*
 * Starts the ad SDKs when the component wakes, then decides on each ShowAds call which network
 * shows an ad. Awake initializes Unity Ads, Chartboost, AppLovin, AdMob, StartApp and LeadBolt and
 * starts loading or caching ads, using IDs from GameData.Instance. Most show methods check their
 * SDK's readiness and return whether a show was requested, so ShowAds can try a second network
 * when the first has nothing ready. ShowAds reads enable flags, counters and network IDs from
 * PlayerPrefs under SharedPreferences keys. It alternates static and video turns through a counter
 * it writes back, and picks among enabled networks at random. AdMob interstitial events go to the
 * static logging handlers in AdMobEventHandler.
 */
using UnityEngine;
using System;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using ChartboostSDK;
using StartApp;
using GoogleMobileAds.Api;
using AppTrackerUnitySDK;

public class AdManager : MonoBehaviour
{
    /// <summary>
    /// Null until Awake creates and loads it, so ShowAdMobInterstitial and RegisterAdMobEvents
    /// depend on Awake having run first.
    /// </summary>
    private InterstitialAd interstitial;

    /// <summary>
    /// Runs once when the component is created, before Start, so every SDK begins loading as early
    /// as possible and an ad can be ready by the first ShowAds call.
    /// </summary>
    void Awake ()
    {
        //Unity Ad init
        if (Advertisement.isSupported)
        {
            // The second argument is Unity Ads' test-mode flag, so false requests live ads.
            Advertisement.Initialize (GameData.Instance.unityAdID, false);
        }
        else
        {
            Debug.Log ("Platform not supported");
        }


        //Chartboost
        Chartboost.cacheInterstitial(CBLocation.Default);


        //AppLovin Ad Initialization
        AppLovin.InitializeSdk();
        AppLovin.PreloadInterstitial(); // to load interstitial ad
        
        //Admob Ad Initialization START
        interstitial = new InterstitialAd (GameData.Instance.adMobId_Intersitial);
        AdRequest request = new AdRequest.Builder ().Build ();
        // The interstitial is requested once here; ShowAdMobInterstitial shows it only after
        // IsLoaded reports true.
        interstitial.LoadAd (request);
        RegisterAdMobEvents ();
        //Admob Ad Initialization END

        
        //StartApp Ad Initialization
        StartAppWrapper.init ();
        // loadAd follows init, and ShowStartAppAds calls loadAd again after each show so the next
        // ad starts loading.
        StartAppWrapper.loadAd ();


        //LeadBolt Ad Initialization START
        AppTrackerAndroid.onModuleLoadedEvent += onModuleLoaded;
        AppTrackerAndroid.onModuleClosedEvent += onModuleClosed;
        AppTrackerAndroid.onModuleFailedEvent += onModuleFailed;
        AppTrackerAndroid.onModuleCachedEvent += onModuleCached;
        AppTrackerAndroid.onMediaFinishedEvent += onMediaFinished;
        AppTrackerAndroid.startSession (GameData.Instance.leadBoltSDKKey);
        // The placements are cached under the same strings that the two LeadBolt show methods pass
        // to isAdReady and loadModule, so the names must match in both places.
        AppTrackerAndroid.loadModuleToCache("inapp");
        AppTrackerAndroid.loadModuleToCache("video");
        //LeadBolt Ad Initialization END

	}

    /// <summary>
    /// Returns false without showing anything when Unity Ads has no ad ready, which lets ShowAds
    /// fall back to another network; the result callback only logs how the ad ended.
    /// </summary>
    public bool showUnityAds ()
    {
        if (Advertisement.IsReady ())
        {
            var options = new ShowOptions { resultCallback = result =>  {
					Debug.Log (result.ToString());
				}
            };
            Advertisement.Show (null, options);
            return true;
        }
        else
        {
            return false;
        }
    }

    /// <summary>
    /// Shows only if an interstitial is cached for CBLocation.Default, the same location Awake
    /// cached; otherwise returns false.
    /// </summary>
    public bool showChartboostAds ()
    {
        if (Chartboost.hasInterstitial(CBLocation.Default))
        {
            Chartboost.showInterstitial(CBLocation.Default);
            return true;
		}
		else
		{
            return false;
		}
    }

    /// <summary>
    /// True means AppLovin's preloaded interstitial was asked to show; false means nothing was
    /// preloaded yet.
    /// </summary>
    public bool showApplovinAds ()
    {
        if (AppLovin.HasPreloadedInterstitial()) {
    		AppLovin.ShowInterstitial();
            return true;
    	}
    	else
        {
            return false;
    	}
    }

    /// <summary>
    /// Shows the "inapp" placement through loadModule once isAdReady reports it cached, returning
    /// false when it is not cached yet.
    /// </summary>
    public bool showLeadboltApptrackerInterstitialAds()
    {
        if (AppTrackerAndroid.isAdReady ("inapp"))
        {
            AppTrackerAndroid.loadModule ("inapp");
            return true;
        }
        else
        {
            return false;
        }
    }

    /// <summary>
    /// Same check-then-show pattern as the "inapp" method, for the "video" placement cached in
    /// Awake.
    /// </summary>
    public bool showLeadboltApptrackerVideoAds()
    {
        if (AppTrackerAndroid.isAdReady ("video"))
        {
            AppTrackerAndroid.loadModule ("video");
            return true;
        }
        else
        {
            return false;
        }
    }

    //Admob
    private void RegisterAdMobEvents ()
    {  
        // The handlers are static members of AdMobEventHandler, so no instance is needed, and each
        // one only logs.
        interstitial.AdLoaded += AdMobEventHandler.HandleAdLoaded;  
        interstitial.AdFailedToLoad += AdMobEventHandler.HandleAdFailedToLoad;  
        interstitial.AdOpened += AdMobEventHandler.HandleAdOpened;   
        interstitial.AdClosing += AdMobEventHandler.HandleAdClosing;  
        interstitial.AdClosed += AdMobEventHandler.HandleAdClosed;  
        interstitial.AdLeftApplication += AdMobEventHandler.HandleAdLeftApplication;   
	}

    public void ShowAdMobBanner ()
    {
    }

    /// <summary>
    /// Shows the interstitial loaded in Awake only if AdMob reports it loaded and returns true;
    /// otherwise logs and returns false.
    /// </summary>
    public bool ShowAdMobInterstitial ()
    {
        if (interstitial.IsLoaded ()) 
        {
            interstitial.Show ();
            Debug.Log ("Show Interstitial");
            return true;
        } 
        else
        {
           Debug.Log ("Admob Interstitial is not loaded yet."); 
           return false;
        }
    }

    //StartApp
    public void ShowStartAppAds ()
    {
        // StartApp is shown without a readiness check, then loadAd requests the next ad for a
        // later call.
        StartAppWrapper.showAd ();
        StartAppWrapper.loadAd ();
    }

    //Supersonic
    public void ShowSuperSonicAds (){
         
    }

    //Leadbolt Ad
    private void onModuleLoaded(string placement)
    {
        print("Ad successfully loaded");
    }

    private void onModuleClosed(string placement)
    {
        print("Ad closed by user");
    }

    /// <summary>
    /// cached tells whether the failure happened while caching ahead of time or during a direct
    /// load; it only picks which message is printed.
    /// </summary>
    private void onModuleFailed(string placement, string error, bool cached)
    {
        if(cached)
        {
            print("Ad failed to cache");
        }
        else
        {
            print("Ad failed to load");
        }
    }

    private void onModuleCached(string placement)
    {
        print("Ad successfully cached");
    }

    private void onMediaFinished(bool viewCompleted){
        if(viewCompleted){
        }
    }

    

    //Ad Showing
     public void ShowAds ()
    {
        // currentGameAdsCounter counts static turns since the last video turn, and videoAdCounter
        // is how many static turns come before a video. Example: with videoAdCounter 2, calls see
        // counters 0, 1 and 2 and take the static branch; the fourth call sees 3 > 2, takes the
        // video branch and resets the counter to 0, so every fourth call is a video turn.
        int previousCurrentGameAdsCount = PlayerPrefs.GetInt (SharedPreferences.currentGameAdsCounter, 0);
        // With both keys unset the defaults give 0 > 0, so the first call is static, and turns
        // then alternate static, video, static.
        int videoAdCounter = PlayerPrefs.GetInt (SharedPreferences.videoAdCounter, 0);
        if (previousCurrentGameAdsCount > videoAdCounter)  //if  sdk should be video type
        {
            // UVEnabled and LBVEnabled choose the video network, and a missing key reads as 0.
            // When exactly one flag is above 0, that network is tried alone, with no fallback in
            // this branch.
            if (PlayerPrefs.GetInt (SharedPreferences.UVEnabled) > 0 && PlayerPrefs.GetInt (SharedPreferences.LBVEnabled) == 0)
            {
                showUnityAds ();
            }
            else if (PlayerPrefs.GetInt (SharedPreferences.LBVEnabled) > 0 && PlayerPrefs.GetInt (SharedPreferences.UVEnabled) == 0)
            {
                showLeadboltApptrackerVideoAds ();
            }
            else if (PlayerPrefs.GetInt (SharedPreferences.LBVEnabled) > 0 && PlayerPrefs.GetInt (SharedPreferences.UVEnabled) > 0)
            {
                // With both video networks on, adFourID names the one tried first and the other is
                // the fallback. Any other value, including the empty default, only logs and shows
                // nothing.
                string adID = PlayerPrefs.GetString (SharedPreferences.adFourID, string.Empty);
                if (adID == "UV")
                {
                    if (showUnityAds ())
                    {
                    }
                    else
                    {
                        showLeadboltApptrackerVideoAds ();
                    }
                }
                else if (adID == "LBV")
                {
                    if (showLeadboltApptrackerVideoAds ())
                    {
                    }
                    else
                    {
                        showUnityAds ();
                    }
                }
                else
                {
                    Debug.Log ("incorrect video ad sdk");
                }
            }
            else
            {
                Debug.Log ("video ads disabled from plist file");
            }

            // The counter resets whether or not a video was actually shown, so a video turn with
            // nothing ready still starts a new run of static turns.
            previousCurrentGameAdsCount = 0;
            PlayerPrefs.SetInt (SharedPreferences.currentGameAdsCounter, previousCurrentGameAdsCount); //reset

        }
        else //if  sdk should be static type
        {
            int randNum = -1;

            // Static turn: CBEnabled, ALEnabled and LBEnabled select among Chartboost, AppLovin
            // and LeadBolt. With one flag on, that network is tried first; if it has nothing
            // ready, one fixed second network is tried, and only that network's readiness decides,
            // without reading its flag.
            if (PlayerPrefs.GetInt (SharedPreferences.CBEnabled) > 0 && PlayerPrefs.GetInt (SharedPreferences.ALEnabled) == 0 && PlayerPrefs.GetInt (SharedPreferences.LBEnabled) == 0)
            {
                if (showChartboostAds ())
                {
                }
                else
                {
                    showApplovinAds ();
                }
            }
            else if (PlayerPrefs.GetInt (SharedPreferences.ALEnabled) > 0 && PlayerPrefs.GetInt (SharedPreferences.CBEnabled) == 0 && PlayerPrefs.GetInt (SharedPreferences.LBEnabled) == 0)
            {
                if (showApplovinAds ())
                {
                }
                else
                {
                    showLeadboltApptrackerInterstitialAds ();
                }
            }
            else if (PlayerPrefs.GetInt (SharedPreferences.LBEnabled) > 0 && PlayerPrefs.GetInt (SharedPreferences.CBEnabled) == 0 && PlayerPrefs.GetInt (SharedPreferences.ALEnabled) == 0)
            {
                if (showLeadboltApptrackerInterstitialAds ())
                {
                }
                else
                {
                    showChartboostAds ();
                }
            }
            else if (PlayerPrefs.GetInt (SharedPreferences.CBEnabled) > 0 && PlayerPrefs.GetInt (SharedPreferences.ALEnabled) > 0 && PlayerPrefs.GetInt (SharedPreferences.LBEnabled) == 0)
            {
                // With two flags on, a coin flip picks which network is tried first, and the other
                // is the fallback, so each leads about half the time.
                randNum = UnityEngine.Random.Range (0, 2); //returns 0 and 1
                if (randNum == 0)
                {
                    if (showChartboostAds ())
                    {
                    }
                    else
                    {
                        showApplovinAds ();
                    }
                }
                else if (randNum == 1)
                {
                    if (showApplovinAds ())
                    {
                    }
                    else
                    {
                        showChartboostAds ();
                    }
                }
            }
            else if (PlayerPrefs.GetInt (SharedPreferences.CBEnabled) > 0 && PlayerPrefs.GetInt (SharedPreferences.LBEnabled) > 0 && PlayerPrefs.GetInt (SharedPreferences.ALEnabled) == 0)
            {
                // Chartboost and LeadBolt on: the same coin flip, with each network falling back
                // to the other.
                randNum = UnityEngine.Random.Range (0, 2); //returns 0 and 1
                if (randNum == 0)
                {
                    if (showChartboostAds ())
                    {
                    }
                    else
                    {
                        showLeadboltApptrackerInterstitialAds ();
                    }
                }
                else if (randNum == 1)
                {
                    if (showLeadboltApptrackerInterstitialAds ())
                    {
                    }
                    else
                    {
                        showChartboostAds ();
                    }
                }
            }
            else if (PlayerPrefs.GetInt (SharedPreferences.ALEnabled) > 0 && PlayerPrefs.GetInt (SharedPreferences.CBEnabled) > 0 && PlayerPrefs.GetInt (SharedPreferences.LBEnabled) == 0)
            {
                randNum = UnityEngine.Random.Range (0, 2); //returns 0 and 1
                if (randNum == 0)
                {
                    if (showApplovinAds ())
                    {
                    }
                    else
                    {
                        showChartboostAds ();
                    }
                }
                else if (randNum == 1)
                {
                    if (showChartboostAds ())
                    {
                    }
                    else
                    {
                        showApplovinAds ();
                    }
                }
            }
            else if (PlayerPrefs.GetInt (SharedPreferences.ALEnabled) > 0 && PlayerPrefs.GetInt (SharedPreferences.LBEnabled) > 0 && PlayerPrefs.GetInt (SharedPreferences.CBEnabled) == 0)
            {
                // AppLovin and LeadBolt on: the coin flip picks the lead, and each falls back to
                // the other.
                randNum = UnityEngine.Random.Range (0, 2); //returns 0 and 1
                if (randNum == 0)
                {
                    if (showApplovinAds ())
                    {
                    }
                    else
                    {
                        showLeadboltApptrackerInterstitialAds ();
                    }
                }
                else if (randNum == 1)
                {
                    if (showLeadboltApptrackerInterstitialAds ())
                    {
                    }
                    else
                    {
                        showApplovinAds ();
                    }
                }
            }
            else if (PlayerPrefs.GetInt (SharedPreferences.LBEnabled) > 0 && PlayerPrefs.GetInt (SharedPreferences.CBEnabled) > 0 && PlayerPrefs.GetInt (SharedPreferences.ALEnabled) == 0)
            {
                randNum = UnityEngine.Random.Range (0, 2); //returns 0 and 1
                if (randNum == 0)
                {
                    if (showLeadboltApptrackerInterstitialAds ())
                    {
                    }
                    else
                    {
                        showChartboostAds ();
                    }
                }
                else if (randNum == 1)
                {
                    if (showChartboostAds ())
                    {
                    }
                    else
                    {
                        showLeadboltApptrackerInterstitialAds ();
                    }
                }
            }
            else if (PlayerPrefs.GetInt (SharedPreferences.LBEnabled) > 0 && PlayerPrefs.GetInt (SharedPreferences.ALEnabled) > 0 && PlayerPrefs.GetInt (SharedPreferences.CBEnabled) == 0)
            {
                randNum = UnityEngine.Random.Range (0, 2); //returns 0 and 1
                if (randNum == 0)
                {
                    if (showLeadboltApptrackerInterstitialAds ())
                    {
                    }
                    else
                    {
                        showApplovinAds ();
                    }
                }
                else if (randNum == 1)
                {
                    if (showApplovinAds ())
                    {
                    }
                    else
                    {
                        showLeadboltApptrackerInterstitialAds ();
                    }
                }
            }
            else if (PlayerPrefs.GetInt (SharedPreferences.CBEnabled) > 0 && PlayerPrefs.GetInt (SharedPreferences.ALEnabled) > 0 && PlayerPrefs.GetInt (SharedPreferences.LBEnabled) > 0)
            {
                // With all three on, showThreeAds picks the mode. Any value containing "YES", in
                // any letter case, chooses uniformly among three first choices; the default "NO"
                // falls through to adThreeID.
                string isRandom = PlayerPrefs.GetString (SharedPreferences.showThreeAds, "NO");
                bool isEnabled = isRandom.IndexOf ("YES", StringComparison.OrdinalIgnoreCase) >= 0;
                if (isEnabled)
                {
                    // Each first choice falls back to the next network in the cycle Chartboost,
                    // AppLovin, LeadBolt, Chartboost. For example, randNum 2 tries LeadBolt, then
                    // Chartboost.
                    randNum = UnityEngine.Random.Range (0, 3); //returns 0 and 1 and 2
                    if (randNum == 0)
                    {
                        if (showChartboostAds ())
                        {
                        }
                        else
                        {
                            showApplovinAds ();
                        }
                    }
                    else if (randNum == 1)
                    {
                        if (showApplovinAds ())
                        {
                        }
                        else
                        {
                            showLeadboltApptrackerInterstitialAds ();
                            
                        }
                    }
                    else if (randNum == 2)
                    {
                        if (showLeadboltApptrackerInterstitialAds ())
                        {
                        }
                        else
                        {
                            showChartboostAds ();
                        }
                    }
                }
                else
                {
                    // adThreeID names the network left out of this turn, and a coin flip chooses
                    // between the other two, each falling back to the other. For example, "CB"
                    // leaves AppLovin and LeadBolt. An unmatched value, including the empty
                    // default, logs and shows nothing.
                    string adID = PlayerPrefs.GetString (SharedPreferences.adThreeID, string.Empty);
                    if (adID == "CB")
                    {
                        randNum = UnityEngine.Random.Range (0, 2); //returns 0 and 1
                        if (randNum == 0)
                        {
                            if (showApplovinAds ())
                            {
                            }
                            else
                            {
                                showLeadboltApptrackerInterstitialAds ();
                            }
                        }
                        else if (randNum == 1)
                        {
                            if (showLeadboltApptrackerInterstitialAds ())
                            {
                            }
                            else
                            {
                                showApplovinAds ();
                            }
                        }
                    }
                    else if (adID == "AL")
                    {
                        randNum = UnityEngine.Random.Range (0, 2); //returns 0 and 1
                        if (randNum == 0)
                        {
                            if (showChartboostAds ())
                            {
                            }
                            else
                            {
                                showLeadboltApptrackerInterstitialAds ();
                            }
                        }
                        else if (randNum == 1)
                        {
                            if (showLeadboltApptrackerInterstitialAds ())
                            {
                            }
                            else
                            {
                                showChartboostAds ();
                            }
                        }
                    }
                    else if (adID == "LB")
                    {
                        randNum = UnityEngine.Random.Range (0, 2); //returns 0 and 1
                        if (randNum == 0)
                        {
                            if (showChartboostAds ())
                            {
                            }
                            else
                            {
                                showApplovinAds ();
                            }
                        }
                        else if (randNum == 1)
                        {
                            if (showApplovinAds ())
                            {
                            }
                            else
                            {
                                showChartboostAds ();
                            }
                        }
                    }
                    else
                    {
                        Debug.Log ("incorrect static ad sdk");
                    }
                }
            }
            else
            {
                Debug.Log ("static ads disabled from plist file");
            }

            // The counter grows on every static turn, even when no network was enabled or ready,
            // so video turns keep their schedule regardless of what was shown.
            previousCurrentGameAdsCount++;
            PlayerPrefs.SetInt (SharedPreferences.currentGameAdsCounter, previousCurrentGameAdsCount);
        }
    }
}


/// <summary>
/// Log-only static handlers attached to AdManager's AdMob interstitial; because they are static,
/// they need no instance of this class.
/// </summary>
public class AdMobEventHandler
{
    public static void HandleAdLoaded (object sender, EventArgs args)
	{
        Debug.Log ("HandleAdLoaded event received.");
	}

	public static void HandleAdFailedToLoad (object sender, EventArgs args)
	{
        Debug.Log ("Interstitial Failed to load");
	}

	public static void HandleAdOpened (object sender, EventArgs args)
	{
        Debug.Log ("Interstitial Ad Opened");
	}

	public static void HandleAdClosing (object sender, EventArgs args)
	{
        Debug.Log ("Interstitial Ad Closing");
	}

	public static void HandleAdClosed (object sender, EventArgs args)
	{
        Debug.Log ("Interstitial Ad Closed");
	}

	public static void HandleAdLeftApplication (object sender, EventArgs args)
	{
        Debug.Log ("Interstitial Ad Left Application");
	}
}
