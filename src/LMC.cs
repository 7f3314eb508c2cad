/// <summary>
/// Level state: the enemy units of the running level that are still alive or still to come.
/// </summary>
public class LMC {
	public static int g_enemyUnitsRemaining;
}
