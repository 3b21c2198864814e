/*
 * Holds the game's global state in static fields and stores it through Unity PlayerPrefs. The
 * state covers campaign progress, a separate level-select run, a two-player letter game, per-level
 * achievements and best scores, purchase flags, stored prices and the continue count. Load methods
 * read keys into the fields and then pull in level scores and purchases. Save methods write the
 * fields back and call PlayerPrefs.Save. Achievements, level scores, the current score and lives
 * are stored beside an MD5 of their text joined with a fixed suffix and GetPhoneUniqueID, and a
 * mismatch on load zeroes them, except on the first load before a per-version marker key exists.
 * Screen helpers classify the display and pin transforms to camera corners.
 */
using UnityEngine;
using System;
using System.Security.Cryptography;
using System.Text;


/// <summary>
/// Every member is static, and the constructor adds no state, so all callers share the same fields.
/// </summary>
public class GlobalSettings
{
	public GlobalSettings() {}
    public static Vector3 skaterPos;
    public static float cutsceneViewTimer = 0;
    public static float cutsceneViewRotateDelay = 16;
    /// <summary>
    /// IAPItem selects one of the four stored price keys in GetIAPPrice and SetIAPPrice. Continue
    /// packs use ContinueAmount for prices and the separate ContinuePack enum for purchases.
    /// </summary>
    public enum IAPItem { CHOOSE_SKATER, MORE_LEVELS, TWO_PLAYER, REMOVE_ADS };
    public enum ContinueAmount { CONTINUE_5x, CONTINUE_15x, CONTINUE_50x, CONTINUE_350x };
    public enum GUICorner  { CORNER_TOP_LEFT, CORNER_TOP_RIGHT, CORNER_BOTTOM_LEFT, CORNER_BOTTOM_RIGHT };
    public static bool liteMode = false;
    /// <summary>
    /// InitUserValues copies this value into liteMode when settings are reset.
    /// </summary>
    public static bool INIT_liteMode = false;
    /// <summary>
    /// Chooses between the full-levels and plain identifier strings in the ID getters below.
    /// </summary>
    public static bool NEW_liteWithFullLevels = false;
    public static bool purchasedChooseSkater = false;
    public static bool purchasedGameOfSkate = false;
    public static bool purchasedRemoveAds = false;
    public static bool purchasedMoreLevels = false;
    public static string iapChooseSkaterID = "SSIAPUNLOCKSKATERS";
    public static string iapGameOfSkate = "SSIAPGAMEOFSKATE";
    public static string iapRemoveAds = "SSIAPREMOVEADS";
    public static string iapMoreLevels = "SSIAPMORELEVELS";
    public static string iapContinue5x = "SSIAPCONTINUESx5";
    public static string iapContinue15x = "SSIAPCONTINUESx15";
    public static string iapContinue50x = "SSIAPCONTINUESx50";
    public static string iapContinue350x = "SSIAPCONTINUESx350";
    public static bool redirectingMainToBuyMoreLevels = false;
    public static int levelSelectPaywallLevelNumber = 12;
    public static bool showGetFullNag = false;
    public static bool pressedAboutOnce = false;
    public static bool bmxAvailable = true;
    public static string SkaterPaidURL = "https://itunes.apple.com/us/app/stickman-skater/id367326781?mt=8&uo=4&at=AFFILIATE_TOKEN";
    public static string SnowboarderFreeURL = "https://itunes.apple.com/us/app/stickman-snowboarder-free/id525351673?mt=8&uo=4&at=AFFILIATE_TOKEN";
    public static string SnowboarderPaidURL = "https://itunes.apple.com/us/app/stickman-snowboarder/id525350529?mt=8&uo=4&at=AFFILIATE_TOKEN";
    public static string SkaterPaidURL_HD = "https://itunes.apple.com/us/app/stickman-skater-hd/id548895634?mt=8&uo=4&at=AFFILIATE_TOKEN";
    public static string SnowboarderFreeURL_HD = "https://itunes.apple.com/us/app/stickman-snowboarder-hd-free/id529082583?mt=8&uo=4&at=AFFILIATE_TOKEN";
    public static string ihzURL = "https://itunes.apple.com/us/app/i-hate-zombies/id574324028?mt=8&uo=4&at=AFFILIATE_TOKEN";
	public static int tapjoyCoinsCount = 0;
	public static int tapjoyCoinsRequired = 120;
	public static bool foundDataFile = false;
    public static int numberOfLevelsUnlockedToShowBuyEarnButtons = 4;
    public static int earnTokenCount = 0;
    public static float tileWidth = 10.0f;
    public static float tileHeight = 10.0f;
    public static float skaterWidth = 10.0f;
    public static float skaterHeight = 10.0f;
    public static bool setMediaPlayer = false;
    public static bool showHelpGui = true;
    public static bool shownBanner = true;
    /// <summary>
    /// numberOfLevels must stay declared above achievementValues and levelScores. Static
    /// initializers run in textual order, and both arrays take their length (48) from it once, so
    /// changing it later does not resize them.
    /// </summary>
    public static int numberOfLevels = 48;
    public static int[] achievementValues = new int[numberOfLevels];
    /// <summary>
    /// When liteMode is set, GetNumberOfLevels returns this value, which bounds the loops over
    /// levelScores.
    /// </summary>
    public static int liteNumberOfLevels = 8;
    public static int initNumberOfLives = 5;
    public static int winningLetterCount = 5;
    public static int currentLevelNumber = 1;
    public static float currentCheckpointXPos = 0;
    public static float currentCheckpointYPos = 0;
    public static float currentScore = 0;
    public static bool autoMode = true;
    public static string currentLocationText = "NOT SET";
    public static int currentLocationNumber = 3;
    public static int tokensCollectedTotal = 0;
    public static int tokensCollectedLevel = 0;
    public static int lastTokenCount = 0;
    public static int lastTokenBonus = 0;
    public static int numberOfLives = 5;
    public static int lastLevelNumberPlayed = 1;
    public static int levelSlamCount = 0;
    public static string currentScoreHash = "";
    public static string numberOfLivesHash = "";
    /// <summary>
    /// Mirrors the count stored under the "MENU_SFX_VOLUME" key. LoadIAPs, PurchaseContinues and
    /// UseContinue all refresh it from that key, so the stored value is the one that counts.
    /// </summary>
    public static int numberOfContinues = 1;
    public static int initNumberOfContinues = 3;
    public static bool inGame = true;
    public static bool soundEnabled = true;
    public static bool showControlsAtStartup = false;
    public static bool quickRestart = false;
    public static string currentCustomLevel = "";
    public static bool useCustomLevel = false;
    public static float soundVolume = 95.0f;
    public static string currentPlayerName = "ANONYMOUS";
    public static string emptyPlayerName = "ANONYMOUS";
    public static int maxPlayerNameLength = 15;
    public static string phoneID = "";
    public static string currentHighScoreType = "auto";
    public static int timesPlayed = 0;
    public static string currentAppVersion = "1.2";
    public static string currentTop100ManualList = "";
    public static string currentTop100AutoList = "";
    public static bool displayedTitleOnce = false;
    /// <summary>
    /// The level that ResetGame, ResetLevelSelectGame and InitUserValues return to.
    /// </summary>
    public static int resetStartLevel = 1;
    public static bool showControls = true;
    public static bool firstLoadApp = true;
    public static bool gameOfSkateMode = false;
    public static bool gameOfSkateAutoMode = false;
    public static int currentScoreSkatePlayer1 = 0;
    public static int currentScoreSkatePlayer2 = 0;
    public static string skatePlayer1Name = "BLUE SKATER";
    public static string skatePlayer2Name = "RED SKATER";
    public static int skatePlayer1Letters = 0;
    public static int skatePlayer2Letters = 0;
    public static int skateLevelNumber = 1;
    public static int skateLocationNumber = 5;
    public static string skateLocationName = "";
    public static int locationSkateCount = 0;
    public static bool isBlueSkater = true;
    /// <summary>
    /// Only SaveNumberOfLevelsUnlocked raises this during play. The load methods turn a stored 0
    /// (missing key) into 1.
    /// </summary>
    public static int numberOfLevelsUnlocked = 1;
    public static string achievementText = "";
    public static string achievementHash = "";
    public static bool twitterFromInGame = false;
    public static string twitterMessage = "";
    public static bool achievedTokensLastRound = false;
    public static bool achievedLivesLastRound = false;
    public static bool achievedHighScoreLastRound = false;
    /// <summary>
    /// Achievement types are bit flags (1, 2, 4) combined per level in achievementValues. A level
    /// value of 5 means tokens and lives, but not score.
    /// </summary>
    public static int ACHIEVE_TYPE_NONE = 0;
    public static int ACHIEVE_TYPE_TOKENS = 1;
    public static int ACHIEVE_TYPE_SCORE = 2;
    public static int ACHIEVE_TYPE_LIVES = 4;
    public static string twitterUsername = "< not entered >";
    public static string twitterPassword = "< not entered >";
    public static bool autoTweet = true;
    public static bool levelSelectMode = false;
    public static float levelSelectCurrentScore = 0;
    public static int levelSelectCurrentLevelNumber = 1;
    public static float levelSelectCurrentCheckpointXPos = 0;
    public static float levelSelectCurrentCheckpointYPos = 0;
    public static bool levelSelectAutoMode = true;
    public static string levelSelectCurrentLocationText = "NOT SET";
    public static int levelSelectCurrentLocationNumber = 3;
    public static int levelSelectTokensCollectedLevel = 0;
    public static int levelSelectNumberOfLives = 5;
    public static int levelSelectLastTokenCount = 0;
    public static int levelSelectLastTokenBonus = 0;
    public static int levelSelectTokensCollectedTotal = 0;
    public static int levelSelectLevelSlamCount = 0;
    public static string levelSelectScoreAutoHash = "";
    public static string levelSelectScoreManualHash = "";
    public static string levelSelectCurrentScoreHash = "";
    public static string levelSelectNumberOfLivesHash = "";
    public static int lastPlayAchievementCount = 0;
    public static bool lastPlayGotScoreAchievement = false;
    public static bool lastPlayGotLivesAchievement = false;
    public static bool lastPlayGotTokensAchievement = false;
    public static int lastLevelOnlyScore = 0;
    public static bool megaPopMode = false;
    public static int currentSkaterNumber = 3;
    public static bool extraTricksMode = true;
    public static bool turboMode = false;
    public static bool fasterMode = false;
    public static bool triedToAuthenticateAlready = false;
    public static int lastLevelSelectPageNumber = 1;
    public static int TWEET_LEVEL_BEATEN = 0;
    public static int TWEET_ACHIEVE_NO_SLAMS = 1;
    public static int TWEET_ACHIEVE_TOKENS = 2;
    
    /// <summary>
    /// Starts far in the past, so EnoughTimePassedSinceLastInterstitialAd returns true before any
    /// ad time is recorded.
    /// </summary>
    public static float lastAdLoadTime = -99999;
    
    /// <summary>
    /// One target per level, 48 entries in level order: levels 1-4 need 10000, levels 5-40 need
    /// 15000 and levels 41-48 need 18000.
    /// </summary>
    public static int[] levelScoresToBeat = {10000,10000,10000,10000,15000,15000,15000,15000,15000,15000,15000,15000,15000,15000,15000,
       											     15000,15000,15000,15000,15000,15000,15000,15000,15000,15000,15000,15000,15000,15000,15000,
       											     15000,15000,15000,15000,15000,15000,15000,15000,15000,15000,18000,18000,18000,
       											     18000,18000,18000,18000,18000};
       											     
   /// <summary>
   /// Return values of GetDeviceScreenWidth.
   /// </summary>
   public static int DEVICE_UNKNOWN = 0;
   public static int DEVICE_NORMAL = 1;
   public static int DEVICE_RETINA = 2;
   public static int DEVICE_IPAD = 3;
    
   /// <summary>
   /// Best score per level, at index level number minus 1. LoadLevelScoresV142 fills it and
   /// AddLevelScoreV142 raises it.
   /// </summary>
   public static int[] levelScores = new int[numberOfLevels];
   public static string levelScoresText = "";
   public static string levelScoresHash = "";
   private static int resetLevelCount = 0;
   public static string iapCurrencyPrefix = "";
   /// <summary>
   /// These price fields are in-memory copies set by the setters below. GetIAPPrice and
   /// GetContinuePrice read PlayerPrefs instead.
   /// </summary>
   public static string iapPriceContinue5x = "";
   public static string iapPriceContinue15x = "";
   public static string iapPriceContinue50x = "";
   public static string iapPriceContinue350x = "";
   public static string iapPriceChooseSkater = "";
   public static string iapPriceMoreLevels = "";
   public static string iapPrice2Player = "";
   public static string iapPriceRemoveAds = "";
    
    /// <summary>
    /// Only a stored 1 counts as purchased; a missing key reads as 0 and clears the flag. The
    /// continue count is also reloaded here, so calling this overwrites any unsaved change to
    /// numberOfContinues.
    /// </summary>
    public static void LoadIAPs ()
    {
    	int purchasedState_ChooseSkater = PlayerPrefs.GetInt("VOL_ADJUST_CHS");
    	if(purchasedState_ChooseSkater == 1)
    	{
    		purchasedChooseSkater = true;
    	}
    	else
    	{
    		purchasedChooseSkater = false;
    	}
    	
    	int purchasedState_GameOfSkate = PlayerPrefs.GetInt("VOL_ADJUST_GOS");
    	if(purchasedState_GameOfSkate == 1)
    	{
    		purchasedGameOfSkate = true;
    	}
    	else
    	{
    		purchasedGameOfSkate = false;
    	}
    	
    	int purchasedState_RemoveAds = PlayerPrefs.GetInt("VOL_ADJUST_RAD");
    	if(purchasedState_RemoveAds == 1)
    	{
    		purchasedRemoveAds = true;
    	}
    	else
    	{
    		purchasedRemoveAds = false;
    	}
    	
    	int purchasedState_MoreLevels = PlayerPrefs.GetInt("VOL_ADJUST_MRL");
    	if(purchasedState_MoreLevels == 1)
    	{
    		purchasedMoreLevels = true;
    	}
    	else
    	{
    		purchasedMoreLevels = false;
    	}
    	
    	int key_val = PlayerPrefs.GetInt("MENU_SFX_VOLUME");
		numberOfContinues = key_val;
    }
    
    /// <summary>
    /// Returns the price text last stored by SetContinuePrice for that pack. Before any store, it
    /// returns Unity's default for a missing string key.
    /// </summary>
    public static string GetContinuePrice(ContinueAmount amount)
    {
    	if(amount == ContinueAmount.CONTINUE_5x)
    	{
    		return PlayerPrefs.GetString("C5X");
    	}
    	else if(amount == ContinueAmount.CONTINUE_15x)
    	{
    		return PlayerPrefs.GetString("C15X");
    	}
    	else if(amount == ContinueAmount.CONTINUE_50x)
    	{
    		return PlayerPrefs.GetString("C50X");
    	}
    	else if(amount == ContinueAmount.CONTINUE_350x)
    	{
    		return PlayerPrefs.GetString("C350X");
    	}
    		
    	return "";
    }
    
    /// <summary>
    /// Reads the price stored by SetIAPPrice for the item, in the same way GetContinuePrice reads
    /// pack prices.
    /// </summary>
    public static string GetIAPPrice(IAPItem theItem)
    {
    	if(theItem == IAPItem.CHOOSE_SKATER)
    	{
    		return PlayerPrefs.GetString("PCS");
    	}
    	else if(theItem == IAPItem.MORE_LEVELS)
    	{
    		return PlayerPrefs.GetString("PML");
    	}
    	else if(theItem == IAPItem.TWO_PLAYER)
    	{
    		return PlayerPrefs.GetString("P2P");
    	}
    	else if(theItem == IAPItem.REMOVE_ADS)
    	{
    		return PlayerPrefs.GetString("PRA");
    	}
    	
    	return "";
    }
    
    /// <summary>
    /// Updates both the in-memory field and the stored key, then flushes. An unmatched item still
    /// reaches the Save call but changes nothing.
    /// </summary>
    public static void SetIAPPrice(IAPItem theItem, string price)
    {
    	if(theItem == IAPItem.CHOOSE_SKATER)
    	{
    		iapPriceChooseSkater = price;
    		PlayerPrefs.SetString("PCS", price);
    	}
    	else if(theItem == IAPItem.MORE_LEVELS)
    	{
    		iapPriceMoreLevels = price;
    		PlayerPrefs.SetString("PML", price);
    	}
    	else if(theItem == IAPItem.TWO_PLAYER)
    	{
    		iapPrice2Player = price;
    		PlayerPrefs.SetString("P2P", price);
    	}
    	else if(theItem == IAPItem.REMOVE_ADS)
    	{
    		iapPriceRemoveAds = price;
    		PlayerPrefs.SetString("PRA", price);
    	}
    	
    	PlayerPrefs.Save();
    }
    
    /// <summary>
    /// Same pattern as SetIAPPrice, keyed by pack size.
    /// </summary>
    public static void SetContinuePrice(ContinueAmount amount, string price)
    {
    	if(amount == ContinueAmount.CONTINUE_5x)
    	{
    		iapPriceContinue5x = price;
    		PlayerPrefs.SetString("C5X", price);
    	}
    	else if(amount == ContinueAmount.CONTINUE_15x)
    	{
    		iapPriceContinue15x = price;
    		PlayerPrefs.SetString("C15X", price);
    	}
    	else if(amount == ContinueAmount.CONTINUE_50x)
    	{
    		iapPriceContinue50x = price;
    		PlayerPrefs.SetString("C50X", price);
    	}
    	else if(amount == ContinueAmount.CONTINUE_350x)
    	{
    		iapPriceContinue350x = price;
    		PlayerPrefs.SetString("C350X", price);
    	}
    	
    	PlayerPrefs.Save();
    }
    
    /// <summary>
    /// Each Purchase method sets its flag and writes 1 under the key LoadIAPs checks. It flushes
    /// immediately, so the unlock is on disk right after the purchase call.
    /// </summary>
    public static void PurchaseChooseSkater()
    {
    	purchasedChooseSkater = true;
    	PlayerPrefs.SetInt("VOL_ADJUST_CHS", 1);
    	PlayerPrefs.Save();
    }
    
    public static void PurchaseGameOfSkate()
    {
    	purchasedGameOfSkate = true;
    	PlayerPrefs.SetInt("VOL_ADJUST_GOS", 1);
    	PlayerPrefs.Save();
    }
    
    public static void PurchaseRemoveAds()
    {
    	purchasedRemoveAds = true;
    	PlayerPrefs.SetInt("VOL_ADJUST_RAD", 1);
    	PlayerPrefs.Save();
    }
    
    public static void PurchaseMoreLevels()
    {
    	purchasedMoreLevels = true;
    	PlayerPrefs.SetInt("VOL_ADJUST_MRL", 1);
    	PlayerPrefs.Save();
    }
    
    /// <summary>
    /// PurchaseContinues uses this enum to pick the pack size; prices are keyed by ContinueAmount
    /// instead.
    /// </summary>
    public enum ContinuePack { CONTINUE_5X, CONTINUE_15X, CONTINUE_50X, CONTINUE_350X };
    
    
    /// <summary>
    /// Adds the pack size to the stored count, not to the field, writes the sum back and mirrors it
    /// in numberOfContinues. Example: a stored 3 plus CONTINUE_15X gives 18. An unmatched pack adds
    /// 0 but still rewrites and saves.
    /// </summary>
    public static void PurchaseContinues(ContinuePack thePack)
    {
    	int continueAmount = 0;
    	if(thePack == ContinuePack.CONTINUE_5X)
    	{
    		continueAmount = 5;
    	}
    	else if(thePack == ContinuePack.CONTINUE_15X)
    	{
    		continueAmount = 15;
    	}
    	else if(thePack == ContinuePack.CONTINUE_50X)
    	{
    		continueAmount = 50;
    	}
    	else if(thePack == ContinuePack.CONTINUE_350X)
    	{
    		continueAmount = 350;
    	}
    	
    	var key_val = PlayerPrefs.GetInt("MENU_SFX_VOLUME");
    	numberOfContinues = key_val + continueAmount;
		PlayerPrefs.SetInt("MENU_SFX_VOLUME", numberOfContinues);
    	PlayerPrefs.Save();
    }
    
    /// <summary>
    /// Chooses among four ID strings by IsIpadAspect and NEW_liteWithFullLevels. IsIpadAspect
    /// returns false, so only the two non-tablet branches are reached.
    /// </summary>
    public static string GetChartboostID ()
    {
    	if(IsIpadAspect())
    	{
    		if(NEW_liteWithFullLevels)
    		{
    			return "CHARTBOOST_APP_ID_TABLET_FULL_LEVELS";
    		}
    		else
    		{
    			return "CHARTBOOST_APP_ID_TABLET";
    		}
    	}
    	else
    	{
    		if(NEW_liteWithFullLevels)
    		{
    			return "CHARTBOOST_APP_ID_PHONE_FULL_LEVELS";
    		}
    		else
    		{
    			return "CHARTBOOST_APP_ID_PHONE";
    		}
    	}
    }
    
    /// <summary>
    /// Same selection as the ID getter above, except both non-full-levels branches return one
    /// shared default signature.
    /// </summary>
    public static string GetChartboostSignature ()
    {
    	if(IsIpadAspect())
    	{
    		if(NEW_liteWithFullLevels)
    		{
    			return "CHARTBOOST_SIGNATURE_TABLET_FULL_LEVELS";
    		}
    		else
    		{
    			return "CHARTBOOST_SIGNATURE_DEFAULT";
    		}
    	}
    	else
    	{
    		if(NEW_liteWithFullLevels)
    		{
    			return "CHARTBOOST_SIGNATURE_PHONE_FULL_LEVELS";
    		}
    		else
    		{
    			return "CHARTBOOST_SIGNATURE_DEFAULT";
    		}	
    	}
    }
    
    /// <summary>
    /// Same tablet and full-levels selection as the two getters above.
    /// </summary>
    public static string GetFlurryID ()
    {
    	if(IsIpadAspect())
    	{
    		if(NEW_liteWithFullLevels)
    		{
    			return "FLURRY_API_KEY_TABLET_FULL_LEVELS";
    		}
    		else
    		{
    			return "FLURRY_API_KEY_TABLET";
    		}
    	}
    	else
    	{
    		if(NEW_liteWithFullLevels)
    		{
    			return "FLURRY_API_KEY_PHONE_FULL_LEVELS";
    		}
    		else
    		{
    			return "FLURRY_API_KEY_PHONE";
    		}
    	}
    }
    
    public static string GetPlayHavenToken()
    {
    	return "PLAYHAVEN_TOKEN";
    }
    
    public static string GetPlayHavenSecret()
    {
    	return "PLAYHAVEN_SECRET";
    }
    
    /// <summary>
    /// Returns false whatever the connection. HasInternetConnection is the method that queries the
    /// platform.
    /// </summary>
    public static bool IsNetworkReachable()
    {
    	return false;
    }
    
    /// <summary>
    /// Rewrites a key with its current value. A missing key reads as Unity's default (empty text
    /// here, 0 for the int and float versions), so afterwards it exists with that default.
    /// </summary>
    public static void MigratePrefString(string keyValue)
    {
    	PlayerPrefs.SetString(keyValue, PlayerPrefs.GetString(keyValue));
    }
    
    /// <summary>
    /// Reports true until DisableMainMenuFirstPlay stores 1 under the same key.
    /// </summary>
    public static bool MainMenuIsFirstPlay()
    {
    	int val = PlayerPrefs.GetInt("MMIPFSess");
    	if(val == 0)
    	{
    		return true;
    	}
    	
    	return false;
    }
    
    public static void DisableMainMenuFirstPlay()
    {
    	PlayerPrefs.SetInt("MMIPFSess", 1);
    	PlayerPrefs.Save();
    }
    
    /// <summary>
    /// Stores the earn-token count under "TEMP_UDID". LoadEarnTokenCount reads the same key, and
    /// InitUserValues zeroes the count and saves it.
    /// </summary>
    public static void SaveEarnTokenCount()
    {
    	PlayerPrefs.SetInt("TEMP_UDID", earnTokenCount);
    	PlayerPrefs.Save();
    }
    
    public static void LoadEarnTokenCount()
    {
    	earnTokenCount = PlayerPrefs.GetInt("TEMP_UDID");
    }
    
    public static void MigratePrefInt(string keyValue)
    {
    	PlayerPrefs.SetInt(keyValue, PlayerPrefs.GetInt(keyValue));
    }
    
    public static void MigratePrefFloat(string keyValue)
    {
    	PlayerPrefs.SetFloat(keyValue, PlayerPrefs.GetFloat(keyValue));
    }
    
    /// <summary>
    /// True once MIGRATED holds any nonzero value. MigratePlayerPrefs and DeleteAllSettings both
    /// set it to 1.
    /// </summary>
    public static bool HaveMigratedPlayerPrefs()
    {
    	int migratedVal = PlayerPrefs.GetInt("MIGRATED");
    	if(migratedVal == 0)
    	{
    		return false;
    	}
    	return true;
    }
    
    public static void SaveShownSnowboarderNag()
    {
    	PlayerPrefs.SetInt("SNOW_NAG", 1);
    	PlayerPrefs.Save();
    }
    
    public static void SaveShownSkaterNag()
    {
    	PlayerPrefs.SetInt("SKATER_NAG", 1);
    	PlayerPrefs.Save();
    }
    
    /// <summary>
    /// Moves theTransform to a camera corner at the near clip plane and keeps its own z. The
    /// paddings are added to world-space x and y as given, moving inward: right from the left
    /// corners, left from the right corners, down from the top and up from the bottom. Bottom-left
    /// comes from viewport (0,0); the other corners come from screen pixel coordinates.
    /// </summary>
    public static void SetTransformRelativeToCorner(GUICorner theCorner, float xPaddingScreenPixels, float yPaddingScreenPixels,
    						Transform theTransform, Camera theCamera)
    {
      	Vector3 worldPos = new Vector3(0.0f,0.0f,0.0f);
      	// Saved first because the corner point's z comes from the near clip plane, not from the
      	// object.
      	float zOrg = theTransform.position.z;
      	
      	if(theCorner == GUICorner.CORNER_TOP_LEFT)
  		{
		   	worldPos = theCamera.ScreenToWorldPoint ( new Vector3(0, theCamera.pixelHeight, theCamera.nearClipPlane));
      		worldPos = new Vector3(worldPos.x + xPaddingScreenPixels, worldPos.y - yPaddingScreenPixels , worldPos.z);
      	}
      	else if(theCorner == GUICorner.CORNER_TOP_RIGHT)
      	{
		   	worldPos = theCamera.ScreenToWorldPoint ( new Vector3(theCamera.pixelWidth, theCamera.pixelHeight, theCamera.nearClipPlane));
      		worldPos = new Vector3(worldPos.x - xPaddingScreenPixels, worldPos.y - yPaddingScreenPixels , worldPos.z);
      	}
      	else if(theCorner == GUICorner.CORNER_BOTTOM_LEFT)
      	{
      		worldPos = theCamera.ViewportToWorldPoint( new Vector3(0,0,theCamera.nearClipPlane));
      		worldPos = new Vector3(worldPos.x + xPaddingScreenPixels, worldPos.y + yPaddingScreenPixels , worldPos.z);
      	}
      	else if(theCorner == GUICorner.CORNER_BOTTOM_RIGHT)
      	{
		   	worldPos = theCamera.ScreenToWorldPoint ( new Vector3(theCamera.pixelWidth, 0, theCamera.nearClipPlane));
      		worldPos = new Vector3(worldPos.x - xPaddingScreenPixels, worldPos.y + yPaddingScreenPixels , worldPos.z);
      	}
      	
      	theTransform.position = new Vector3(worldPos.x,worldPos.y, zOrg);  
    }

    /// <summary>
    /// Only a stored 1 counts. SaveShownSnowboarderNag writes it, and the skater pair below works
    /// the same way.
    /// </summary>
    public static bool HasShownSnowboardNag()
    {
    	int val = PlayerPrefs.GetInt("SNOW_NAG");
    	if(val == 1)
    	{
    		return true;
    	}
    	
    	return false;
    }
    
    public static bool HasShownSkaterNag()
    {
    	int val = PlayerPrefs.GetInt("SKATER_NAG");
    	if(val == 1)
    	{
    		return true;
    	}
    	
    	return false;
    }
    
    
    /// <summary>
    /// Runs only while MIGRATED is 0 or below; once it is set, the early return stops later calls
    /// from rewriting keys. Each listed key passes through a MigratePref helper, so afterwards it
    /// exists with either its old value or the type default.
    /// </summary>
    public static void MigratePlayerPrefs()
    {
    	//This is to migrate pref values from version 1.0 of the app to v1.1
    	if(PlayerPrefs.GetInt("MIGRATED") > 0)
    	{
    		return;
    	}
 		 	

    	//At a later stage, we have a check for first load for new version checking this (MIGRATED) is set   	
    	PlayerPrefs.SetInt("MIGRATED", 1);
    	    
    	MigratePrefString("ACHIEVEMENTS");
    	MigratePrefString("ACHIEVEMENTS_HASH");
    	
    	MigratePrefInt("GAME_OF_SKATE_MODE");
    	MigratePrefInt("GAME_OF_SKATE_AUTO_MODE");
    	MigratePrefInt("SCORE_SKATE_PLAYER_1");
    	MigratePrefInt("SCORE_SKATE_PLAYER_2");
    	MigratePrefInt("SKATE_PLAYER_1_LETTERS");
    	MigratePrefInt("SKATE_PLAYER_2_LETTERS");
    	MigratePrefInt("SKATE_LEVEL_NUMBER");
    	MigratePrefInt("SKATE_LOCATION_COUNT");
    	MigratePrefInt("SKATE_IS_BLUE_PLAYER");
    	MigratePrefInt("NUMBER_OF_LIVES");
    	MigratePrefInt("LEVEL_SELECT_NUMBER_OF_LIVES");
    	 	
    	
    	MigratePrefInt("HIGH_SCORE_AUTO2");
    	MigratePrefInt("HIGH_SCORE_MANUAL2");
    	MigratePrefString("ASCH");
    	MigratePrefString("MSCH");
    	
    	MigratePrefInt("LEVEL_SELECT_TOKENS_TOTAL");
    	MigratePrefInt("LEVEL_SELECT_TOKENS_LEVEL");
    	MigratePrefFloat("LEVEL_SELECT_CURRENT_CHECKPOINT_X");
    	MigratePrefFloat("LEVEL_SELECT_CURRENT_CHECKPOINT_Y");
    	MigratePrefInt("LEVEL_SELECT_CURRENT_SCORE");
    	MigratePrefString("ASCH");
    	MigratePrefString("MSCH");
    	MigratePrefInt("TOKENS_TOTAL");
    	MigratePrefInt("TOKENS_LEVEL");
    	MigratePrefInt("CURRENT_SCORE");

    	MigratePrefString("CSCH");
    	MigratePrefInt("NUMBER_OF_LIVES");
    	MigratePrefString("NLVH");

    	MigratePrefInt("LEVEL_SELECT_CURRENT_LEVEL");
    	MigratePrefInt("LEVEL_SELECT_AUTO_MODE");
    	MigratePrefInt("CURRENT_LEVEL");
    	MigratePrefInt("NUMBER_OF_LIVES");
    	MigratePrefString("NLVH");
    	MigratePrefFloat("CURRENT_CHECKPOINT_X");
    	MigratePrefFloat("CURRENT_CHECKPOINT_Y");
    	MigratePrefInt("LEVELS_UNLOCKED");
   		MigratePrefInt("IN_GAME2");
   		MigratePrefInt("AUTO_MODE");
   		MigratePrefInt("SHOW_CONTROLS");
   		MigratePrefString("PLAYER_NAME");
   		MigratePrefInt("LEVELS_UNLOCKED");
    	MigratePrefInt("LEVEL_START_SCORE");

   		MigratePrefInt("LEVEL_START_SCORE");
   		MigratePrefInt("LEVEL_SLAM_COUNT");
   		MigratePrefInt("LEVEL_SELECT_LEVEL_SLAM_COUNT");

   		MigratePrefInt("LEVEL_SLAM_COUNT");
   		MigratePrefInt("LEVEL_SELECT_CURRENT_SCORE");
   		MigratePrefInt("LEVEL_SELECT_NUMBER_OF_LIVES");
   		MigratePrefInt("CONTINUE_COUNT");

		MigratePrefInt("AUTO_MODE");
		MigratePrefInt("IN_GAME");

		MigratePrefInt("LEVEL_SELECT_TOKENS_TOTAL");
		MigratePrefInt("LEVEL_SELECT_TOKENS_LEVEL");
		MigratePrefFloat("CURRENT_TIME_TIMER");

		MigratePrefInt("SHOW_CONTROLS");
		MigratePrefInt("SOUND_ENABLED");
		
		Debug.Log ("MIGRATING SOUND ENABLED" + soundEnabled);
		
		MigratePrefInt("LEVEL_SELECT_AUTO_MODE");
		MigratePrefFloat("SOUND_VOLUME");
		MigratePrefInt("TIMES_PLAYED2");
		MigratePrefInt("LEVELS_UNLOCKED");
		MigratePrefString("ASCH");
		MigratePrefString("MSCH");
		MigratePrefInt("LEVEL_SELECT_LEVEL_SLAM_COUNT");
		
		MigratePrefString("V13_LOAD");
		
		MigratePrefInt("CURRENT_SKATER");
		
		// A single flush at the end stores the marker and every rewritten key together.
		PlayerPrefs.Save();
    }
    
    /// <summary>
    /// Reads the underscore-joined achievement text and its hash, then fills achievementValues. If
    /// the recomputed hash differs from the stored one, all 48 entries become 0, except on the
    /// first load before the ACHV15 marker. Text with no underscore, such as a missing key, leaves
    /// the array untouched. Missing trailing parts become 0, and a non-numeric part makes int.Parse
    /// throw.
    /// </summary>
    public static void LoadAchievements()
    {
    	bool firstLoadVersion15 = false;
    	
    	int loaded = PlayerPrefs.GetInt("ACHV15");
    	if(loaded == 0)
    	{
    		firstLoadVersion15 = true;
    	}
    	
     	achievementText = "" + PlayerPrefs.GetString("ACHIEVEMENTS");
		achievementHash = "" + PlayerPrefs.GetString("ACHIEVEMENTS_HASH");
		
		// The hash input is the text, the fixed suffix and GetPhoneUniqueID, built exactly as in
		// SaveAchievements. Changing either side alone makes every later load reset the
		// achievements.
		string temp_hash_val = Md5Sum("" + achievementText + "cog101v2" + GetPhoneUniqueID());
	
	
    	bool cheatingDeviceClock = false;
    	
    	
    	if(!firstLoadVersion15 && !temp_hash_val.Equals(achievementHash))
    	{	
    	  	cheatingDeviceClock = true;

    	}
    	
    	String[] parts = achievementText.Split('_'); 
    	// Example: "3_0_5" gives levels 1-3 the values 3, 0 and 5, and levels 4-48 the value 0.
    	if(parts.Length > 1)
    	{
    		for(int i = 0; i < numberOfLevels; i++)
    		{
    			if(cheatingDeviceClock)
    			{
    				achievementValues[i] = 0;
    			}
    			else
    			{
    				if(i <  parts.Length)
	    			{
	    				achievementValues[i] = int.Parse(parts[i]);	
					}
					else
					{
						achievementValues[i] = 0;
					}
    			}
    		}
    	}
    	
    	// On the first load this stores the marker, and SaveAchievements rewrites the text with a
    	// fresh hash, so later loads pass the check.
    	if(firstLoadVersion15)
    	{
    		PlayerPrefs.SetInt("ACHV15", 1);
    		PlayerPrefs.Save();
 
    		SaveAchievements();
    	}
    }

    /// <summary>
    /// Returns true once. Any stored value other than "yes" after trimming marks the key and
    /// reports a first load.
    /// </summary>
    public static bool FirstLoadVersion1p3()
    {
    	
     	string versionStr = "" + PlayerPrefs.GetString("V13_LOAD");	
   
     	string trimmedStr = versionStr.Trim();

    	if(trimmedStr.Equals("yes"))
    	{
    		return false;
    	}
    	
    	PlayerPrefs.SetString("V13_LOAD", "yes");
    	PlayerPrefs.Save();
    	
    	return true;
    }
    
    /// <summary>
    /// Joins all 48 values with underscores and no trailing separator, e.g. {3,0,5,0,...} becomes
    /// "3_0_5_0_...". It then stores the text and its hash in the form LoadAchievements checks.
    /// Changes made by AddLevelAchievement stay in memory until this runs.
    /// </summary>
    public static void SaveAchievements()
    { 	
    	System.Text.StringBuilder sb = new System.Text.StringBuilder ();
    	for(int i = 0; i < achievementValues.Length; i++)
    	{
    		sb.Append (achievementValues[i]);
    		
    		if(i < (achievementValues.Length - 1))
    		{
    			sb.Append("_");
    		}
    	} 
    	
    	
    	achievementText = sb.ToString();
    	
    	achievementHash = Md5Sum("" + achievementText + "cog101v2" + GetPhoneUniqueID());
    
   	
    	PlayerPrefs.SetString("ACHIEVEMENTS", achievementText);
    	PlayerPrefs.SetString("ACHIEVEMENTS_HASH", achievementHash);
    	
    	PlayerPrefs.Save();  
    }
    
    /// <summary>
    /// Only raises the unlocked count. An equal or lower level changes nothing and writes nothing.
    /// </summary>
    public static void SaveNumberOfLevelsUnlocked (int levelToUnlock)
    {
    	if(levelToUnlock > numberOfLevelsUnlocked)
    	{
    		numberOfLevelsUnlocked = levelToUnlock;
			PlayerPrefs.SetInt("LEVELS_UNLOCKED", numberOfLevelsUnlocked);
			PlayerPrefs.Save();
    	}
    }
    
    /// <summary>
    /// The HasAchievement guard stops the same flag from being added twice; with plain addition it
    /// would carry into another bit (2 + 2 = 4, which reads as lives). levelNumber is 1-based, so 0
    /// or anything above 48 indexes outside the array and throws.
    /// </summary>
    public static void AddLevelAchievement(int levelNumber, int achievementType)
    {
    	if(!HasAchievement(levelNumber, achievementType))
    	{
    		achievementValues[levelNumber - 1] = achievementValues[levelNumber - 1] + achievementType;
    	}
    }
    
    /// <summary>
    /// True only when every bit of achievementType is set. Example: a value of 5 with type 4 gives
    /// 4 == 4, true; with type 2 it gives 0, false.
    /// </summary>
    public static bool HasAchievement(int levelNumber, int achievementType)
    {
    	int val = achievementValues[levelNumber - 1];
    	if((val & achievementType) == achievementType)
    	{
    		return true;
    	}
    	return false;
    }

    
    /// <summary>
    /// Compares seconds since startup (Time.time) with lastAdLoadTime and returns true when they
    /// are more than 45 apart. It reads lastAdLoadTime but does not update it.
    /// </summary>
    public static bool EnoughTimePassedSinceLastInterstitialAd()
    {
    	
    	if((Time.time - lastAdLoadTime) > 45.0f)
    	{
    		return true;
    	}
    	return false;
    }
    
    /// <summary>
    /// Divides the short side by the long side, so the ratio is the same in either orientation. For
    /// 640 by 1136 that is about 0.563.
    /// </summary>
    public static float GetAspectRatio()
    {
    	float w = Mathf.Min (Screen.width, Screen.height);
    	float h = Mathf.Max (Screen.width, Screen.height);
    	
    	if((w/h) == 0.75f) //workaround for the Plantronics -> 960/1280 = 0.75 (shown to be incorrect on Emulator at Apple Store)
    	{
    		return 0.75f;
    	}
    	
    	return (w/h);
    
    }
    
    /// <summary>
    /// Starts a new letter game with the blue player and empty scores and letters, and leaves
    /// level-select mode. This sets skateLocationNumber to 5; InitialiseGameOfSkateLevel must run
    /// afterwards to set the location for skateLevelNumber 1.
    /// </summary>
    public static void ResetGameOfSkate()
    {
    	isBlueSkater = true;
    	gameOfSkateMode = true;
    	currentScoreSkatePlayer1 = 0;
    	currentScoreSkatePlayer2 = 0;
    	
    	skateLevelNumber = 1;
    	skateLocationNumber = 5;
    	locationSkateCount = 0;
    	skatePlayer1Letters = 0;
    	skatePlayer2Letters = 0;
    	levelSelectMode = false;
    }
    
    /// <summary>
    /// Maps skateLevelNumber 1-9 to a location number and name; for example, 3 gives 2 and
    /// "HOLLYWOOD". Any other value, including the 0 loaded when no letter-game data was saved,
    /// leaves both fields unchanged.
    /// </summary>
    public static void InitialiseGameOfSkateLevel()
    {
	    if(skateLevelNumber == 1)
	    {
	    	skateLocationNumber = 1;
	   	 	skateLocationName = "CARLSBAD";
	   	}
	   	else if(skateLevelNumber == 2)
	    {
	    	skateLocationNumber = 5;
	   	 	skateLocationName = "LOVE PARK";
	   	}
	   	else if(skateLevelNumber == 3)
	    {
	    	skateLocationNumber = 2;
	   	 	skateLocationName = "HOLLYWOOD";
	   	}
	   	else if(skateLevelNumber == 4)
	    {
	    	skateLocationNumber = 4;
	   	 	skateLocationName = "WILSHIRE";
	   	}
	   	else if(skateLevelNumber == 5)
	    {
	    	skateLocationNumber = 3;
	   	 	skateLocationName = "DOGTOWN";
	   	}
	   	else if(skateLevelNumber == 6)
	    {
	    	skateLocationNumber = 5;
	   	 	skateLocationName = "LOVE PARK";
	   	}
	   	else if(skateLevelNumber == 7)
	    {
	    	skateLocationNumber = 2;
	   	 	skateLocationName = "HOLLYWOOD";
	   	}
	   	else if(skateLevelNumber == 8)
	    {
	    	skateLocationNumber = 1;
	   	 	skateLocationName = "CARLSBAD";
	   	}
	   	else if(skateLevelNumber == 9)
	    {
	    	skateLocationNumber = 4;
	   	 	skateLocationName = "WILSHIRE";
	   	}  
    }
    
    
    /// <summary>
    /// Truncates the share of 24 achievements, which equals liteNumberOfLevels (8) times the three
    /// types. Example: 10 achievements gives 41.67, returned as 41.
    /// </summary>
    public static int GetTotalAchievementsPercentage_LITE()
    {
    	float totalNumber = GetTotalNumberOfAchievements();
		float percentage = (totalNumber/24.0f)*100.0f;
		int truncPercent = (int)percentage;
		
		return truncPercent;
    }
    
    /// <summary>
    /// Measures against 48 levels times three types (144). Example: 50 achievements gives 34.72,
    /// returned as 34.
    /// </summary>
    public static int GetTotalAchievementsPercentage()
    {
    	float totalNumber = GetTotalNumberOfAchievements();

		float percentage = (totalNumber/(GlobalSettings.numberOfLevels*3.0f))*100.0f;
		int truncPercent = (int)percentage;
		
		return truncPercent;
    }
    
    /// <summary>
    /// Counts each set flag of the three types across all 48 levels, whatever liteMode is. A level
    /// value of 7 adds 3.
    /// </summary>
    public static int GetTotalNumberOfAchievements()
    {
    	int totalNumber = 0;
		for(int i = 0; i < GlobalSettings.numberOfLevels; i++)
		{
			if(HasAchievement((i + 1), GlobalSettings.ACHIEVE_TYPE_SCORE))
			{
				totalNumber = totalNumber + 1;
			}
			if(HasAchievement((i + 1), GlobalSettings.ACHIEVE_TYPE_LIVES))
			{
				totalNumber = totalNumber + 1;
			}
			if(HasAchievement((i + 1), GlobalSettings.ACHIEVE_TYPE_TOKENS))
			{
				totalNumber = totalNumber + 1;
			}
		}
		
		return totalNumber;
    }
    
    /// <summary>
    /// Stores the letter-game state, with bools as 0/1 ints. Location number and name are not
    /// stored; InitialiseGameOfSkateLevel can rebuild them from skateLevelNumber after loading.
    /// </summary>
    public static void SaveGameOfSkateData()
    {
    	int gamSkateInt = 0;
    	int gamSkateAutoInt = 0;
    	int isBlueSkaterInt = 0;
    	
    	if(gameOfSkateMode)
    	{
    		gamSkateInt = 1;
    	}
    	
    	if(gameOfSkateAutoMode)
    	{
    		gamSkateAutoInt = 1;
    	}
    	
    	if(isBlueSkater)
    	{
    		isBlueSkaterInt = 1;
    	}
    	
    	PlayerPrefs.SetInt("GAME_OF_SKATE_MODE", gamSkateInt);
		PlayerPrefs.SetInt("GAME_OF_SKATE_AUTO_MODE", gamSkateAutoInt);
		PlayerPrefs.SetInt("SCORE_SKATE_PLAYER_1", currentScoreSkatePlayer1);
		PlayerPrefs.SetInt("SCORE_SKATE_PLAYER_2", currentScoreSkatePlayer2);
		PlayerPrefs.SetInt("SKATE_PLAYER_1_LETTERS", skatePlayer1Letters);
		PlayerPrefs.SetInt("SKATE_PLAYER_2_LETTERS", skatePlayer2Letters);
		PlayerPrefs.SetInt("SKATE_LEVEL_NUMBER", skateLevelNumber);
		PlayerPrefs.SetInt("SKATE_LOCATION_COUNT", locationSkateCount);
		PlayerPrefs.SetInt("SKATE_IS_BLUE_PLAYER", isBlueSkaterInt);
		
		PlayerPrefs.Save();
    }
    
    
    /// <summary>
    /// Reads the keys SaveGameOfSkateData writes. Only a stored 1 sets a flag, so with nothing
    /// saved every flag comes back false, including isBlueSkater, and every count comes back 0.
    /// </summary>
    public static void LoadGameOfSkateData()
    {
    	int gamSkateInt = 0;
    	int gamSkateAutoInt = 0;
    	int isBlueSkaterInt = 0;
    	
    	gamSkateInt = PlayerPrefs.GetInt("GAME_OF_SKATE_MODE");
    	gamSkateAutoInt = PlayerPrefs.GetInt("GAME_OF_SKATE_AUTO_MODE");
    	currentScoreSkatePlayer1 = PlayerPrefs.GetInt("SCORE_SKATE_PLAYER_1");
    	currentScoreSkatePlayer2 = PlayerPrefs.GetInt("SCORE_SKATE_PLAYER_2");
    	skatePlayer1Letters = PlayerPrefs.GetInt("SKATE_PLAYER_1_LETTERS");
    	skatePlayer2Letters = PlayerPrefs.GetInt("SKATE_PLAYER_2_LETTERS");
    	skateLevelNumber = PlayerPrefs.GetInt("SKATE_LEVEL_NUMBER");
    	locationSkateCount = PlayerPrefs.GetInt("SKATE_LOCATION_COUNT");
    	isBlueSkaterInt = PlayerPrefs.GetInt("SKATE_IS_BLUE_PLAYER");
    	
    	if(gamSkateInt == 1)
    	{
    		gameOfSkateMode = true;
    	}
    	else
    	{
    		gameOfSkateMode = false;
    	}
    	
    	if(gamSkateAutoInt == 1)
    	{
    		gameOfSkateAutoMode = true;
    	}
    	else
    	{
    		gameOfSkateAutoMode = false;
    	}
    	
    	if(isBlueSkaterInt == 1)
    	{
    		isBlueSkater = true;
    	}
    	else
    	{
    		isBlueSkater = false;
    	}
    }
    
    /// <summary>
    /// Restarts the campaign at resetStartLevel with zero score, tokens and checkpoint, and full
    /// lives. ResetLevelValues clears the slam count first. SaveUserData then stores level, lives
    /// and checkpoint, and SaveScore stores score, tokens and their hashes.
    /// </summary>
    public static void ResetGame()
    {
    	lastTokenCount = 0;
    	lastTokenBonus = 0;
    	
    	currentLevelNumber = resetStartLevel;
    	currentLocationNumber = 1;
    	currentScore = 0;
    	tokensCollectedLevel = 0;
    	tokensCollectedTotal = 0;
    	currentCheckpointXPos = 0;
    	currentCheckpointYPos = 0;
    	inGame = true;
    	
    	numberOfLives = initNumberOfLives;
    	
    	ResetLevelValues();
    	
    	SaveUserData();
	    SaveScore();
    }
    
    /// <summary>
    /// Level-select counterpart of ResetGame: it clears the levelSelect fields, turns on
    /// levelSelectMode and sets the shared inGame flag. It saves through SaveLevelSelectUserData,
    /// which writes level, lives, checkpoint, auto mode and the continue count, but not tokens.
    /// </summary>
    public static void ResetLevelSelectGame()
    {
    	levelSelectLastTokenCount = 0;
    	levelSelectLastTokenBonus = 0;
    	
    	levelSelectCurrentLevelNumber = resetStartLevel;
    	levelSelectCurrentLocationNumber  = 1;
    	levelSelectCurrentScore = 0;
    	levelSelectTokensCollectedLevel = 0;
    	levelSelectTokensCollectedTotal = 0;
    	levelSelectCurrentCheckpointXPos = 0;
    	levelSelectCurrentCheckpointYPos = 0;
    	inGame = true;
    	
    	levelSelectNumberOfLives = initNumberOfLives;
    	levelSelectMode = true;
    	
    	ResetLevelSelectLevelValues();
    
	    SaveLevelSelectUserData();
    }
    
    /// <summary>
    /// Returns 8 in lite mode and 48 otherwise. The level-score loops use this bound, while the
    /// arrays always have 48 slots.
    /// </summary>
    public static int GetNumberOfLevels()
    {
    	if(liteMode)
    	{
    		return liteNumberOfLevels;
    	}
    	
    	return numberOfLevels;
    }
    
    /// <summary>
    /// Wipes every key, then writes MIGRATED = 1 so MigratePlayerPrefs does not run over the
    /// emptied store. InitUserValues and SaveUserData then write defaults back. Purchase flags,
    /// prices and the other marker keys stay absent until they are set again.
    /// </summary>
    public static void DeleteAllSettings()
    {
    	PlayerPrefs.DeleteAll();
    	
    	PlayerPrefs.SetInt("MIGRATED", 1);
    	PlayerPrefs.Save();
    	
    	InitUserValues();
    	SaveUserData();
    }
    
    public static void UnlockFullVersion()
	{
    	liteMode = false;
		SaveUserData();
	}
    
    /// <summary>
    /// Resets in-memory settings and campaign progress to defaults, but saves only the earn-token
    /// count, so callers save the rest. numberOfContinues becomes initNumberOfContinues (3) in
    /// memory only; SaveUserData does not store it, while SaveLevelSelectUserData,
    /// PurchaseContinues and UseContinue do.
    /// </summary>
    public static void InitUserValues() 
    {
    	earnTokenCount = 0;
    	SaveEarnTokenCount();
    	
    	liteMode = INIT_liteMode;
    	
    	soundEnabled = true;
    	
   		Debug.Log ("SETTING 3 SOUND ENABLED" + soundEnabled);
    	
    	soundVolume = 95.0f;
    	showControls = true;
    	
    	autoMode = true;
		lastTokenCount = 0;
		lastTokenBonus = 0;
		
		currentLevelNumber = resetStartLevel;
		currentLocationNumber = 1;
		currentScore = 0;
		
		tokensCollectedLevel = 0;
		tokensCollectedTotal = 0;
		currentCheckpointXPos = 0;
		currentCheckpointYPos = 0;
		
		inGame = false; // true to skip title screen
		
		numberOfLives = initNumberOfLives;
		numberOfContinues = initNumberOfContinues;
    } 
    
    /// <summary>
    /// Returns a DEVICE_ constant, not a width. It classifies by width times height, which is the
    /// same in either orientation: two pixel counts give DEVICE_IPAD, one gives DEVICE_NORMAL, and
    /// every other count gives DEVICE_RETINA.
    /// </summary>
    public static int GetDeviceScreenWidth()
    {
    	
    	if((Screen.width*Screen.height) == 786432 || (Screen.width*Screen.height) == 3145728)
    	{
    		return DEVICE_IPAD;
    	}
    	else if((Screen.width*Screen.height) == 153600)
    	{
    		return DEVICE_NORMAL;
    	}
    	
    	return DEVICE_RETINA;
    }
    
    public static float GetMaxScreenDimension()
    {
    	float w = Screen.width;
    	float h = Screen.height;
    	
    	return Mathf.Max (w, h);
    	
    }
    
    /// <summary>
    /// Returns false on every device, which keeps the ID getters on their non-tablet branches.
    /// </summary>
    public static bool IsIpadAspect()
    {
    	return false;
    }

     /// <summary>
     /// True exactly once. The first call stores 1 under VERSION_142 and flushes; later calls see
     /// that value and return false.
     /// </summary>
     public static bool IsFirstLoadVersion142()
    {

    	int valInt = PlayerPrefs.GetInt("VERSION_142");
    	if(valInt == 0)
    	{
    		PlayerPrefs.SetInt("VERSION_142",1);
    		PlayerPrefs.Save();
    		return true;
    	}
    	
    	return false;

    }
    
    
    /// <summary>
    /// True only for one exact pixel count, in either orientation, because the product of width and
    /// height is symmetric.
    /// </summary>
    public static bool IsIphone5Aspect()
    {
    	if((Screen.width*Screen.height) == 727040)
    	{
    		return true;
    	}
    	return false;
    }
    
    public static bool IsRetinaAspect()
    {
    	//Disabling this as we now use Unity NGUI for main menu and this does not undertsand non Retina device
    	return true;
    }
    
    /// <summary>
    /// True only when GetDeviceScreenWidth classifies the screen as DEVICE_NORMAL.
    /// </summary>
    public static bool IsNonRetinaDevice()
    {
    	if(GetDeviceScreenWidth() == DEVICE_NORMAL)
    	{
    		return true;
    	}
    	
    	return false;
    }
    
    /// <summary>
    /// Returns a fixed string, so every hash in this class gets the same ending on every device.
    /// </summary>
    public static string GetPhoneUniqueID()
    {
    	return "1010011010";
    }
    
    /// <summary>
    /// Returns the MD5 of the UTF-8 bytes as lowercase hex. Each of the 16 bytes becomes two
    /// digits, and the per-byte PadLeft keeps leading zeros (byte 10 gives "0a"), for 32 characters
    /// in all. The load paths compare these strings with Equals, so case and padding must not
    /// change.
    /// </summary>
    public static string Md5Sum(string strToEncrypt)
	{
		System.Text.UTF8Encoding ue = new System.Text.UTF8Encoding();
		byte[] bytes = ue.GetBytes(strToEncrypt);
		
		// encrypt bytes
		MD5CryptoServiceProvider md5 = new MD5CryptoServiceProvider();
		byte[] hashBytes = md5.ComputeHash(bytes);
		
		// Convert the encrypted bytes back to a string (base 16)
		string hashString = "";
		
		for (int i = 0; i < hashBytes.Length; i++)
		{
			hashString += System.Convert.ToString(hashBytes[i], 16).PadLeft(2, '0');
		}
		
		return hashString.PadLeft(32, '0');
	}
    
    /// <summary>
    /// Maps currentLevelNumber to a location number and name, in blocks of four up to level 40 and
    /// then one block of eight (41-48) for location 6. Example: level 14 first passes the &lt;= 16
    /// test, giving 4 and "WILSHIRE". Levels below 1 fall into the first block; levels above 48
    /// leave both fields unchanged.
    /// </summary>
    public static void InitialiseLevel ()
    {   
	    if(currentLevelNumber <= 4)
	    {
	   	 	currentLocationNumber = 3;
	   	 	currentLocationText = "DOGTOWN";
	    }
	    else if(currentLevelNumber <= 8)
	    {
	    	currentLocationNumber = 1;
	    	currentLocationText = "CARLSBAD";
	    }
	    else if(currentLevelNumber <= 12)
	    {
	    	currentLocationNumber = 2;
	    	currentLocationText  = "HOLLYWOOD";
	    }
	    else if(currentLevelNumber <= 16)
	    {
	   	 	currentLocationNumber = 4;
	   	 	currentLocationText = "WILSHIRE";
	    }
	    else if(currentLevelNumber <= 20)
	    {
	   	 	currentLocationNumber = 5;
	   	 	currentLocationText = "LOVE PARK";
	    }
	    else if(currentLevelNumber <= 24)
	    {
	   	 	currentLocationNumber = 3;
	   	 	currentLocationText = "DOGTOWN";
	    }
	    else if(currentLevelNumber <= 28)
	    {
	   	 	currentLocationNumber = 1;
	   	 	currentLocationText = "CARLSBAD";
	    }
	    else if(currentLevelNumber <= 32)
	    {
	   	 	currentLocationNumber = 2;
	   	 	currentLocationText = "HOLLYWOOD";
	    }
	    else if(currentLevelNumber <= 36)
	    {
	   	 	currentLocationNumber = 4;
	   	 	currentLocationText = "WILSHIRE";
	    }
	     else if(currentLevelNumber <= 40)
	    {
	   	 	currentLocationNumber = 5;
	   	 	currentLocationText = "LOVE PARK";
	    }
	     else if(currentLevelNumber <= 48)
	    {
	   	 	currentLocationNumber = 6;
	   	 	currentLocationText = "TAMPA";
	    }
    }
    
    /// <summary>
    /// Same mapping as InitialiseLevel, applied to the level-select fields.
    /// </summary>
    public static void InitialiseLevelSelectLevel ()
    {   
	    if(levelSelectCurrentLevelNumber <= 4)
	    {
	   	 	levelSelectCurrentLocationNumber = 3;
	   	 	levelSelectCurrentLocationText = "DOGTOWN";
	    }
	    else if(levelSelectCurrentLevelNumber <= 8)
	    {
	    	levelSelectCurrentLocationNumber = 1;
	    	levelSelectCurrentLocationText = "CARLSBAD";
	    }
	    else if(levelSelectCurrentLevelNumber <= 12)
	    {
	    	levelSelectCurrentLocationNumber = 2;
	    	levelSelectCurrentLocationText  = "HOLLYWOOD";
	    }
	    else if(levelSelectCurrentLevelNumber <= 16)
	    {
	   	 	levelSelectCurrentLocationNumber = 4;
	   	 	levelSelectCurrentLocationText = "WILSHIRE";
	    }
	    else if(levelSelectCurrentLevelNumber <= 20)
	    {
	   	 	levelSelectCurrentLocationNumber = 5;
	   	 	levelSelectCurrentLocationText = "LOVE PARK";
	    }
	    else if(levelSelectCurrentLevelNumber <= 24)
	    {
	   	 	levelSelectCurrentLocationNumber = 3;
	   	 	levelSelectCurrentLocationText = "DOGTOWN";
	    }
	    else if(levelSelectCurrentLevelNumber <= 28)
	    {
	   	 	levelSelectCurrentLocationNumber = 1;
	   	 	levelSelectCurrentLocationText = "CARLSBAD";
	    }
	    else if(levelSelectCurrentLevelNumber <= 32)
	    {
	   	 	levelSelectCurrentLocationNumber = 2;
	   	 	levelSelectCurrentLocationText = "HOLLYWOOD";
	    }
	    else if(levelSelectCurrentLevelNumber <= 36)
	    {
	   	 	levelSelectCurrentLocationNumber = 4;
	   	 	levelSelectCurrentLocationText = "WILSHIRE";
	    }
	     else if(levelSelectCurrentLevelNumber <= 40)
	    {
	   	 	levelSelectCurrentLocationNumber = 5;
	   	 	levelSelectCurrentLocationText = "LOVE PARK";
	    }
	     else if(levelSelectCurrentLevelNumber <= 48)
	    {
	   	 	levelSelectCurrentLocationNumber = 6;
	   	 	levelSelectCurrentLocationText = "TAMPA";
	    }
    }
    
    /// <summary>
    /// True for the first level of each block in InitialiseLevel. 45 is not listed because levels
    /// 41-48 form a single location.
    /// </summary>
    public static bool IsFirstLevelInLocation(int checkLevelNumber)
    {
    if(checkLevelNumber == 1 || 
    	checkLevelNumber == 5 || 
    	checkLevelNumber == 9 || 
    	checkLevelNumber == 13 ||
    	checkLevelNumber == 17 ||
    	checkLevelNumber == 21 ||
    	checkLevelNumber == 25 ||
    	checkLevelNumber == 29 ||
    	checkLevelNumber == 33 ||
    	checkLevelNumber == 37 ||
    	checkLevelNumber == 41)
    	
  {
    	return true;
  }
  
  return false;	
    }
    
        /// <summary>
        /// Same level-to-name mapping as InitialiseLevel, without changing any field. Levels above
        /// 48 give "NOT_SET".
        /// </summary>
        public static string GetLocationText(int theLevelNumber)
    {   
	    if(theLevelNumber <= 4)
	    {
	   	 	return "DOGTOWN";
	    }
	    else if(theLevelNumber <= 8)
	    {
	    	return "CARLSBAD";
	    }
	    else if(theLevelNumber <= 12)
	    {
	    	return "HOLLYWOOD";
	    }
	    else if(theLevelNumber <= 16)
	    {
	   	 	return "WILSHIRE";
	    }
	    else if(theLevelNumber <= 20)
	    {
	   	 	return "LOVE PARK";
	    }
	    else if(theLevelNumber <= 24)
	    {
	   	 	return "DOGTOWN";
	    }
	    else if(theLevelNumber <= 28)
	    {
	   	 	return "CARLSBAD";
	    }
	    else if(theLevelNumber <= 32)
	    {
	   	 	return "HOLLYWOOD";
	    }
	    else if(theLevelNumber <= 36)
	    {
	   	 	return "WILSHIRE";
	    }
	     else if(theLevelNumber <= 40)
	    {
	   	 	return "LOVE PARK";
	    }
	     else if(theLevelNumber <= 48)
	    {
	   	 	return "TAMPA";
	    }
	    
	    return "NOT_SET";
    }
    
    
     /// <summary>
     /// Same as the overload above, applied to currentLevelNumber.
     /// </summary>
     public static string GetLocationText()
    {   
	    if(currentLevelNumber <= 4)
	    {
	   	 	return "DOGTOWN";
	    }
	    else if(currentLevelNumber <= 8)
	    {
	    	return "CARLSBAD";
	    }
	    else if(currentLevelNumber <= 12)
	    {
	    	return "HOLLYWOOD";
	    }
	    else if(currentLevelNumber <= 16)
	    {
	   	 	return "WILSHIRE";
	    }
	    else if(currentLevelNumber <= 20)
	    {
	   	 	return "LOVE PARK";
	    }
	    else if(currentLevelNumber <= 24)
	    {
	   	 	return "DOGTOWN";
	    }
	    else if(currentLevelNumber <= 28)
	    {
	   	 	return "CARLSBAD";
	    }
	    else if(currentLevelNumber <= 32)
	    {
	   	 	return "HOLLYWOOD";
	    }
	    else if(currentLevelNumber <= 36)
	    {
	   	 	return "WILSHIRE";
	    }
	     else if(currentLevelNumber <= 40)
	    {
	   	 	return "LOVE PARK";
	    }
	     else if(currentLevelNumber <= 48)
	    {
	   	 	return "TAMPA";
	    }
	    
	    return "NOT_SET";
    }
    
    public static void SaveUserLives()
    {
	    PlayerPrefs.SetInt("NUMBER_OF_LIVES", numberOfLives);
	    PlayerPrefs.Save();
    }
    
    
    public static void SaveLevelSelectUserLives()
    {
	    PlayerPrefs.SetInt("LEVEL_SELECT_NUMBER_OF_LIVES", levelSelectNumberOfLives);
	    PlayerPrefs.Save();
    }
    
    /// <summary>
    /// Stores level-select progress with the score truncated to an int. It then records that score
    /// as the level's best if it is higher and rewrites the whole score list with its hash.
    /// levelSelectCurrentLevelNumber must be 1-48, or AddLevelScoreV142 throws.
    /// </summary>
    public static void SaveLevelSelectScore ()
    {
    	PlayerPrefs.SetInt("LEVEL_SELECT_TOKENS_TOTAL", levelSelectTokensCollectedTotal);
		PlayerPrefs.SetInt("LEVEL_SELECT_TOKENS_LEVEL", levelSelectTokensCollectedLevel);
		PlayerPrefs.SetFloat("LEVEL_SELECT_CURRENT_CHECKPOINT_X", levelSelectCurrentCheckpointXPos);
		PlayerPrefs.SetFloat("LEVEL_SELECT_CURRENT_CHECKPOINT_Y", levelSelectCurrentCheckpointYPos);
		PlayerPrefs.SetInt("LEVEL_SELECT_CURRENT_SCORE", (int)levelSelectCurrentScore);
		PlayerPrefs.SetInt("LEVEL_SELECT_NUMBER_OF_LIVES", levelSelectNumberOfLives);
		
		AddLevelScoreV142(levelSelectCurrentLevelNumber, (int)levelSelectCurrentScore);
		SaveLevelScoresV142();
    }
    
    /// <summary>
    /// Stores the campaign score and lives, each beside an MD5 that LoadUserData recomputes. Value
    /// and hash have to be written together; writing only one of them makes the next load zero the
    /// value.
    /// </summary>
    public static void SaveScore()
    {
    	PlayerPrefs.SetInt("TOKENS_TOTAL", tokensCollectedTotal);
		PlayerPrefs.SetInt("TOKENS_LEVEL", tokensCollectedLevel);
		PlayerPrefs.SetInt("CURRENT_SCORE", (int)currentScore);
		
	
		// hashed as LoadUserData reads it back: the whole number saved above, as a float
		currentScoreHash = Md5Sum("" + (float)(int)currentScore + "cog101v2" + GetPhoneUniqueID());
		PlayerPrefs.SetString("CSCH", currentScoreHash);
		
		PlayerPrefs.SetInt("NUMBER_OF_LIVES", numberOfLives);
		
		// Hashes lives as integer text, e.g. 5 becomes "5" before the suffix, as LoadUserData
		// does.
		numberOfLivesHash = Md5Sum("" + numberOfLives + "cog101v2" + GetPhoneUniqueID());
		PlayerPrefs.SetString("NLVH", numberOfLivesHash);
		
		PlayerPrefs.SetFloat("CURRENT_CHECKPOINT_X", currentCheckpointXPos);
		PlayerPrefs.SetFloat("CURRENT_CHECKPOINT_Y", currentCheckpointYPos);
		
		PlayerPrefs.Save();
    }
    
    /// <summary>
    /// Full save including settings; SaveUserData(true) skips the settings block.
    /// </summary>
    public static void SaveUserData() 
    {
    	SaveUserData(false);
    }
    
    public static void SaveLevelSelectUserData() 
    {
    	int autoModeInt = 0;
    	if(levelSelectAutoMode)
		{
			  autoModeInt = 1;
		}
		
		PlayerPrefs.SetInt("LEVEL_SELECT_CURRENT_LEVEL", levelSelectCurrentLevelNumber);
		PlayerPrefs.SetInt("LEVEL_SELECT_NUMBER_OF_LIVES", levelSelectNumberOfLives);
		PlayerPrefs.SetFloat("LEVEL_SELECT_CURRENT_CHECKPOINT_X", levelSelectCurrentCheckpointXPos);
		PlayerPrefs.SetFloat("LEVEL_SELECT_CURRENT_CHECKPOINT_Y", levelSelectCurrentCheckpointYPos);
		PlayerPrefs.SetInt("LEVEL_SELECT_AUTO_MODE", autoModeInt);
		
		// The continue count goes under "MENU_SFX_VOLUME", the key that LoadIAPs,
		// PurchaseContinues and UseContinue read.
		PlayerPrefs.SetInt("MENU_SFX_VOLUME", numberOfContinues);
		
		PlayerPrefs.Save();
    }
    
    /// <summary>
    /// Always writes campaign level, lives with hash, checkpoint, unlocked count and the in-game
    /// flag. When savingInGame is false it also writes skater, auto mode, lite flag, sound settings
    /// and play count. Bools are stored as 1 or 0.
    /// </summary>
    public static void SaveUserData(bool savingInGame) 
    {
		int autoModeInt = 0;
		int inGameInt = 0;
		int soundEnabledInt = 0;
		int showControlsInt = 0;
		int liteModeInt = 0;
		
		if(autoMode)
		{
			  autoModeInt = 1;
		}
		
		if(liteMode)
		{
			  liteModeInt = 1;
		}
		
		if(inGame)
		{
			  inGameInt = 1;
		}
		
		if(showControls)
		{
			  showControlsInt = 1;
		}
		
		if(soundEnabled)
		{
			  soundEnabledInt = 1;
		}
		
		PlayerPrefs.SetInt("CURRENT_LEVEL", currentLevelNumber);
		
		PlayerPrefs.SetInt("NUMBER_OF_LIVES", numberOfLives);
		numberOfLivesHash = Md5Sum("" + numberOfLives + "cog101v2" + GetPhoneUniqueID());
		PlayerPrefs.SetString("NLVH", numberOfLivesHash);
		
		PlayerPrefs.SetFloat("CURRENT_CHECKPOINT_X", currentCheckpointXPos);
		PlayerPrefs.SetFloat("CURRENT_CHECKPOINT_Y", currentCheckpointYPos);
		
		PlayerPrefs.SetInt("LEVELS_UNLOCKED", numberOfLevelsUnlocked);
		
		PlayerPrefs.SetInt("IN_GAME2", inGameInt);
   		
   		if(!savingInGame)
   		{
   			PlayerPrefs.SetInt("CURRENT_SKATER", currentSkaterNumber);
			PlayerPrefs.SetInt("AUTO_MODE", autoModeInt);
			// The lite flag is stored under "AUDIO_VOLUME"; LoadUserData reads the same key into
			// liteModeInt.
			PlayerPrefs.SetInt("AUDIO_VOLUME", liteModeInt);
			PlayerPrefs.SetInt("TAPJOY_COINS", tapjoyCoinsCount);
			PlayerPrefs.SetInt ("SHOW_CONTROLS", showControlsInt);
			PlayerPrefs.SetInt ("SOUND_ENABLED", soundEnabledInt);
			PlayerPrefs.SetFloat ("SOUND_VOLUME", soundVolume);
			PlayerPrefs.SetInt("TIMES_PLAYED2", timesPlayed);
   		}
   		
   		PlayerPrefs.Save();
    }
    
    public static void SaveCheckPoint()
    {
    }
    
    /// <summary>
    /// Only flushes pending PlayerPrefs writes and stores nothing itself.
    /// </summary>
    public static void SaveHighScores ()
    {
    	PlayerPrefs.Save();
    }
    
    /// <summary>
    /// Builds the five-slot letter display: each earned letter followed by a dot, and the rest as
    /// underscores. Example: 2 letters gives "S.K.___". Any playerNumber other than 2 selects
    /// player 1.
    /// </summary>
    public static string GetPlayerLettersPadded(int playerNumber)
	{
		string[] letters = {"S","K","A","T","E"};
		int playerLetters = skatePlayer1Letters;
    	if(playerNumber == 2)
    	{
    		playerLetters = skatePlayer2Letters;
    	}
    	
    	string lettersString = "";
    	for(int i = 0; i < letters.Length; i++)
		{
			if(i < playerLetters)
			{
				lettersString = lettersString + letters[i] + ".";	
			}
			else
			{
				lettersString = lettersString + "_";
			}
		}
		
		return lettersString;
	}
    
    /// <summary>
    /// Shows earned letters only; for example, 2 gives "S.K.". A count above five indexes past the
    /// array and throws, while the padded version stops at five.
    /// </summary>
    public static string GetPlayerLetters(int playerNumber)
	{
		string[] letters = {"S","K","A","T","E"};
		int playerLetters = skatePlayer1Letters;
    	if(playerNumber == 2)
    	{
    		playerLetters = skatePlayer2Letters;
    	}
    	
    	string lettersString = "";
    	for(int i = 0; i < playerLetters; i++)
		{
			lettersString = lettersString + letters[i] + ".";		
		}
		
		return lettersString;
	}

    /// <summary>
    /// Sums best scores over the playable levels: 8 in lite mode, 48 otherwise.
    /// </summary>
    public static int GetTotalScoreV142 ()
    {
    
    	int total = 0;
		for(int i = 0; i < GetNumberOfLevels(); i++)
		{
			total += levelScores[i];
		}
	
		return total;
    
    }
    
    /// <summary>
    /// Fills levelScores from the underscore-joined text. A hash mismatch zeroes every playable
    /// level unless this is the first load before the LLSV142 marker. A missing or non-integer part
    /// becomes 0, and text with no underscore, such as a missing key, zeroes all playable levels.
    /// On the first load the marker is stored and SaveLevelScoresV142 writes the list with a fresh
    /// hash.
    /// </summary>
    public static void LoadLevelScoresV142()
    {
		bool firstLoadVersion142 = false;
    	int firstLoad = PlayerPrefs.GetInt("LLSV142");
    	if(firstLoad == 0)
    	{
    		firstLoadVersion142 = true;
    	}
    	
        levelScoresText = "" + PlayerPrefs.GetString("V142_SCORES");
		levelScoresHash = "" + PlayerPrefs.GetString("V142_SCORES_HASH");
		
		string temp_hash_val = Md5Sum("" + levelScoresText + "cog101v2" + GetPhoneUniqueID());
		
		bool cheatingDevice = false;
    	
    	if(!temp_hash_val.Equals(levelScoresHash) && !firstLoadVersion142)
    	{	
    		cheatingDevice = true;
    	}	
    	
    	String[] parts = levelScoresText.Split('_'); 
    	if(parts.Length > 1)
    	{
    		for(int i = 0; i < GetNumberOfLevels(); i++)
    		{
    			if(cheatingDevice)
    			{
    				levelScores[i] = 0;
    			}
    			else
    			{
    				levelScores[i] = 0;
    				int temp;
    				
    				// TryParse guards the parse, so a bad part such as "x" gives 0 instead of
    				// throwing.
    				if((i <  parts.Length) && int.TryParse(parts[i], out temp))
	    			{
	    				levelScores[i] = int.Parse(parts[i]);	
					}
					else
					{
						levelScores[i] = 0;
					}
    			}
    		}
    	}
    	else
    	{
    		for(int i = 0; i < GetNumberOfLevels(); i++)
    		{
    			levelScores[i] = 0;
    		}
    	}
    	
    	if(firstLoadVersion142)
    	{
    		firstLoadVersion142 = true;
    		PlayerPrefs.SetInt("LLSV142", 1);
    		PlayerPrefs.Save();
    		
    		SaveLevelScoresV142();
    	}
    
    }
    
    /// <summary>
    /// Writes the playable levels' scores joined by underscores, plus the MD5 that
    /// LoadLevelScoresV142 checks. Scores raised by AddLevelScoreV142 are stored only when this
    /// runs.
    /// </summary>
    public static void SaveLevelScoresV142()
    {
    	
    	System.Text.StringBuilder sb = new System.Text.StringBuilder ();
    	for(int i = 0; i < GetNumberOfLevels(); i++)
    	{
    		sb.Append (levelScores[i]);
    		
    		if(i < (levelScores.Length - 1))
    		{
    			sb.Append("_");
    		}
    	} 
    	
    	
    	levelScoresText = sb.ToString();
    	
    	levelScoresHash = Md5Sum("" + levelScoresText + "cog101v2" + GetPhoneUniqueID());
    
    	PlayerPrefs.SetString("V142_SCORES", levelScoresText);
    	PlayerPrefs.SetString("V142_SCORES_HASH", levelScoresHash);
    	
    	PlayerPrefs.Save();  
    }
    
    /// <summary>
    /// Keeps the higher of the stored and new score. levelNumber is 1-based, so level 3 updates
    /// index 2.
    /// </summary>
    public static void AddLevelScoreV142(int levelNumber, int scoreValue)
    {
    	int currentVal = levelScores[levelNumber - 1];

    	if(scoreValue > currentVal)
    	{
    		levelScores[levelNumber - 1] = scoreValue;
    	}
    }


    
    /// <summary>
    /// Clears the level-select score and slam count in memory and in PlayerPrefs, then flushes.
    /// </summary>
    public static void ResetLevelSelectLevelValues()
	{
		levelSelectLevelSlamCount = 0;
    	levelSelectCurrentScore = 0;
    	
    	PlayerPrefs.SetInt("LEVEL_SELECT_CURRENT_SCORE", 0);
    	PlayerPrefs.SetInt("LEVEL_SELECT_LEVEL_SLAM_COUNT", levelSelectLevelSlamCount);
		PlayerPrefs.Save();
	}
	
	/// <summary>
	/// Clears only the level-select score and leaves the slam count as it is.
	/// </summary>
	public static void ResetLevelStartScore()
	{
		levelSelectCurrentScore = 0;
    	PlayerPrefs.SetInt("LEVEL_SELECT_CURRENT_SCORE", 0);
		PlayerPrefs.Save();
	}
	
	/// <summary>
	/// Clears and stores the campaign slam count; resetLevelCount only counts calls in memory.
	/// </summary>
	public static void ResetLevelValues()
	{
		resetLevelCount++;
		levelSlamCount = 0;
   		PlayerPrefs.SetInt("LEVEL_SLAM_COUNT", levelSlamCount);
		PlayerPrefs.Save();
	}
	
	/// <summary>
	/// Each slam is stored and flushed immediately, so the stored count is current after every
	/// slam.
	/// </summary>
	public static void AddLevelSelectSlamCount()
	{
		levelSelectLevelSlamCount++;
		PlayerPrefs.SetInt("LEVEL_SELECT_LEVEL_SLAM_COUNT", levelSelectLevelSlamCount);
		PlayerPrefs.Save();
	}
	
	public static void AddSlamCount()
	{
		levelSlamCount++;
		PlayerPrefs.SetInt("LEVEL_SLAM_COUNT", levelSlamCount);
		PlayerPrefs.Save();
	}
	
	/// <summary>
	/// Returns the long side of the screen in any orientation; GetScreenHeight returns the short
	/// side.
	/// </summary>
	public static int GetScreenWidth()
	{
		return Mathf.Max (Screen.width, Screen.height); 
	}
	
	public static int GetScreenHeight()
	{
		return Mathf.Min (Screen.width, Screen.height); 
	}

    /// <summary>
    /// Loads level-select progress, the shared settings (controls, sound, volume, play count,
    /// unlocked count) and the continue count, then calls LoadIAPs and LoadLevelScoresV142. No hash
    /// check is done here. On the first load before the LLSUDV15 marker, it stores the marker and
    /// calls SaveLevelSelectUserData so the keys exist.
    /// </summary>
    public static void LoadLevelSelectUserData ()
    {
    	bool firstLoadVersion15 = false;
    	
    	int loaded = PlayerPrefs.GetInt("LLSUDV15");
    	if(loaded == 0)
    	{
    		firstLoadVersion15 = true;
    	}
    	
    	int showControlsInt = 0;
    	int soundEnabledInt = 0;
		int autoModeInt = 0;
		
    	levelSelectCurrentScore = PlayerPrefs.GetInt("LEVEL_SELECT_CURRENT_SCORE");
    	levelSelectNumberOfLives = PlayerPrefs.GetInt("LEVEL_SELECT_NUMBER_OF_LIVES");
    	levelSelectCurrentCheckpointXPos = PlayerPrefs.GetFloat("LEVEL_SELECT_CURRENT_CHECKPOINT_X");
    	levelSelectCurrentCheckpointYPos = PlayerPrefs.GetFloat("LEVEL_SELECT_CURRENT_CHECKPOINT_Y");
    	levelSelectTokensCollectedTotal = PlayerPrefs.GetInt("LEVEL_SELECT_TOKENS_TOTAL");
    	levelSelectTokensCollectedLevel = PlayerPrefs.GetInt("LEVEL_SELECT_TOKENS_LEVEL");
    	showControlsInt = PlayerPrefs.GetInt ("SHOW_CONTROLS");
    	soundEnabledInt = PlayerPrefs.GetInt ("SOUND_ENABLED");
    	autoModeInt = PlayerPrefs.GetInt("LEVEL_SELECT_AUTO_MODE");
    	soundVolume = PlayerPrefs.GetFloat ("SOUND_VOLUME");
    	timesPlayed = PlayerPrefs.GetInt("TIMES_PLAYED2");
    	
    	// A missing key reads as 0, which would leave no level unlocked, so it is raised to 1.
    	numberOfLevelsUnlocked = PlayerPrefs.GetInt("LEVELS_UNLOCKED");
    	if(numberOfLevelsUnlocked == 0)
    	{
    		numberOfLevelsUnlocked = 1;
    	}

		levelSelectLevelSlamCount = PlayerPrefs.GetInt("LEVEL_SELECT_LEVEL_SLAM_COUNT");
    	
    	// LoadIAPs below reads the same key again and sets the same value.
    	numberOfContinues = PlayerPrefs.GetInt("MENU_SFX_VOLUME");
    	
    	LoadIAPs ();

		if(autoModeInt == 1)
		{
			  levelSelectAutoMode = true;
		}
		else
		{
			 levelSelectAutoMode = false;
		}
		
		if(showControlsInt == 1)
		{
			  showControls = true;
		}
		else
		{
			 showControls = false;
		}
		
		if(soundEnabledInt == 1)
		{
			  soundEnabled = true;
		}
		else
		{
			 soundEnabled = false;
		}
    	
    	if(firstLoadVersion15)
    	{
    		PlayerPrefs.SetInt("LLSUDV15", 1);
    		PlayerPrefs.Save();
    		
    		SaveLevelSelectUserData();
    	}
    	
    	LoadLevelScoresV142();
    	
    }
    
     /// <summary>
     /// True for local-area or carrier-data reachability and false for NotReachable. This is the
     /// link type the platform reports, not proof that a server answers.
     /// </summary>
     public static bool HasInternetConnection()
    {

		if(Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork)
		{
			return true;
		}
		if(Application.internetReachability == NetworkReachability.ReachableViaCarrierDataNetwork)
		{
			return true;
		}
		
		return false;
    }
    
    /// <summary>
    /// Spends one continue from the stored count. A count of 0 or below returns false and changes
    /// nothing; otherwise the decremented value is stored, mirrored in numberOfContinues and saved.
    /// Example: a stored 1 returns true and leaves 0, so the next call returns false.
    /// </summary>
    public static bool UseContinue()
    {
    	var key_val = PlayerPrefs.GetInt("MENU_SFX_VOLUME");
    	
    	if(key_val <= 0)
    	{
    		return false;
    	}
    	
    	numberOfContinues = key_val - 1;
    		
    	//Save to set number of continues
		PlayerPrefs.SetInt("MENU_SFX_VOLUME", key_val - 1);
    	PlayerPrefs.Save();
    	
    	return true;
    }
    
    /// <summary>
    /// Loads campaign state and settings. Score and lives are checked against their MD5 keys and
    /// set to 0 on a mismatch, except on the first load before the LUDV15 marker; that load stores
    /// the marker and calls SaveUserData, which rewrites the lives hash. It ends by loading level
    /// scores and purchases, which also refreshes the continue count.
    /// </summary>
    public static void LoadUserData () 
    {  	
    	int autoModeInt = 0;
    	int inGameInt = 0;
    	int showControlsInt = 0;
    	int soundEnabledInt = 0;
    	int liteModeInt = 0;
    	
    	bool firstLoadVersion15 = false;
    	
    	int loaded = PlayerPrefs.GetInt("LUDV15");
    	if(loaded == 0)
    	{
    		firstLoadVersion15 = true;
    	}
    	
    	currentPlayerName = PlayerPrefs.GetString("PLAYER_NAME");
		// A blank or whitespace-only name is replaced with emptyPlayerName.
		if(currentPlayerName.Trim().Equals(""))
		{
			currentPlayerName = emptyPlayerName;
		}
		
		currentLevelNumber = PlayerPrefs.GetInt("CURRENT_LEVEL");
		
		// The score is stored as an int but held in a float field.
		currentScore = PlayerPrefs.GetInt("CURRENT_SCORE");
		
		currentScoreHash = PlayerPrefs.GetString("CSCH");
		
		string temp_hash_val = Md5Sum("" + currentScore + "cog101v2" + GetPhoneUniqueID());
		
		if(!firstLoadVersion15 && !temp_hash_val.Equals(currentScoreHash))
		{	
			currentScore = 0;
		}
		
		currentSkaterNumber = PlayerPrefs.GetInt("CURRENT_SKATER");
		
		numberOfLives = PlayerPrefs.GetInt("NUMBER_OF_LIVES");
		
		numberOfLivesHash = PlayerPrefs.GetString("NLVH");
		
		string temp_hash_val2 = Md5Sum("" + numberOfLives + "cog101v2" + GetPhoneUniqueID());
		
		// A mismatch sets lives to 0, not to initNumberOfLives.
		if(!firstLoadVersion15 && !temp_hash_val2.Equals(numberOfLivesHash))
		{	
			numberOfLives = 0;
		}
		
		currentCheckpointXPos = PlayerPrefs.GetFloat("CURRENT_CHECKPOINT_X");
		currentCheckpointYPos = PlayerPrefs.GetFloat("CURRENT_CHECKPOINT_Y");
		
		autoModeInt = PlayerPrefs.GetInt("AUTO_MODE");
		liteModeInt = PlayerPrefs.GetInt("AUDIO_VOLUME");
		tapjoyCoinsCount = PlayerPrefs.GetInt("TAPJOY_COINS");
		inGameInt = PlayerPrefs.GetInt("IN_GAME2");
		
		tokensCollectedTotal= PlayerPrefs.GetInt("TOKENS_TOTAL");
		tokensCollectedLevel= PlayerPrefs.GetInt("TOKENS_LEVEL");
		
		showControlsInt = PlayerPrefs.GetInt ("SHOW_CONTROLS");
		soundEnabledInt = PlayerPrefs.GetInt ("SOUND_ENABLED");
		soundVolume = PlayerPrefs.GetFloat ("SOUND_VOLUME");
		
		timesPlayed = PlayerPrefs.GetInt("TIMES_PLAYED2");
    	
    	numberOfLevelsUnlocked = PlayerPrefs.GetInt("LEVELS_UNLOCKED");
    	if(numberOfLevelsUnlocked == 0)
    	{
    		numberOfLevelsUnlocked = 1;
    	}
		
		levelSlamCount = PlayerPrefs.GetInt("LEVEL_SLAM_COUNT");
		
		if(autoModeInt == 1)
		{
			  autoMode = true;
		}
		else
		{
			 autoMode = false;
		}
		
		if(liteModeInt == 1)
		{
			  liteMode = true;
		}
		else
		{
			 liteMode = false;
		}
		
		//Not sure why we were overwritting this, but it was a bug - fixed with Alpha 10
		liteMode = false;
		
		if(inGameInt == 1)
		{
			  inGame = true;
		}
		else
		{
			 inGame = false;
		}
		
		if(showControlsInt == 1)
		{
			  showControls = true;
		}
		else
		{
			 showControls = false;
		}
		
		if(soundEnabledInt == 1)
		{
			  soundEnabled = true;
		}
		else
		{
			 soundEnabled = false;
		}
		
		if(firstLoadVersion15)
    	{
    		PlayerPrefs.SetInt("LUDV15", 1);
    		PlayerPrefs.Save();
    		
    		SaveUserData();
    	}
    	
    	LoadLevelScoresV142();
    	LoadIAPs();
    }
    

    
}
