using UnityEngine;

/// <summary>
/// The player's saved progress, purchases and settings, kept in PlayerPrefs.
/// </summary>
public class PreferenceManager {

	const int START_CASH = 2000;
	const int START_COINS = 100;
	const float RELOAD_TIME_STEP = 0.5f;

	static readonly int[] AIR_GUN_CAPACITY = { 12, 15, 20, 25, 30 };
	static readonly int[] AIR_GUN_RATE = { 40, 50, 60, 70 };

	/// <summary>
	/// Set by the store's purchase of ad removal; nothing in the game sets it.
	/// </summary>
	public static bool AdsRemoved {
		get { return PlayerPrefs.GetInt ("AdsRemoved", 0) == 1; }
	}

	public static bool HasLogIn {
		get { return PlayerPrefs.GetInt ("HasLogIn", 0) == 1; }
		set { PlayerPrefs.SetInt ("HasLogIn", value ? 1 : 0); }
	}

	public static bool HasRatedUs {
		get { return PlayerPrefs.GetInt ("HasRatedUs", 0) == 1; }
		set { PlayerPrefs.SetInt ("HasRatedUs", value ? 1 : 0); }
	}

	public static int getLevelNumber () {
		return PlayerPrefs.GetInt ("LevelNumber", 1);
	}

	public static void setLevelNumber (int level) {
		PlayerPrefs.SetInt ("LevelNumber", level);
	}

	/// <summary>
	/// Level 1 is the tutorial, so it has been shown once the player is past it.
	/// </summary>
	public static bool getGameTutorialShowin () {
		return getLevelNumber () > 1;
	}

	public static bool getStoreTutorialShown () {
		return PlayerPrefs.GetInt ("StoreTutorialShown", 0) == 1;
	}

	public static int getSelectedGun () {
		return PlayerPrefs.GetInt ("SelectedGun", 1);
	}

	public static void setSelectedGun (int id) {
		PlayerPrefs.SetInt ("SelectedGun", id);
	}

	public static bool getIsGunUnLocked (int id) {
		return PlayerPrefs.GetInt ("GunUnLocked" + id, id == 1 ? 1 : 0) == 1;
	}

	public static void setIsGunUnLocked (int id, bool unlocked) {
		PlayerPrefs.SetInt ("GunUnLocked" + id, unlocked ? 1 : 0);
	}

	public static int getPlayerCash () {
		return PlayerPrefs.GetInt ("PlayerCash", START_CASH);
	}

	public static void decrementPlayerCash (int amount) {
		PlayerPrefs.SetInt ("PlayerCash", getPlayerCash () - amount);
	}

	public static int getPlayerCoins () {
		return PlayerPrefs.GetInt ("PlayerCoins", START_COINS);
	}

	public static void decrementPlayerCoins (int amount) {
		incrementPlayerCoins (-amount);
	}

	public static void incrementPlayerCoins (int amount) {
		PlayerPrefs.SetInt ("PlayerCoins", getPlayerCoins () + amount);
	}

	public static int getPlayeHealth () {
		return PlayerPrefs.GetInt ("PlayerHealth", 100);
	}

	public static void UpdatePlayerHealth (int amount) {
		PlayerPrefs.SetInt ("PlayerHealth", getPlayeHealth () + amount);
	}

	public static int getInvisiabilityLevel () {
		return PlayerPrefs.GetInt ("InvisiabilityLevel", 0);
	}

	public static void upgradeInvisiabilityLevel (int levels) {
		PlayerPrefs.SetInt ("InvisiabilityLevel", getInvisiabilityLevel () + levels);
	}

	public static int getAirStrikeLevel () {
		return PlayerPrefs.GetInt ("AirStrikeLevel", 1);
	}

	static int getAirGunCapacity (int id) {
		return PlayerPrefs.GetInt ("AirGunCapacity" + id, AIR_GUN_CAPACITY [id - 1]);
	}

	public static int getAirGunCapacity1 () { return getAirGunCapacity (1); }
	public static int getAirGunCapacity2 () { return getAirGunCapacity (2); }
	public static int getAirGunCapacity3 () { return getAirGunCapacity (3); }
	public static int getAirGunCapacity4 () { return getAirGunCapacity (4); }
	public static int getAirGunCapacity5 () { return getAirGunCapacity (5); }

	static int getAirGunRate (int id) {
		return PlayerPrefs.GetInt ("AirGunRate" + id, AIR_GUN_RATE [id - 1]);
	}

	public static int getAirGunRate1 () { return getAirGunRate (1); }
	public static int getAirGunRate2 () { return getAirGunRate (2); }
	public static int getAirGunRate3 () { return getAirGunRate (3); }
	public static int getAirGunRate4 () { return getAirGunRate (4); }

	static float getAirGunReloadTime (int id) {
		return PlayerPrefs.GetFloat ("AirGunReloadTime" + id, STATCONSTANTS.GunMaxReloadTime [id - 1]);
	}

	public static float getAirGunReloadTime1 () { return getAirGunReloadTime (1); }
	public static float getAirGunReloadTime2 () { return getAirGunReloadTime (2); }
	public static float getAirGunReloadTime3 () { return getAirGunReloadTime (3); }
	public static float getAirGunReloadTime4 () { return getAirGunReloadTime (4); }
	public static float getAirGunReloadTime5 () { return getAirGunReloadTime (5); }

	/// <summary>
	/// One step faster, never below the gun's minimum reload time.
	/// </summary>
	static void upgradeAirGunReloadTime (int id) {
		float reloadTime = Mathf.Clamp (getAirGunReloadTime (id) - RELOAD_TIME_STEP, STATCONSTANTS.GunMinReloadTime [id - 1], STATCONSTANTS.GunMaxReloadTime [id - 1]);
		PlayerPrefs.SetFloat ("AirGunReloadTime" + id, reloadTime);
	}

	public static void upgradeAirGunReloadTime1 () { upgradeAirGunReloadTime (1); }
	public static void upgradeAirGunReloadTime2 () { upgradeAirGunReloadTime (2); }
	public static void upgradeAirGunReloadTime3 () { upgradeAirGunReloadTime (3); }
	public static void upgradeAirGunReloadTime4 () { upgradeAirGunReloadTime (4); }
}
