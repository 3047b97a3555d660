/*
 * Sets up several ad networks once and gives the game static calls for banners, interstitials and
 * rewarded video. InitiateAds must run first: it reads the saved rotation index, creates two AdMob
 * banners and an interstitial, starts Heyzap and caches a Chartboost interstitial, then marks
 * setup done. ShowAd rotates through five cases by a counter kept in PlayerPrefs, so the rotation
 * carries across sessions. ShowRewardAd stores the caller's callbacks in static fields, and
 * HandleShowResult routes the Unity Ads result to one of them. The isEnabled flag gates most
 * calls.
 */
using Heyzap;
using UnityEngine;
using UnityEngine.Advertisements;
using GoogleMobileAds.Api;
using ChartboostSDK;
using System;

public class AdsManager
{
	static AdsManager instance = null;
		
	/// <summary>
	/// Creates the instance on the first call and returns that same one afterwards;
	/// ShowInterstitial uses it to reach the instance-only request methods.
	/// </summary>
	public static AdsManager GetInstance()
    {
        if (instance == null)
        {
            instance = new AdsManager();
        }

        return instance;
    }

	/// <summary>
	/// Rotation index for ShowAd. With the default -1 no case matches, so the first ShowAd only
	/// logs and advances the index to 0.
	/// </summary>
	private static int adToShow = -1;

    public void InitiateAds()
	{
		// isInit is set only inside the enabled branch, so while ads are disabled each call reads
		// the saved index again.
		if(isInit) return;

        adToShow = PlayerPrefs.GetInt("AD_TO_SHOW",-1);
        if(isEnabled)
        {
          RequestBanner();
          RequestBanner2();
          RequestInterstitial();
          HeyzapAds.Start("YOUR_HEYZAP_PUBLISHER_ID", HeyzapAds.FLAG_NO_OPTIONS);


		

		  adToShow = PlayerPrefs.GetInt("AD_TO_SHOW",-1);
         
		  Chartboost.cacheInterstitial(CBLocation.Default);
	

        isInit = true;
        }
	}

   

    public static bool isEnabled = true;

	public static void ShowAd()
	{
        if(isEnabled)
        {
		// After case 4 the stored value becomes 5, so the next call resets it to 0 before
		// choosing. For example, index 4 shows Chartboost and saves 5, and the next call shows
		// Unity Ads.
		if(adToShow > 4)
		{
			adToShow = 0;
		}
		
		switch(adToShow)
		{
		case 0:		
			Advertisement.Show();			
			break;		
		case 1:			
			ShowInterstitial();			
			break;		
		case 2:			
			if(Advertisement.IsReady())
			{
                Advertisement.Show();
			}
			break;			
		case 3:		
			HZInterstitialAd.Show();			
			break;			
		case 4:			
			Chartboost.showInterstitial(CBLocation.Default);
			// Caches the next Chartboost interstitial right after showing, so one is loaded when
			// the rotation comes back to this case.
			Chartboost.cacheInterstitial(CBLocation.Default);
			break;			
		}

        Debug.Log(adToShow + "Ad Called");
		adToShow ++;

		// Saved on every call so the rotation position survives an app restart.
		PlayerPrefs.SetInt("AD_TO_SHOW",adToShow);
		PlayerPrefs.Save();
        }
	}
    public static void ShowBannerAd()
    {
        if (isEnabled)
        {
            // bannerView is assigned only in RequestBanner, so InitiateAds must have run with ads
            // enabled before this call.
            bannerView.Show();
        }
    }
		public static void HideAdMobBanner()
	{
        if (isEnabled)
        {
            bannerView.Hide();
        }
	}
	public static void ShowBannerAd2()
    {
        if (isEnabled)
        {
            bannerView2.Show();
        }
    }
	public static void HideAdMobBanner2()
	{
        if (isEnabled)
        {
            bannerView2.Hide();
        }
	}
	
	

	private static bool isInit;
	
	public static BannerView bannerView;
    public static BannerView bannerView2;
	
	private string ADMOB_ID_BANNER = "YOUR_ADMOB_BANNER_UNIT_ID";
	
	private string ADMOB_ID_INTERSTITIAL = "YOUR_ADMOB_INTERSTITIAL_UNIT_ID";
	
	
	public static InterstitialAd interstitial;
	
	
	/// <summary>
	/// Every AdMob request built here marks "SIMULATOR" as a test device.
	/// </summary>
	AdRequest CreateAdRequest()
	{
		return new AdRequest.Builder()		                               
				           .AddTestDevice("SIMULATOR")				         
				           .Build();
	}

    private void RequestBanner()
    {
        if (isEnabled)
        {
            //Try Smart Banner
            bannerView = new BannerView(ADMOB_ID_BANNER, AdSize.SmartBanner, AdPosition.Bottom);

            // Load a banner ad.
            bannerView.LoadAd(CreateAdRequest());
        }
    }

    private void RequestBanner2()
    {
        if (isEnabled)
        {
            bannerView2 = new BannerView(ADMOB_ID_BANNER, AdSize.MediumRectangle, AdPosition.Center);

            // Load a banner ad.
            bannerView2.LoadAd(CreateAdRequest());
        }
    }

    private void RequestInterstitial()
    {
        if (isEnabled)
        {
            interstitial = new InterstitialAd(ADMOB_ID_INTERSTITIAL);
            interstitial.LoadAd(CreateAdRequest());
        }
    }
	
	private static void ShowInterstitial()
    {
        if (isEnabled)
        {
            interstitial.Show();
            // A new interstitial is created and loaded right after showing, so the next rotation
            // pass has one. This goes through GetInstance because this method is static and
            // RequestInterstitial is not.
            GetInstance().RequestInterstitial();
        }
    }
    //Display Ad
    public static bool IsReady(string zoneID)
    {
        if (string.IsNullOrEmpty(zoneID))
        {
            // An empty zone id becomes null, so Unity Ads checks its default zone.
            zoneID = null;
        }

        return Advertisement.IsReady(zoneID);
    }

    static System.Action _handleFinished;
    static System.Action _handleFailed;
    static System.Action _handleSkipped;

    public static void ShowRewardAd(string zoneID, System.Action handleFinished, System.Action handleFailed, System.Action handleSkipped)
    {
        if (string.IsNullOrEmpty(zoneID))
        {
            zoneID = null;
        }

        // Each call replaces the previous callbacks, and HandleShowResult reads whichever set is
        // stored when the ad ends.
        _handleFinished = handleFinished;
        _handleFailed = handleFailed;
        _handleSkipped = handleSkipped;

        if (Advertisement.IsReady(zoneID))
        {
            ShowOptions options = new ShowOptions();
            options.resultCallback = HandleShowResult; //Callbacks
            Advertisement.Show(zoneID, options);
        }
        else
        {
            // When no ad is ready, the failed callback runs at once and nothing is shown; a null
            // callback is skipped.
            if (!object.ReferenceEquals(_handleFailed, null))
            {
                _handleFailed();
            }
        }
    }

    /// <summary>
    /// Calls the stored callback that matches the result, or none if that callback is null.
    /// </summary>
    static void HandleShowResult(ShowResult result)
    {
        switch (result)
        {
            case ShowResult.Finished:
                if (!object.ReferenceEquals(_handleFinished, null))
                {
                    _handleFinished();
                }
                break;
            case ShowResult.Skipped:
                if (!object.ReferenceEquals(_handleSkipped, null))
                {
                    _handleSkipped();
                }
                break;
            case ShowResult.Failed:
                if (!object.ReferenceEquals(_handleFailed, null))
                {
                    _handleFailed();
                }
                break;
        }
    }

    public static void HZBannerShow()
    {
        if (isEnabled)
        {
        }
    }

    public static void HZBannerHide()
    {
    }

    //Rate App
    public static void ShowRate()
    {    
        // Opens the app's store page through a market URI, which a store app on the device must
        // handle.
        Application.OpenURL("market://details?id=com.allevex.city.traffic.sniper.shooter");
    }

    //Show other our apps
    public static void ShowMore()
    {    
        Application.OpenURL("market://search?q=pub:ALLEVEX");
    }
}
