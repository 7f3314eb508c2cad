/// <summary>
/// Per-gun figures, indexed by gun id - 1, for the five guns.
/// </summary>
public class STATCONSTANTS {
	public static readonly float[] gunAttack = { 10f, 14f, 18f, 24f, 30f };
	public static readonly string[] gunNames = { "Twin Gatling", "Storm Gatling", "Thunder Gatling", "Hellfire Gatling", "Dragon Gatling" };
	public static readonly int[] gunCoinPrice = { 0, 60, 120, 200, 300 };

	// Reload times in seconds: a new gun reloads in the max time, a fully upgraded one in the min.
	public static readonly float[] GunMinReloadTime = { 1.5f, 1.5f, 1f, 1f, 1f };
	public static readonly float[] GunMaxReloadTime = { 3f, 3f, 2.5f, 2.5f, 2f };

	// Cash for a reload upgrade: the base price plus the step for each percent already upgraded.
	public static readonly int[] GunRateBasePrice = { 100, 150, 200, 250, 300 };
	public static readonly float[] GunRatePriceStep = { 2f, 3f, 4f, 5f, 6f };
}
