using UnityEngine;
using UnityEngine.UI;
using System;
using GoogleMobileAds.Api;

public class AdMobManager : MonoBehaviour
{

    private BannerView bannerView;
    private InterstitialAd interstitial;

    AdPosition bannerPosition;

    void Start ()
    {
        //set banner default position
        bannerPosition = AdPosition.Bottom;

        //Load admob ad
        RequestBanner ();
        RequestInterstitial ();

        //Register admob ad
        RegisterAdMobEvents ();
    }

    private void RequestBanner ()
    {
        string adUnitId = "ca-app-pub-0000000000000000/0000000000";
        // Clean up banner ad before creating a new one.
        if (bannerView != null) {
            bannerView.Destroy ();
        }

        // Create a 320x50 banner at the configured position.
        bannerView = new BannerView (adUnitId, AdSize.Banner, bannerPosition);
		Debug.Log ("Bannerview : " + bannerView);
        AdRequest request = new AdRequest.Builder ().Build ();
        bannerView.LoadAd (request);
        // Load a banner ad.
        
    }

    private void RequestInterstitial ()
    {
        string adUnitId = "ca-app-pub-0000000000000000/1111111111";
        // Initialize an InterstitialAd.
        interstitial = new InterstitialAd (adUnitId);
		Debug.Log ("Interstitial: " + interstitial);

        // Load an interstitial ad.
        AdRequest request = new AdRequest.Builder ().Build ();
        interstitial.LoadAd (request);
    }

    //admob interstitial
    public void ShowInterstitial ()
    {
        if (interstitial.IsLoaded ()) {
            interstitial.Show ();
        } else {
            Debug.Log ("Interstitial is not loaded yet.");
        }
    }

    public void ShowBanner ()
    {
        bannerView.Show ();
    }

    public void StopBannerAds(){
        bannerView.Hide();
    }

    public void SetBannerPosition (int pos)
    {
        switch (pos)
        {
        case 0:
            bannerPosition = AdPosition.Bottom;
            break;
        case 1:
            bannerPosition = AdPosition.BottomLeft;
            break;
        case 2:
            bannerPosition = AdPosition.BottomRight;
            break;
        case 3:
            bannerPosition = AdPosition.Top;
            break;
        case 4:
            bannerPosition = AdPosition.TopLeft;
            break;
        case 5:
            bannerPosition = AdPosition.TopRight;
            break;
        default:
            Debug.Log ("Default position is set.");
            break;
        }
        RequestBanner ();
        bannerView.Show ();
    }

    #region AdMob Banner Callback Handlers
    private void RegisterAdMobEvents ()
	{
		// Called when an ad request has successfully loaded.
		bannerView.AdLoaded += HandleAdLoaded;
		// Called when an ad request failed to load.
		bannerView.AdFailedToLoad += HandleAdFailedToLoad;
		// Called when an ad is clicked.
		bannerView.AdOpened += HandleAdOpened;
		// Called when the ad is about to close.
		bannerView.AdClosing += HandleAdClosing;
		// Called when the user returned from the app after an ad click.
		bannerView.AdClosed += HandleAdClosed;
		// Called when the ad click caused the user to leave the application.
		bannerView.AdLeftApplication += HandleAdLeftApplication;

		// Called when an ad request has successfully loaded.
		interstitial.AdLoaded += HandleInterstitialLoaded;
		// Called when an ad request failed to load.
		interstitial.AdFailedToLoad += HandleInterstitialFailedToLoad;
		// Called when an ad is clicked.
		interstitial.AdOpened += HandleInterstitialOpened;
		// Called when the ad is about to close.
		interstitial.AdClosing += HandleInterstitialClosing;
		// Called when the user returned from the app after an ad click.
		interstitial.AdClosed += HandleInterstitialClosed;
		// Called when the ad click caused the user to leave the application.
		interstitial.AdLeftApplication += HandleInterstitialLeftApplication;
	}

    public void HandleAdLoaded (object sender, EventArgs args)
    {
        MonoBehaviour.print ("HandleAdLoaded event received.");
    }

    public void HandleAdFailedToLoad (object sender, AdFailedToLoadEventArgs args)
    {
        MonoBehaviour.print ("HandleFailedToReceiveAd event received with message: "
                             + args.Message);
    }

    public void HandleAdOpened (object sender, EventArgs args)
    {
        MonoBehaviour.print ("HandleAdOpened event received");
    }

    void HandleAdClosing (object sender, EventArgs args)
    {
        MonoBehaviour.print ("HandleAdClosing event received");
    }

    public void HandleAdClosed (object sender, EventArgs args)
    {
        MonoBehaviour.print ("HandleAdClosed event received");
    }

    public void HandleAdLeftApplication (object sender, EventArgs args)
    {
        MonoBehaviour.print ("HandleAdLeftApplication event received");
    }

    #endregion
    #region  Interstitial callback handlers

    public void HandleInterstitialLoaded (object sender, EventArgs args)
    {
        MonoBehaviour.print ("HandleInterstitialLoaded event received.");
    }

    public void HandleInterstitialFailedToLoad (object sender, AdFailedToLoadEventArgs args)
    {
        MonoBehaviour.print (
            "HandleInterstitialFailedToLoad event received with message: " + args.Message);
    }

    public void HandleInterstitialOpened (object sender, EventArgs args)
    {
        MonoBehaviour.print ("HandleInterstitialOpened event received");
    }

    void HandleInterstitialClosing (object sender, EventArgs args)
    {
        MonoBehaviour.print ("HandleInterstitialClosing event received");
    }

    public void HandleInterstitialClosed (object sender, EventArgs args)
    {
        MonoBehaviour.print ("HandleInterstitialClosed event received");
        // A shown interstitial is used up: load the next one for the next ShowInterstitial.
        interstitial.LoadAd (new AdRequest.Builder ().Build ());
    }

    public void HandleInterstitialLeftApplication (object sender, EventArgs args)
    {
        MonoBehaviour.print ("HandleInterstitialLeftApplication event received");
    }
    #endregion
}
