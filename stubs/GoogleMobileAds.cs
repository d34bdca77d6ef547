// Stand-in for Google Mobile Ads (GoogleMobileAds.Api, AdMob): no ad network here. An interstitial is loaded
// once LoadAd is called and serves one showing; showing an ad prints a line.
using System;

namespace GoogleMobileAds.Api
{
    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build()
            {
                return new AdRequest();
            }
        }
    }

    public class AdSize
    {
        public static readonly AdSize Banner = new AdSize();
    }

    public enum AdPosition { Top }

    public class InterstitialAd
    {
        bool loaded;
        public event EventHandler<EventArgs> OnAdClosed;

        public InterstitialAd(string adUnitId)
        {
        }

        public void LoadAd(AdRequest request)
        {
            loaded = true;
        }

        public bool IsLoaded()
        {
            return loaded;
        }

        public void Show()
        {
            loaded = false;
            Console.WriteLine("AdMob: interstitial shown");
            OnAdClosed?.Invoke(this, EventArgs.Empty);
        }
    }

    public class BannerView
    {
        AdPosition position;

        public BannerView(string adUnitId, AdSize size, AdPosition position)
        {
            this.position = position;
        }

        public void LoadAd(AdRequest request)
        {
        }

        public void Show()
        {
            Console.WriteLine("AdMob: banner shown at " + position);
        }
    }
}
