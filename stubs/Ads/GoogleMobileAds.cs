// Stand-in for the Google Mobile Ads SDK (GoogleMobileAds.Api) but AdFailedToLoadEventArgs, which
// is the project's own: no network; loading makes an ad ready and raises AdLoaded on the next
// frame, as a network answer would; showing prints, opens and closes the interstitial and uses it
// up; a banner shows at its position until hidden.
using System;
using UnityEngine;

namespace GoogleMobileAds.Api
{
    public enum AdPosition { Top, Bottom, TopLeft, TopRight, BottomLeft, BottomRight }

    public sealed class AdSize
    {
        public static readonly AdSize Banner = new AdSize();
    }

    public sealed class AdRequest
    {
        public sealed class Builder
        {
            public AdRequest Build() { return new AdRequest(); }
        }
    }

    public abstract class Ad
    {
        protected bool loaded;
        public event EventHandler<EventArgs> AdLoaded, AdOpened, AdClosing, AdClosed, AdLeftApplication;
        public event EventHandler<AdFailedToLoadEventArgs> AdFailedToLoad;

        public void LoadAd(AdRequest request)
        {
            loaded = true;
            Host.Later(() => Raise(AdLoaded));
        }

        protected void Raise(EventHandler<EventArgs> handler)
        {
            if (handler != null) handler(this, EventArgs.Empty);
        }

        protected void Opened() { Raise(AdOpened); }
        protected void Closed() { Raise(AdClosing); Raise(AdClosed); }
    }

    public sealed class InterstitialAd : Ad
    {
        public InterstitialAd(string adUnitId) { }
        public bool IsLoaded() { return loaded; }
        public void Show()
        {
            if (!loaded) return;
            loaded = false;
            Console.WriteLine("AdMob showed an interstitial");
            Opened();
            Closed();
        }
    }

    public sealed class BannerView : Ad
    {
        readonly AdPosition position;
        public BannerView(string adUnitId, AdSize size, AdPosition position) { this.position = position; }
        public void Show() { if (loaded) Console.WriteLine("AdMob banner shown at " + position); }
        public void Hide() { Console.WriteLine("AdMob banner hidden"); }
        public void Destroy() { loaded = false; }
    }
}
