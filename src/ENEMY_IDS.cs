/// <summary>
/// Enemy types, in the order EnemySpawnManager creates their pools.
/// </summary>
public class ENEMY_IDS {
	public const int NONE = -1;
	public const int CLASSIC1 = 0;
	public const int CLASSIC2 = 1;
	public const int AIRPLANEMG = 2;
	public const int ROCKETPLANE = 3;
	public const int DRONECOPTER = 4;
	public const int MIRAGEPLANE = 5;
	public const int COPTER = 6;
	public const int SHIP = 7;
	public const int BOSS = 8;
}
