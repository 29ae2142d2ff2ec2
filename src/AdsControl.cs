/*
 * Keeps one persistent ad controller across scenes and routes requests between EasyMobile's
 * AdManager, Unity Ads and StartApp. Awake keeps a single instance, initializes Unity Ads and
 * builds show options whose callback credits coins. Start initializes StartApp and preloads an ad.
 * Interstitial and banner calls first check whether ads were removed, and rewarded video picks a
 * network at random and falls back to the other.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using GoogleMobileAds.Api;
using UnityEngine.Advertisements;
using EasyMobile;
using StartApp;
public class AdsControl : MonoBehaviour
{
    public static AdsControl Instance
    {
		get { return _instance; }
    }
 
    void Awake()
    {
        // A copy loaded with a later scene finds the kept one and destroys itself, so Instance
        // keeps pointing at the first.
        if (FindObjectsOfType(typeof(AdsControl)).Length > 1)
        {
            Destroy(gameObject);
            return;
        }
        _instance = this;
		DontDestroyOnLoad(gameObject);
		if (Advertisement.isSupported)
		{
			Advertisement.Initialize(UnityID_Android);
		}

		// Only shows that pass these options reach HandleShowResult, so the plain
		// Advertisement.Show() in showAds grants no coins.
		options = new ShowOptions
		{
			resultCallback = HandleShowResult
		};
	}

    void Start()
    {
		StartAppWrapper.init();
		StartAppWrapper.loadAd();
	}
	private ShowOptions options;
    private static AdsControl _instance;
	protected AdsControl() { } // guard against extra instances.

	public void HandleInterstialAdClosed(object sender, System.EventArgs args)
    {
 
    }


	private InterstitialAd interstitial;
	private void MakeNewInterstial()
	{
	}

	public void showStartApp()
	{
		StartAppWrapper.showAd();
		// Requests the next StartApp ad right after showing, so one is preloaded for the following
		// call.
		StartAppWrapper.loadAd();
	}
	/// Call this when should show full ad

	public void showAds()
	{
		if (AdManager.IsAdRemoved())
		{
			Debug.Log("Ads were removed.");
			return;
		}
		if (AdManager.IsInterstitialAdReady())
		{
			AdManager.ShowInterstitialAd();
		}
		else
		{
			Advertisement.Show();
			Debug.Log("Interstitial ad is not loaded.");
		}
	}

	/// Call this when should show video ad to get reward
	public bool GetRewardAvailable()
	{
		bool isLoaded = false;
		return isLoaded;
	}
	public string UnityID_IOS;
	public string UnityID_Android;
	public string UnityZoneID;
	public void ShowRewardVideo()
	{
		// Integer Range excludes the upper bound, so rand is 0 to 8. Values 4 to 8 (five of nine)
		// try AdManager first, and 0 to 3 (four of nine) try Unity Ads first.
		int rand = UnityEngine.Random.Range(0, 9);
		if (rand >= 4)
		{
			if (AdManager.IsRewardedAdReady())
			{
				AdManager.ShowRewardedAd();
			}
			else
			{
				Advertisement.Show(UnityZoneID, options);
			}
		}
		else
		{
			if (Advertisement.IsReady(UnityZoneID))
			{
				Advertisement.Show(UnityZoneID, options);
			}
			else
			{
				AdManager.ShowRewardedAd();
			}
		}
		
	}
	public void HideBannerAds()
	{
		AdManager.HideBannerAd();
	}

	public void ShowBannerAds()
	{
		if (AdManager.IsAdRemoved())
		{
			Debug.Log("Ads were removed.");
			return;
		}
		AdManager.ShowBannerAd(BannerAdPosition.Bottom);
	}
	public int MoneyEarnEachTimeShow;
	void HandleShowResult(ShowResult result)
	{
		switch (result)
		{
			case ShowResult.Finished:
				// A missing key reads as 0, so for example a stored 120 plus a
				// MoneyEarnEachTimeShow of 50 saves 170.
				PlayerPrefs.SetInt("coinAchived", PlayerPrefs.GetInt("coinAchived") + MoneyEarnEachTimeShow);
                if (ShopManager.instance != null)
                {
                    ShopManager.instance.SetCoinText();
                }				
				Debug.Log("Ad Finished. Rewarding player...");
				break;
			case ShowResult.Skipped:
				Debug.Log("Ad skipped. Son, I am dissapointed in you");
				break;
			case ShowResult.Failed:
				Debug.Log("I swear this has never happened to me before");
				break;
		}
	}
	public string rateLink;
	public string moreApps;
	public void Rate()
	{
		Application.OpenURL(rateLink);
	}

	public void MoreGame()
	{
		Application.OpenURL(moreApps);
	}
}
