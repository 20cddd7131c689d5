using UnityEngine;
using GoogleMobileAds.Api;

/// <summary>
/// Full-screen ads: one interstitial is loaded at start, and each one shown is followed by the
/// next.
/// </summary>
public class AdMob : MonoBehaviour {
    public string adUnitId = "INTERSTITIAL_AD_UNIT_ID";
    InterstitialAd interstitial;

	void Start () {
        requestInterstitial();
	}

    void requestInterstitial()
    {
        interstitial = new InterstitialAd(adUnitId);
        interstitial.LoadAd(new AdRequest());
    }

    public void showFullScreen()
    {
        if (!interstitial.IsLoaded()) return;
        interstitial.Show();
        requestInterstitial();
    }
}
