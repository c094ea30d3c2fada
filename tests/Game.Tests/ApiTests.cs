/*
 * Tests for the ad, store, leaderboard and GUI-scaling code. Each builds its objects in a fresh
 * engine through Host.Build and drives it frame by frame with Host.Step. Most checks read what the
 * stubs print, as captured by Output, or the balances and PlayerPrefs left behind. The ad tests
 * rest on ShowAds and Shown. ShowAds writes the saved ad settings, spends the chosen networks'
 * cached ads, then captures a single ShowAds call. Shown counts how many of five network markers
 * that output holds.
 */
using System.Linq;
using ChartboostSDK;
using GoogleMobileAds.Api;
using Soomla.Store;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ApiTests : HostTest
{
    /// <summary>
    /// These are the opening words of the lines the ad stubs print when a network shows an ad.
    /// Contains finds them inside longer lines such as "Chartboost showed an interstitial".
    /// </summary>
    const string CB = "Chartboost showed", AL = "AppLovin showed", LB = "LeadBolt showed inapp", UV = "Unity Ads showed", LBV = "LeadBolt showed video";

    [Theory]
    [InlineData(true)]
    [InlineData(false)]
    public void GameDataSetsKeysAndIdsAndHandsChartboostItsId(bool pro)
    {
        GameData data = null;
        // The pro flag varies and the inspector id is set, yet every id checked below is the same
        // fixed string. Chartboost gets its placeholder id and signature, not "inspector".
        Host.Build(() => data = Add<GameData>(Make("GameData"), g => { g.isProVersion = pro; g.chartboostAppId = "inspector"; }));
        Assert.Same(data, GameData.Instance);
        Assert.Equal("YOUR_UNITY_ADS_GAME_ID", data.unityAdID);
        Assert.Equal(new[] { "1000_coinspack", "bat_id", "ball_id", "stadium_id" }, new[] { data.virtualCurrencyPack1, data.inAppId1, data.inAppId2, data.inAppId3 });
        Assert.Equal("YOUR_CHARTBOOST_APP_ID", CBSettings.Instance.androidAppId);
        Assert.Equal("YOUR_CHARTBOOST_APP_SIGNATURE", CBSettings.Instance.androidAppSignature);
    }

    [Fact]
    public void AdManagerStartsEveryNetworkAndShowsEachReadyAdOnce()
    {
        AdManager ads = null;
        // One frame lets each network cache its first ad, which the cached and loaded lines
        // confirm.
        string output = Output(() => { ads = AdManagerObject().GetComponent<AdManager>(); Host.Step(); });
        Assert.Contains("Ad successfully cached", output);
        Assert.Contains("HandleAdLoaded event received.", output);
        output = Output(() =>
        {
            // No Host.Step runs between the two rounds. Each show method returns true once while
            // its ad is cached, then false on the second call.
            Assert.True(ads.showUnityAds() && ads.showChartboostAds() && ads.showApplovinAds() && ads.ShowAdMobInterstitial()
                && ads.showLeadboltApptrackerInterstitialAds() && ads.showLeadboltApptrackerVideoAds());
            Assert.False(ads.showUnityAds() || ads.showChartboostAds() || ads.showApplovinAds() || ads.ShowAdMobInterstitial()
                || ads.showLeadboltApptrackerInterstitialAds() || ads.showLeadboltApptrackerVideoAds());
            // StartApp shows on both calls, as the count of two below checks, so it is not spent
            // like the others.
            ads.ShowStartAppAds();
            ads.ShowStartAppAds();
        });
        foreach (string shown in new[] { UV, CB, AL, "AdMob showed", LB, LBV, "Interstitial Ad Closed", "Ad successfully loaded", "Ad closed by user" })
            Assert.Contains(shown, output);
        // Split gives one more piece than there are matches: two StartApp lines cut the text into
        // three pieces.
        Assert.Equal(2, output.Split("StartApp showed").Length - 1);
    }

    /// <summary>Sets the saved ad settings, uses up the named networks' ads, runs ShowAds; returns what it printed.</summary>
    static string ShowAds(string enabled, string used = "", int counter = 0, int videoCounter = 0, string three = "NO")
    {
        AdManager ads = AdManagerObject().GetComponent<AdManager>();
        // Enabled names are matched whole after splitting on commas, so "LBV" enables only the
        // video network and not LB. For "CB,AL", only CBEnabled and ALEnabled become 1.
        foreach (string key in new[] { "CB", "AL", "LB", "UA", "LBV" })
            PlayerPrefs.SetInt(key + "Enabled", enabled.Split(',').Contains(key) ? 1 : 0);
        PlayerPrefs.SetInt(SharedPreferences.currentGameAdsCounter, counter);
        PlayerPrefs.SetInt(SharedPreferences.videoAdCounter, videoCounter);
        PlayerPrefs.SetString(SharedPreferences.showThreeAds, three);
        PlayerPrefs.SetString(SharedPreferences.adFourID, "UV");
        // Showing an ad here, before Output starts, spends that network's cached ad, so ShowAds
        // has to pass over it. The used names are matched as substrings.
        if (used.Contains("CB")) ads.showChartboostAds();
        if (used.Contains("AL")) ads.showApplovinAds();
        if (used.Contains("LB")) ads.showLeadboltApptrackerInterstitialAds();
        if (used.Contains("UA")) ads.showUnityAds();
        // Only the ShowAds call is captured, so the spending shows above never reach Shown.
        return Output(ads.ShowAds);
    }

    static int Shown(string output) { return new[] { CB, AL, LB, UV, LBV }.Count(output.Contains); }

    /// <summary>
    /// Each row enables one network. When that network's ad was already spent, the next network in
    /// the cycle CB, AL, LB, CB shows instead. Either way exactly one ad appears and the game ad
    /// counter goes from 0 to 1.
    /// </summary>
    [Theory]
    [InlineData("CB", "", CB)]
    [InlineData("CB", "CB", AL)]
    [InlineData("AL", "", AL)]
    [InlineData("AL", "AL", LB)]
    [InlineData("LB", "", LB)]
    [InlineData("LB", "LB", CB)]
    public void ShowAdsUsesTheOneEnabledNetworkOrFallsBack(string enabled, string used, string shown)
    {
        string output = ShowAds(enabled, used);
        Assert.Contains(shown, output);
        Assert.Equal(1, Shown(output));
        Assert.Equal(1, PlayerPrefs.GetInt(SharedPreferences.currentGameAdsCounter));
    }

    [Fact]
    public void ShowAdsPicksOneOfTwoOrThreeNetworksAndFallsBackWhenItHasNone()
    {
        // Each seed gets a fresh engine and the same Random.seed before every ShowAds, so every
        // run repeats exactly. Six seeds sample the random pick without fixing which network wins.
        foreach (int seed in Enumerable.Range(0, 6))
        {
            Host.Reset();
            Random.seed = seed;
            string two = ShowAds("CB,AL");
            // Exclusive or: exactly one of the two enabled networks shows.
            Assert.True(two.Contains(CB) ^ two.Contains(AL));
            Host.Reset();
            Random.seed = seed;
            // With AL spent, LB, the other enabled network, shows for every seed.
            Assert.Contains(LB, ShowAds("AL,LB", "AL"));
            Host.Reset();
            Random.seed = seed;
            string three = ShowAds("CB,AL,LB", "", 0, 0, "YES");
            Assert.Equal(1, Shown(three));
        }
        // With no network enabled, nothing is shown.
        Assert.Equal(0, Shown(ShowAds("")));
    }

    [Theory]
    [InlineData("UA", "", UV)]
    [InlineData("LBV", "", LBV)]
    [InlineData("UA,LBV", "", UV)]
    [InlineData("UA,LBV", "UA", LBV)]
    public void AfterVideoCounterStaticAdsAVideoIsShownAndTheCountRestarts(string enabled, string used, string shown)
    {
        // Game counter 2 with video counter 2 brings no Unity video. The next call uses counter 3,
        // which brings the video and resets the game counter to 0.
        Assert.DoesNotContain(UV, ShowAds(enabled, "", 2, 2));
        Host.Reset();
        // With both video networks enabled, Unity Ads goes first. LBV shows only when Unity's ad
        // was spent beforehand.
        string output = ShowAds(enabled, used, 3, 2);
        Assert.Contains(shown, output);
        Assert.Equal(1, Shown(output));
        Assert.Equal(0, PlayerPrefs.GetInt(SharedPreferences.currentGameAdsCounter));
    }

    static AdMobManager AdMob()
    {
        AdMobManager admob = null;
        Host.Build(() => admob = Add<AdMobManager>(Make("AdMob")));
        Host.Step();
        return admob;
    }

    [Fact]
    public void AdMobManagerLoadsABottomBannerAndAnInterstitialWithHandlers()
    {
        AdMobManager admob = null;
        string output = Output(() => { admob = AdMob(); Host.Step(); admob.ShowBanner(); admob.ShowInterstitial(); Host.Step(); admob.ShowInterstitial(); admob.StopBannerAds(); });
        foreach (string line in new[] { "HandleAdLoaded event received.", "HandleInterstitialLoaded event received.", "AdMob banner shown at Bottom",
            "HandleInterstitialOpened event received", "HandleInterstitialClosed event received", "AdMob banner hidden" })
            Assert.Contains(line, output);
        // A closed interstitial is followed by the next one.
        Assert.Equal(2, output.Split("AdMob showed an interstitial").Length - 1);
    }

    /// <summary>
    /// Indices 0 to 5 follow AdPosition from Bottom to TopRight. Index 9 is out of range: it prints
    /// the default message and leaves the banner where pos put it, so 3 keeps it at Top.
    /// </summary>
    [Theory]
    [InlineData(0, AdPosition.Bottom)]
    [InlineData(1, AdPosition.BottomLeft)]
    [InlineData(2, AdPosition.BottomRight)]
    [InlineData(3, AdPosition.Top)]
    [InlineData(4, AdPosition.TopLeft)]
    [InlineData(5, AdPosition.TopRight)]
    public void BannerMovesToTheChosenPositionAndKeepsItForOthers(int pos, AdPosition position)
    {
        AdMobManager admob = AdMob();
        Assert.Contains("AdMob banner shown at " + position, Output(() => admob.SetBannerPosition(pos)));
        string output = Output(() => admob.SetBannerPosition(9));
        Assert.Contains("Default position is set.", output);
        Assert.Contains("AdMob banner shown at " + position, output);
    }

    /// <summary>
    /// Builds the store scene: GameData with a no-ads id, four balance texts tagged
    /// GoodsBalanceText and named 1Bat to 4Stadium, and the handler with its coin and banana texts.
    /// One Step then runs its first frame.
    /// </summary>
    static StoreHandler Store()
    {
        StoreHandler store = null;
        Host.Build(() =>
        {
            Add<GameData>(Make("GameData"), g => g.NOADS_ID = "no_ads");
            foreach (string good in new[] { "1Bat", "2Ball", "3NoAds", "4Stadium" }) Add<Text>(Make(good, null, "GoodsBalanceText"));
            store = Add<StoreHandler>(Make("Store"), s => { s.coinsText = Add<Text>(Make("Coins")); s.bananaText = Add<Text>(Make("Bananas")); });
        });
        Host.Step();
        return store;
    }

    [Fact]
    public void BuyingABatWithCoinsTakes250AndCountsItInPrefs()
    {
        StoreHandler store = Store();
        Assert.Equal("Bananas: 50", store.bananaText.text);
        Assert.Equal(100, StoreInventory.GetItemBalance(MyAssets.COINS_CURRENCY_ID));
        // The store starts at 100 coins, 200 more makes 300, and the bat's 250 leaves 50. The Step
        // below lets the texts catch up.
        StoreInventory.GiveItem(MyAssets.COINS_CURRENCY_ID, 200);
        store.BuyItem(1);
        Host.Step();
        Assert.Equal(50, StoreInventory.GetItemBalance(MyAssets.COINS_CURRENCY_ID));
        Assert.Equal(1, StoreInventory.GetItemBalance(GameData.Instance.inAppId1));
        Assert.Equal(1, PlayerPrefs.GetInt("bat"));
        Assert.Equal("Coins: 50", store.coinsText.text);
        Assert.Equal("You Have: 1", GameObject.Find("1Bat").GetComponent<Text>().text);
    }

    [Fact]
    public void UnaffordableAndMarketGoodsGiveNothingAndTheAwardComesOnce()
    {
        StoreHandler store = Store();
        // With 100 coins, item 4 is refused as unaffordable. Items 3 and 5 each end in a cancelled
        // market purchase, and the restore grants nothing.
        string output = Output(() => { store.BuyItem(4); store.BuyItem(3); store.BuyItem(5); store.RestoreTransaction(); Host.Step(); });
        Assert.Contains("Can not afford.", output);
        Assert.Equal(2, output.Split("Market purchased cancelled.").Length - 1);
        Assert.Contains("Restore Ended.", output);
        Assert.Equal(100, StoreInventory.GetItemBalance(MyAssets.COINS_CURRENCY_ID));
        Assert.Equal(0, StoreInventory.GetItemBalance("no_ads") + PlayerPrefs.GetInt("noAds") + PlayerPrefs.GetInt("stadium"));
        // 3000 coins make item 4 affordable, yet two purchases still leave one stadium and a prefs
        // value of 1.
        StoreInventory.GiveItem(MyAssets.COINS_CURRENCY_ID, 2900);
        store.BuyItem(4);
        store.BuyItem(4);
        Host.Step();
        Assert.Equal(1, PlayerPrefs.GetInt("stadium"));
        Assert.Equal(1, StoreInventory.GetItemBalance(GameData.Instance.inAppId3));
        // Rebuilding the store after a level load leaves bananas at 50, so the starting 50 bananas
        // are not granted twice.
        Host.Load("menu");
        Store();
        Assert.Equal(50, StoreInventory.GetItemBalance(MyAssets.BANANA_CURRENCY_ID));
    }

    [Fact]
    public void LeaderboardAuthenticatesReportsAndShowsScores()
    {
        Leaderboard board = null;
        string output = Output(() =>
        {
            Host.Build(() => board = Add<Leaderboard>(Make("Leaderboard")));
            // Before Start authenticates there is no board yet: the score is not reported.
            board.PostScore(7);
            board.ShowUI();
            Host.Step();
            board.PostScore(42);
            board.ShowUI();
        });
        // "Failed to report score" comes from the early PostScore. After 42 is reported the board
        // holds one score, and "score 42" is the stub Score's ToString.
        foreach (string line in new[] { "Authenticated, checking scores...", "Received 0 scores", "Reporting score 42 on leaderboard Leaderboard01",
            "Reported score successfully", "Failed to report score", "Leaderboard UI shown", "Received 1 scores", "score 42" })
            Assert.Contains(line, output);
    }

    /// <summary>
    /// At 800 by 800 the scale is 800/1024 = 0.78125, so the 768-high layout becomes 600 high and
    /// is centred at y = (800 - 600) / 2 = 100. At 1280 by 800 the scale is 800/768, so 1024 wide
    /// becomes about 1066.7, centred at x = 640 - 533.3 = 106.7.
    /// </summary>
    [Theory]
    [InlineData(800, 800, 0.78125f, 0, 100)]
    [InlineData(1280, 800, 800 / 768f, 1280 / 2f - 512 * 800 / 768f, 0)]
    public void GuiSizerFitsTheLayoutCentredAndRestores(int width, int height, float size, float x, float y)
    {
        Screen.width = width; Screen.height = height;
        Matrix4x4 before = GUI.matrix;
        GUISizer.BeginGUI();
        Vector3 corner = GUI.matrix.MultiplyPoint3x4(Vector3.zero), far = GUI.matrix.MultiplyPoint3x4(new Vector3(1024, 768, 0));
        Assert.Equal(new Vector3(x, y, 0), corner);
        Assert.Equal(new Vector3(x + 1024 * size, y + 768 * size, 0), far);
        GUISizer.EndGUI();
        // EndGUI brings back the matrix held before BeginGUI, checked by mapping the same point
        // through both.
        Assert.Equal(before.MultiplyPoint3x4(far), GUI.matrix.MultiplyPoint3x4(far));
    }
}
