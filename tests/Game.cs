using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the host as a fresh program would, with its own prefs file, and drives it with the host's
/// commands; Output holds what it printed.
/// </summary>
public static class Game
{
	public static StringWriter Output;

	public static string Start(int level = 1, string prefsFile = null, bool signInFails = false)
	{
		prefsFile = prefsFile ?? Path.GetTempFileName();
		PlayerPrefs.path = prefsFile;
		PreferenceManager.setLevelNumber(level);
		PlayerPrefs.Save();
		LevelManager.Selected_level = level;
		Constants.reset();
		Constants.LevelSwitchFromMenu = Constants.StoreFromMenu = Constants.IsFirstTime = false;
		AdManager.bannerView = null;
		AdManager.interstitial = null;
		Social.signInFails = signInFails;
		UnityEngine.Random.InitState(7);
		Time.deltaTime = 1f / 60f;
		Output = new StringWriter();
		Console.SetOut(Output);
		Program.Start(prefsFile);
		return prefsFile;
	}

	public static void Run(params string[] lines)
	{
		foreach (string line in lines)
			Program.Run(line);
	}

	/// <summary>
	/// Main menu, Play, the level button: LoadingScene, then Scene1, at the given frames per second.
	/// </summary>
	public static void Play(int level = 1, int frameRate = 60)
	{
		Start(level);
		Time.deltaTime = 1f / frameRate;
		Run("send MainMenu OnPlayButtonPressed", "send LevelSelect onLevelButton", "wait 0.1");
	}

	public static GameObject Find(string name) { return GameObject.Find(name); }

	public static T Find<T>(string name) { return GameObject.Find(name).GetComponent<T>(); }

	public static GameObject[] Enemies() { return GameObject.FindGameObjectsWithTag("enemy"); }

	/// <summary>
	/// Runs frames until the condition holds or the seconds are up; true if it held.
	/// </summary>
	public static bool WaitFor(Func<bool> condition, float seconds)
	{
		for (float time = 0f; time < seconds; time += Time.deltaTime)
		{
			if (condition())
				return true;
			Engine.Frame();
		}
		return condition();
	}
}
