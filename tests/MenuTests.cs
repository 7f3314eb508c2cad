/*
 * Starts the game through Game.Start and checks the menus: sign-in, level-select pages, the
 * loading scene, the rate-us prompt, ads and saved progress. Calls to outside services are checked
 * in Game.Output, where the host prints them.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests
{
	static string Label(GameObject level) { return level.GetComponentInChildren<TextMesh>().text; }

	static int Sprite(GameObject level) { return level.GetComponent<tk2dSprite>().spriteId; }

	[Fact]
	public void MainMenuSignsInAndOpensItsScreens()
	{
		// With sign-in failing, the SignIn screen stays and no login is stored; a normal start
		// then signs in.
		Game.Start(1, null, true);
		Assert.NotNull(Game.Find("SignIn"));
		Assert.False(PreferenceManager.HasLogIn);

		Game.Start();
		Assert.Null(Game.Find("SignIn"));
		Assert.True(PreferenceManager.HasLogIn);
		Game.Run("send MainMenu OnPlayButtonPressed");
		Assert.NotNull(Game.Find("LevelSelect"));
		Game.Run("send MainMenu OnStoreButtonPressed");
		Assert.NotNull(Game.Find("Store"));
		Game.Run("send MainMenu OnLeaderBoardPressed", "send MainMenu OnAchievementsPressed");
		Assert.Contains("Play Games: leaderboard", Game.Output.ToString());
		Assert.Contains("Play Games: achievements", Game.Output.ToString());
	}

	[Fact]
	public void LevelSelectShowsTheSavedLevelOnItsPage()
	{
		Game.Start(15);
		Game.Run("send MainMenu OnPlayButtonPressed");
		GameObject[] levels = Game.Find<LevelSelection>("LevelSelect").levels;
		// With twelve buttons a page, level 15 is index 2 on the page for 13 to 24: earlier
		// buttons expect sprite 2, its own 0, later ones 5, and it is clickable while index 1 is
		// not.
		Assert.Equal(new[] { 2, 2, 0, 5, 5, 5, 5, 5, 5, 5, 5, 5 }, levels.Select(Sprite));
		Assert.Equal("15", Label(levels[2]));
		Assert.Equal("", Label(levels[3]));
		Assert.True(levels[2].GetComponent<Collider>().enabled);
		Assert.False(levels[1].GetComponent<Collider>().enabled);
		Game.Run("send LevelSelect onBack");
		Assert.Null(Game.Find("LevelSelect"));

		Game.Start(24);
		Game.Run("send MainMenu OnPlayButtonPressed");
		levels = Game.Find<LevelSelection>("LevelSelect").levels;
		// Level 24 closes that same page at index 11.
		Assert.Equal(new[] { 2, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2, 0 }, levels.Select(Sprite));
		Assert.Equal("24", Label(levels[11]));
	}

	[Fact]
	public void LevelButtonLoadsTheLevelThroughTheLoadingScene()
	{
		Game.Start(3);
		Game.Run("send MainMenu OnPlayButtonPressed", "send LevelSelect onLevelButton");
		Assert.Equal("LoadingScene", Application.loadedLevelName);
		// After 0.02 s of frames LoadingScene gives way to Scene1.
		Game.Run("wait 0.02");
		Assert.Equal("Scene1", Application.loadedLevelName);
		Assert.Contains("Tapdaq: load ad for level 3", Game.Output.ToString());
		Assert.Contains("Tapdaq: level end ad for level 3", Game.Output.ToString());
	}

	[Fact]
	public void RateUsOpensTheStorePageOrHidesOrGoesForGood()
	{
		Game.Start();
		Game.Run("send RateUs OnYes");
		// Yes opens the store page, leaves 130 coins and destroys the prompt.
		Assert.Contains("OpenURL market://details?id=", Game.Output.ToString());
		Assert.Equal(130, PreferenceManager.getPlayerCoins());
		Assert.Null(Game.Find("RateUs"));

		Game.Start();
		RateUsScript rateUs = Game.Find<RateUsScript>("RateUs");
		Game.Run("send RateUs OnMayBe");
		Assert.False(rateUs.gameObject.activeSelf);
		// Unity's object truth test: Maybe hides the prompt without destroying it or storing a
		// rating, while Don't Show below destroys it and stores one.
		Assert.True(rateUs);
		Assert.False(PreferenceManager.HasRatedUs);

		Game.Start();
		rateUs = Game.Find<RateUsScript>("RateUs");
		Game.Run("send RateUs OnDontShow");
		Assert.False(rateUs);
		Assert.True(PreferenceManager.HasRatedUs);
	}

	[Fact]
	public void InterstitialIsRequestedUntilLoadedAndBannerIsSkippedWithAdsRemoved()
	{
		Game.Start();
		Assert.Contains("AdMob: banner shown", Game.Output.ToString());
		AdManager.RequestAdMobInterstitial();
		AdManager.ShowAdmonInterstitial();
		AdManager.ShowAdmonInterstitial();
		AdManager.ShowAdmonInterstitial();
		string output = Game.Output.ToString();
		// Split pieces minus one count occurrences: one request and three show calls must yield
		// two shows and two requests.
		Assert.Equal(2, output.Split("AdMob: interstitial shown").Length - 1);
		Assert.Equal(2, output.Split("RequestAdMobInterstitial").Length - 1);

		// Start keeps a prefs file it is given instead of making a new temp one, so AdsRemoved set
		// here suppresses the banner.
		string file = Path.GetTempFileName();
		PlayerPrefs.path = file;
		PlayerPrefs.SetInt("AdsRemoved", 1);
		PlayerPrefs.Save();
		Game.Start(1, file);
		Assert.DoesNotContain("banner", Game.Output.ToString());
		Assert.Null(AdManager.bannerView);
	}

	[Fact]
	public void ProgressSurvivesARestart()
	{
		// Writes level 2 to the host's real prefs file, plays it through from console input in one
		// Program.Main run, and expects a second run to show level 3 on level select.
		PlayerPrefs.path = Program.PREFS_FILE;
		PreferenceManager.setLevelNumber(2);
		PlayerPrefs.Save();
		Console.SetIn(new StringReader("send MainMenu OnPlayButtonPressed\nsend LevelSelect onLevelButton\nwait 0.1\ndrag 7.2 0\nwait 45\n"));
		Program.Main();
		Console.SetIn(new StringReader("send MainMenu OnPlayButtonPressed\n"));
		Program.Main();
		Assert.Equal("3", Label(Game.Find<LevelSelection>("LevelSelect").levels[2]));
		File.Delete(Program.PREFS_FILE);
	}
}
