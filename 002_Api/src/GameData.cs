/*
 * Holds the game's ad-network credentials, store product IDs, leaderboard ID and rating link on
 * one scene component, reached through a lazily found static accessor. On wake it overwrites most
 * of these fields with fixed strings, passes the Chartboost ID and signature to CBSettings, then
 * fills the product and leaderboard fields. A separate static class keeps string names for ad
 * counters, ad IDs and per-network enabled flags.
 */
using System.Collections.Generic;
using UnityEngine;
using ChartboostSDK;

public class GameData : MonoBehaviour {

    public bool isProVersion;

    public string unityAdID;
    public string adMobId_Intersitial;
    public string adMobId_Banner;
    public string applovinSDKKey;
    public string leadBoltSDKKey;
    public string superSonicUserID = "YOUR_SUPERSONIC_USER_ID";
    public string superSonicAppKey;
    public string chartboostAppId;
    public string chartboostAppSignature;
    /// <summary>
    /// Seven short keys, each starting at 0; being a public field, entries can be read or changed
    /// from outside.
    /// </summary>
    public Dictionary<string, int> adsToUse = new Dictionary<string, int>{
            { "CB", 0}, { "AL", 0}, {"AM", 0}, {"SA", 0}, {"UV", 0}, {"LB", 0}, {"SS", 0}};

    public string virtualCurrencyPack1;
    public string inAppId1;
    public string inAppId2;
    public string inAppId3;
    public string NOADS_ID;

    public string leaderBoardID;

    public string RateUsLink;

    static GameData instance = null;

    /// <summary>
    /// Searches the scene only while the cached reference is null, so the first successful lookup
    /// is reused; if no GameData object exists the getter returns null and searches again on the
    /// next call.
    /// </summary>
    public static GameData Instance {
        get {
            if (instance == null) {
                instance = FindObjectOfType(typeof(GameData)) as GameData;
            }
            return instance;
        }
    }

    void Awake() {

        Debug.Log("__________GamData start");

        // These assignments replace any values set in the Inspector, so editing these fields there
        // has no effect; applovinSDKKey and superSonicUserID are not reassigned here.
        unityAdID = "YOUR_UNITY_ADS_GAME_ID";
        adMobId_Intersitial = "YOUR_ADMOB_INTERSTITIAL_UNIT_ID";
        adMobId_Banner = "YOUR_ADMOB_BANNER_UNIT_ID";
        leadBoltSDKKey = "YOUR_LEADBOLT_SDK_KEY";
        superSonicAppKey = "YOUR_SUPERSONIC_APP_KEY";
        chartboostAppId = "YOUR_CHARTBOOST_APP_ID";
        chartboostAppSignature = "YOUR_CHARTBOOST_APP_SIGNATURE";

        // Must follow the assignments above so CBSettings receives the values just set.
        CBSettings.Instance.SetAndroidAppId(chartboostAppId);
        CBSettings.Instance.SetAndroidAppSecret(chartboostAppSignature);

        if (isProVersion) {
            virtualCurrencyPack1 = "1000_coinspack";
            inAppId1 = "bat_id";
            inAppId2 = "ball_id";
            inAppId3 = "stadium_id";
            leaderBoardID = "com.Productname.GameName.LB";
            RateUsLink = "";
        }
        else {
            virtualCurrencyPack1 = "1000_coinspack";
            inAppId1 = "bat_id";
            inAppId2 = "ball_id";
            inAppId3 = "stadium_id";
            leaderBoardID = "com.Productname.GameName.LB";
            RateUsLink = "";
        }

        Debug.Log("__________GamData end"); 

    }

    void SelectAdsFromCombo() {

    }
}


public class SharedPreferences {
               
           public static string currentGameAdsCounter = "currentGameAdsCounter";
           public static string adOneID = "adOneID";
           public static string adTwoID = "adTwoID";
           public static string adThreeID = "adThreeID";
           public static string adFourID = "adFourID";
           public static string adFiveID = "adFiveID";
           public static string showThreeAds = "showThreeAds";
           public static string videoAdCounter = "videoAdCounter";


           public static string CBEnabled = "CBEnabled";
           public static string ALEnabled = "ALEnabled";
           public static string UVEnabled = "UAEnabled";
           public static string LBEnabled = "LBEnabled";
           public static string LBVEnabled = "LBVEnabled";

           
}
