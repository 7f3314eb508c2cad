/*
 * Holds ad configuration constants and static ad state, and wraps the Google Mobile Ads banner and
 * interstitial in static methods that the menus call. Banner requests and shows return early when
 * PreferenceManager.AdsRemoved is set. The banner is created on its first show and kept in the
 * static bannerView. Each interstitial request replaces the static interstitial, so a later show
 * checks the newest request. A second interstitial path hands loading and showing to
 * NORRELIATapdaqHandler for the selected level, and the instance Handle methods log ad lifecycle
 * events.
 */
using UnityEngine;
using GoogleMobileAds.Api;


public class AdManager
{
	public const string PACKAGE_NAME = "com.zalnoro.flappybird.jungle";
	public const string TAPJOY_APP_SECRET_KEY = "YOUR_TAPJOY_APP_SECRET_KEY";
	public const string TAPJOY_APP_ID 		= "YOUR_TAPJOY_APP_ID";
	public const string FB_LIKE 			= "https://www.facebook.com";
	public const string CB_APPID 			= "YOUR_CHARTBOOST_APP_ID";
	public const string CB_APPSIGNATURE 	= "YOUR_CHARTBOOST_APP_SIGNATURE";

	public const string HeyzapSDK_PublisherID 	= "YOUR_HEYZAP_PUBLISHER_ID";
	 //Banner Ad Id, Interstitial Ad Id
	public const string AdMob_BannerAd 			= "YOUR_ADMOB_BANNER_AD_UNIT_ID";
	public const string AdMob_AllInterstitial 	= "YOUR_ADMOB_INTERSTITIAL_AD_UNIT_ID";

	//promotion houses tags
	public const string PH_GAMELAUNCH 	= "game_launch";
	public const string PH_GAMERESUME 	= "game_resume";
	public const string PH_LEVELCOMPLETE= "level_complete";
	public const string PH_STOREOPEN 	= "store_open";
	public const string PH_MAINMENU 	= "main_menu";

	//platforms
	public const int P_ANDROID = 0;
	public const int P_AMAZON = 1;

	public const int PLATFORM = P_ANDROID;

	//MoPub
	public const string MP_BannerAd  = "YOUR_MOPUB_BANNER_AD_UNIT_ID";
	public const string MP_AllInterstitial = "YOUR_MOPUB_INTERSTITIAL_AD_UNIT_ID";
	public static bool Islaunched = false;

	public static bool isRateUsShowing = false;
	public static bool TAPJOY_INIT = false;

	//Admob
	public static BannerView bannerView;
	/// <summary>
	/// Replaced by every RequestAdMobInterstitial call; ShowAdmonInterstitial reads whichever
	/// instance was assigned last.
	/// </summary>
	public static InterstitialAd interstitial;
	public static bool isBannerLoaded;
	public static bool areAdsInitialized;
	public static bool isExitPressed;
	public static bool showInterstatialWhenLoaded;

	public static void RequestAdmobBanner(){
		if (PreferenceManager.AdsRemoved)
			return;
		// A new BannerView replaces any earlier one in the static field; it sits at the bottom of
		// the screen and starts loading at once.
		bannerView = new BannerView (AdMob_BannerAd, AdSize.Banner, AdPosition.Bottom);
		bannerView.LoadAd (new AdRequest.Builder ().Build ());
	}

	public static void ShowAdmobBanner(){
		if (PreferenceManager.AdsRemoved)
			return;
		// AdsRemoved was already checked above, so RequestAdmobBanner cannot return early here and
		// bannerView is set before Show.
		if (bannerView == null)
			RequestAdmobBanner ();
		bannerView.Show ();
	}

		/**
	*  Function to CACHE AdMob Interstitial ad
	*/
	
		
	public static void RequestAdMobInterstitial()
	{
		// Initialize an InterstitialAd.
		interstitial = new InterstitialAd (AdMob_AllInterstitial);
		// Create an empty ad request.
		AdRequest request = new AdRequest.Builder ().Build ();
		// Load the interstitial with the request.
		interstitial.LoadAd (request);
		Debug.Log ("RequestAdMobInterstitial");
	}
	
		/**
	*	Function to SHOW AdMob Interstitial ad
	*/
	public static void ShowAdmonInterstitial()
	{
		// interstitial must already have been assigned by RequestAdMobInterstitial, as
		// LevelSelection.OnEnable does, because it is used here without a null check. When the ad
		// is not ready, nothing is shown this time and a fresh load starts, so a later call may
		// succeed.
		if(interstitial.IsLoaded()){
			interstitial.Show();
			Debug.Log ("ShowAdmonInterstitial");
		}else{
			RequestAdMobInterstitial();
		}
	}

	
	public static void cacheChartBoost(){
    	}
	
	public static void showChartBoost(){
	}


	public static void loadBanner(){
		if (PreferenceManager.AdsRemoved)
			return;
		try{
			
		}catch{}
	}
	
	public static void showAdmob(){
		if (PreferenceManager.AdsRemoved)
			return;
		try{
			
		}catch{}
	}
	
	public static void hideAdmob(){
		try{
		Debug.Log ("Banner is now Hide");
		}catch{}
	}
	
	public static void ShowPHContent(string tag){
		if (PreferenceManager.AdsRemoved)
			return;
	}

	public static void LoadMopubInterstitial () {
		Debug.Log ("AD_LOG: ADManager.LoadTapdaq -> LoadTapdaqAd");
		// Loads for LevelManager.Selected_level, so that field should hold the level about to be
		// played; LevelSelection.onLevelButton calls this before switching levels.
		NORRELIATapdaqHandler.Instance.LoadAd (LevelManager.Selected_level);
	}

	public static void ShowMopubInterstitial() {
		Debug.Log("AD_LOG: ADManager.ShowTapdaqAd");
		// Whether an ad is ready is left to NORRELIATapdaqHandler.
		NORRELIATapdaqHandler.Instance.ShowAd ();
	}

	//Admob Callback
	public void HandleAdLoaded (object sender, System.EventArgs args)
	{
		// These instance handlers only log, except this one, which also calls showAdmob; none of
		// the methods above attach them to ad events.
		Debug.Log ("HandleAdLoaded event received.");
		showAdmob ();
	}

	public void HandleAdFailedToLoad (object sender, AdFailedToLoadEventArgs args)
	{
		// args.Message carries the failure reason reported by the ads SDK.
		Debug.Log ("HandleFailedToReceiveAd event received with message: " + args.Message);
	}

	public void HandleAdOpened (object sender, System.EventArgs args)
	{
		Debug.Log ("HandleAdOpened event received");
	}

	void HandleAdClosing (object sender, System.EventArgs args)
	{
		Debug.Log ("HandleAdClosing event received");
	}

	public void HandleAdClosed (object sender, System.EventArgs args)
	{
		Debug.Log ("HandleAdClosed event received");
	}
	
	public void HandleAdLeftApplication (object sender, System.EventArgs args)
	{
		Debug.Log ("HandleAdLeftApplication event received");
	}

	public void HandleInterstitialLoaded (object sender, System.EventArgs args)
	{
		Debug.Log ("HandleInterstitialLoaded event received.");
	}
	
	public void HandleInterstitialFailedToLoad (object sender, AdFailedToLoadEventArgs args)
	{
		Debug.Log ("HandleInterstitialFailedToLoad event received with message: " + args.Message);
	}
	
	public void HandleInterstitialOpened (object sender, System.EventArgs args)
	{
		Debug.Log ("HandleInterstitialOpened event received");
	}
	
	void HandleInterstitialClosing (object sender, System.EventArgs args)
	{
		Debug.Log ("HandleInterstitialClosing event received");
	}
	
	public void HandleInterstitialClosed (object sender, System.EventArgs args)
	{
		Debug.Log ("HandleInterstitialClosed event received");
	}
	
	public void HandleInterstitialLeftApplication (object sender, System.EventArgs args)
	{
		Debug.Log ("HandleInterstitialLeftApplication event received");
	}
}
