/// <summary>
/// The selected level, shared with the ad calls, and its enemy figures.
/// </summary>
public class LevelManager : AsLevelManager {

	public static int Selected_level = PreferenceManager.getLevelNumber ();

	/// <summary>
	/// No level has a boss.
	/// </summary>
	public bool getBossStatus () {
		return false;
	}
}
