/*
 * Wraps one interstitial ad. Start creates the ad for AdUnitId and asks it to load, and ShowAd
 * plays it only if it has finished loading.
 */
using UnityEngine;
using GoogleMobileAds.Api;

public class AdmobI : MonoBehaviour {
    // 廣告單元 ID
    public string AdUnitId = "ca-app-pub-YOUR_AD_UNIT_ID";
    public InterstitialAd MyAd;

    // 遊戲開始時先載入一則廣告
    void Start() {
        MyAd = new InterstitialAd(AdUnitId);
        LoadAd();
    }

    public void LoadAd() {
        MyAd?.LoadAd(new AdRequest.Builder().Build());
    }

    public void ShowAd() {
        if (MyAd.IsLoaded())
            MyAd.Show();
    }
}
