using UnityEngine;

#if UNITY_IOS || UNITY_ANDROID
#endif

/// <summary>
/// Ad helper for Admob placements.
/// </summary>
public class AdHelper
{
    public static bool AdmobColdStartShown = false;
    static bool AdmobShowColdStartPopup;
    static float AdmobColdStartCounterSecs;

    static bool AdmobCacheAd;
    static float AdmobCacheCounterSecs;

	public enum AdLocation
	{
		None,
		Menu,
		InGame,
        MoreGames
	}

    static AdLocation _currentAdLocation = AdLocation.Menu;

    /// <summary>
    /// The actual banner id used by the app.
    /// This will need to be updated after your release build certificate is created.
    /// </summary>
	public static string AndroidAdmobBannerId = "YOUR_ANDROID_ADMOB_BANNER_ID";

	static string _androidAdmobInterstitialAdUnitID = "YOUR_ANDROID_ADMOB_INTERSTITIAL_ID";

    static float AdmobColdStartWaitSecs = 10f;
    static float AdmobCacheWaitTimeoutSecs = 10f;

	// Return the correct banner ID based on the platform and aspect ratio, which we need for iPad ads

	/// <summary>
	/// Gets the admob banner IOS placement (only iPad does banner ads).
	/// </summary>
	/// <value>The admob banner IOS placement.</value>
    public static string AdmobBannerIOSPlacement
    {
		
		get {
			if (GlobalSettings.IsIpadAspect()){
				return("YOUR_IPAD_ADMOB_BANNER_ID");
			}
			else {
				return("YOUR_IOS_ADMOB_BANNER_ID");
			}
		}
    }

    static string UpsightPlacement
    {
        get
        {
            string placement = "menu1admob";
            if (_currentAdLocation == AdLocation.InGame)
            {
                placement = "ingameadmob";
            }
            else if (_currentAdLocation == AdLocation.MoreGames)
            {
                placement = "phmoregames";
            }
            return placement;
        }
    }

    static string ChartboostPlacement
    {
        get
        {
            string placement = "MenuAWithAdmob";
            if (_currentAdLocation == AdLocation.InGame)
            {
                placement = "IngameWithAdmob";
            }
            return placement;
        }
    }

   
    static string AdmobInterstitialPlacement
    {
        get
        {
			if (GlobalSettings.IsIpadAspect()){
				return("YOUR_IPAD_ADMOB_INTERSTITIAL_ID");
			}
			else {
				return("YOUR_IOS_ADMOB_INTERSTITIAL_ID");
			}
        }
    }

    /// <summary>
    /// Registers the event handlers.
    /// </summary>
    public static void RegisterEventHandlers()
    {
    }

    /// <summary>
    /// Deregisters the event handlers.
    /// </summary>
    public static void DeregisterEventHandlers()
    {
    }

    /// <summary>
    /// Show the upsight ad.
    /// </summary>
    /// <param name="adLocation">Ad location.</param>
    public static void UpsightShowAd(AdHelper.AdLocation adLocation)
    {
    }


    /// <summary>
    /// Caches the ad.
    /// </summary>
    /// <param name="adLocation">Ad location.</param>
    public static void UpsightCacheAd(AdHelper.AdLocation adLocation)
    {
    }

    /// <summary>
    /// Called when upsight content is shown.
    /// </summary>
    /// <param name="theVar">The variable.</param>
    static void upsightContentShown(string theVar)
    {
        Debug.Log("===upsightContentShown");
        if (_currentAdLocation != AdLocation.MoreGames)
        {
            AdmobColdStartShown = true;
            GlobalSettings.lastAdLoadTime = Time.time; // reset wait time
        }
        Time.timeScale = 0.0f;
    }

    /// <summary>
    /// Called when upsight content is dismissed.
    /// </summary>
    /// <param name="placementId">Placement id.</param>
    /// <param name="dismissType">Dismiss type.</param>
    static void upsightContentDismissed(string placementId, string dismissType)
    {
    }

    /// <summary>
    /// Shows the admob cold start ad.
    /// </summary>
    public static void AdmobShowColdStartAd()
    {
        if (!AdmobColdStartShown)        // only show this ad once per game load
        {
            AdmobShowColdStartPopup = true;
            AdmobColdStartCounterSecs = 0;
        }
    }

    /// <summary>
    /// Checks if cold start ad should be shown.
    /// </summary>
    public static void AdmobColdStartCheck()
    {
        return;
    }

    /// <summary>
    /// Admobs the interstitial available.
    /// </summary>
    /// <returns><c>true</c>, if interstitial available was admobed, <c>false</c> otherwise.</returns>
    public static bool AdmobInterstitialAvailable()
    {
        return false;
    }

    /// <summary>
    /// Admobs the iOS attempt cache.
    /// </summary>
    public static void AdmobiOSAttemptCache()
    {
    }

    /// <summary>
    /// Admobs the cache interstitial.
    /// </summary>
    public static void AdmobCacheInterstitial()
    {
        return;
    }

    /// <summary>
    /// Admobs the show interstitial.
    /// </summary>
    public static void AdmobShowInterstitial()
    {
        if (!AdmobInterstitialAvailable())            // If the interstitial is not available, we're not loading it!
        {
            AdmobCacheInterstitial();
            return;
        }
        
        if (!GlobalSettings.EnoughTimePassedSinceLastInterstitialAd())
        {
			Debug.Log("TOO SOON SINCE LAST ADMOB AD!");
			return;
        }
    }
}
