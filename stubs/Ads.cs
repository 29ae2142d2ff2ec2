// Stand-ins of the ad SDKs (Unity Ads, Easy Mobile, StartApp, Google Mobile Ads), not their code:
// no network; they print what they would show. Ad removal is a purchase and answers unpaid.
using System;

namespace UnityEngine.Advertisements
{
    public enum ShowResult { Failed, Skipped, Finished }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback;
    }

    public static class Advertisement
    {
        /// <summary>What a played video reports; a test may set another result.</summary>
        public static ShowResult result = ShowResult.Finished;
        public static bool isSupported { get { return true; } }
        public static void Initialize(string gameId) { Debug.Log("Unity Ads initialized"); }
        public static bool IsReady(string zoneId) { return true; }
        public static void Show() { Debug.Log("Unity Ads: interstitial shown"); }
        public static void Show(string zoneId, ShowOptions options)
        {
            Debug.Log("Unity Ads: video played, " + result);
            options?.resultCallback?.Invoke(result);
        }
    }
}

namespace EasyMobile
{
    public enum BannerAdPosition { Top, Bottom }

    public static class AdManager
    {
        public static bool IsAdRemoved() { return false; }
        public static bool IsInterstitialAdReady() { return false; }
        public static bool IsRewardedAdReady() { return false; }
        public static void ShowInterstitialAd() { UnityEngine.Debug.Log("Easy Mobile: interstitial shown"); }
        public static void ShowRewardedAd() { UnityEngine.Debug.Log("Easy Mobile: no rewarded ad loaded"); }
        public static void ShowBannerAd(BannerAdPosition position) { UnityEngine.Debug.Log("Easy Mobile: banner at " + position); }
        public static void HideBannerAd() { UnityEngine.Debug.Log("Easy Mobile: banner hidden"); }
    }
}

namespace StartApp
{
    public static class StartAppWrapper
    {
        public static void init() { UnityEngine.Debug.Log("StartApp initialized"); }
        public static void loadAd() { UnityEngine.Debug.Log("StartApp: ad loaded"); }
        public static void showAd() { UnityEngine.Debug.Log("StartApp: ad shown"); }
    }
}

namespace GoogleMobileAds.Api
{
    public class InterstitialAd { }
}
