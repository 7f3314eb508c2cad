/// <summary>
/// Game-wide state shared between scenes and scripts.
/// </summary>
public class Constants {

	public enum Android_Scene { MENU, STORE, LOADING, GAMEPLAY }

	public static Android_Scene Current_Scene;

	public static bool LevelSwitchFromMenu;
	public static bool StoreFromMenu;
	// True when the coin panel opened because cash was short, false for coins.
	public static bool CashSelected;
	public static bool IsFirstTime;
	public static int Bullet_Fired;
	public static bool isTutorialSpawningPaused;

	// Air strike levels from which 14 and 18 bombs are dropped.
	public const int LV_AIRSTRIKE_2 = 3;
	public const int LV_AIRSTRIKE_3 = 6;
	public static int AIRSTRIKE_DAMAGE = 30;

	/// <summary>
	/// Clears the per-level state before the next level starts.
	/// </summary>
	public static void reset () {
		Bullet_Fired = 0;
		isTutorialSpawningPaused = false;
	}
}
