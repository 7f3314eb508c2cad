// Stand-ins for the ad, analytics and Play Games services: the AdMob SDK (GoogleMobileAds.Api) and the
// game's wrappers of Tapdaq, Game Analytics and Play Games. Nothing is sent; each prints what it does.
using System;
using UnityEngine;

namespace GoogleMobileAds.Api
{
	public enum AdSize { Banner }

	public enum AdPosition { Bottom }

	public class AdRequest
	{
		public class Builder
		{
			public AdRequest Build() { return new AdRequest(); }
		}
	}

	public class AdFailedToLoadEventArgs : EventArgs
	{
		public string Message;
	}

	public class BannerView
	{
		string adUnitId;

		public BannerView(string adUnitId, AdSize size, AdPosition position) { this.adUnitId = adUnitId; }

		public void LoadAd(AdRequest request) { Debug.Log("AdMob: banner requested " + adUnitId); }

		public void Show() { Debug.Log("AdMob: banner shown " + adUnitId); }
	}

	/// <summary>
	/// Loads at once; a shown ad is used up, as AdMob's are.
	/// </summary>
	public class InterstitialAd
	{
		string adUnitId;
		bool loaded;

		public InterstitialAd(string adUnitId) { this.adUnitId = adUnitId; }

		public void LoadAd(AdRequest request) { loaded = true; }

		public bool IsLoaded() { return loaded; }

		public void Show()
		{
			loaded = false;
			Debug.Log("AdMob: interstitial shown " + adUnitId);
		}
	}
}

public class NORRELIATapdaqHandler
{
	public static NORRELIATapdaqHandler Instance = new NORRELIATapdaqHandler();

	public void LoadAd(int level) { Debug.Log("Tapdaq: load ad for level " + level); }

	public void ShowAd() { Debug.Log("Tapdaq: show ad"); }

	public void RequestLevelEndAd(int level) { Debug.Log("Tapdaq: level end ad for level " + level); }

	public void CloseMenuAd() { Debug.Log("Tapdaq: close menu ad"); }
}

public static class GAManager
{
	public static void LogDesignEvent(string eventName) { Debug.Log("GA: " + eventName); }
}

public static class PlayServicesManager
{
	public static void ShowLeaderboard() { Debug.Log("Play Games: leaderboard"); }

	public static void ShowAchievement() { Debug.Log("Play Games: achievements"); }

	public static void UnlockAchievement(string achievementId) { Debug.Log("Play Games: unlock " + achievementId); }
}
