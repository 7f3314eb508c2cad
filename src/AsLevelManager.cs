using UnityEngine;

/// <summary>
/// A level's enemy mix: how many of each type, their health, and which type spawns next.
/// </summary>
public class AsLevelManager {

	const int ENEMY_TYPES = 8;
	const int SHIP_LEVEL_EVERY = 5;

	// The level from which each plane and copter type takes part; each has two more units every
	// three levels after that.
	static readonly int[] FIRST_LEVEL = { 1, 2, 3, 5, 7, 9, 11 };
	static readonly float[] BASE_HEALTH = { 35f, 45f, 50f, 55f, 40f, 70f, 80f, 150f };
	const float HEALTH_PER_LEVEL = 5f;

	int level;
	int[] enemyCount = new int[ENEMY_TYPES];
	int[] enemySpawned = new int[ENEMY_TYPES];

	public AsLevelManager () : this (PreferenceManager.getLevelNumber ()) {
	}

	public AsLevelManager (int level) {
		this.level = level;
		for (int i = 0; i < FIRST_LEVEL.Length; i++) {
			if (level >= FIRST_LEVEL [i])
				enemyCount [i] = 2 + (level - FIRST_LEVEL [i]) / 3 * 2;
		}
		if (IsShipLevel ())
			enemyCount [ENEMY_IDS.SHIP] = level / SHIP_LEVEL_EVERY;
	}

	public bool IsShipLevel () {
		return level % SHIP_LEVEL_EVERY == 0;
	}

	public int getEnemyCount (int type) {
		return enemyCount [type];
	}

	public int getTotalEnemies () {
		int total = 0;
		for (int i = 0; i < ENEMY_TYPES; i++)
			total += enemyCount [i];
		return total;
	}

	public float getEnemyHealth (int type) {
		return BASE_HEALTH [type] + level * HEALTH_PER_LEVEL;
	}

	/// <summary>
	/// A random type that still has units to spawn, counted as spawned; NONE once all are.
	/// </summary>
	public int generateEnemyId () {
		int left = getTotalEnemies ();
		for (int i = 0; i < ENEMY_TYPES; i++)
			left -= enemySpawned [i];
		if (left == 0)
			return ENEMY_IDS.NONE;
		int pick = Random.Range (0, left);
		for (int type = 0; ; type++) {
			pick -= enemyCount [type] - enemySpawned [type];
			if (pick < 0) {
				enemySpawned [type]++;
				return type;
			}
		}
	}
}
