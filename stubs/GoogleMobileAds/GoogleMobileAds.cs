// Stand-in for the Google Mobile Ads plugin: no ad server is reached. The interstitial client
// counts an ad as loaded once LoadAd was called, and showing it writes one line to standard
// output in place of the full-screen ad.
using System;
using GoogleMobileAds.Common;

namespace GoogleMobileAds.Api
{
    public class AdSize
    {
    }

    public class AdRequest
    {
    }

    public class InterstitialAd
    {
        IGoogleMobileAdsInterstitialClient client = new InterstitialClient();

        public InterstitialAd(string adUnitId)
        {
            client.CreateInterstitialAd(adUnitId);
        }

        public void LoadAd(AdRequest request) { client.LoadAd(request); }

        public bool IsLoaded() { return client.IsLoaded(); }

        public void Show() { client.ShowInterstitial(); }
    }
}

namespace GoogleMobileAds.Common
{
    internal class InterstitialClient : IGoogleMobileAdsInterstitialClient
    {
        string adUnitId;
        bool loaded;

        public void CreateInterstitialAd(string adUnitId) { this.adUnitId = adUnitId; }

        public void LoadAd(GoogleMobileAds.Api.AdRequest request)
        {
            Console.Error.WriteLine("Ads: request for " + adUnitId);
            loaded = true;
        }

        public bool IsLoaded() { return loaded; }

        public void ShowInterstitial()
        {
            if (!loaded) return;
            loaded = false;
            Console.WriteLine("Full-screen ad (" + adUnitId + ")");
        }

        public void DestroyInterstitial() { loaded = false; }
    }
}
