/*
 * Checks level rules without a scene: the enemy mix that AsLevelManager hands out, and values
 * saved through PlayerPrefs.
 */
using UnityEngine;
using Xunit;

public class RulesTests
{
	[Fact]
	public void LevelMixTotalsItsTypesAndEndsWithNone()
	{
		// Drains generateEnemyId until NONE, tallying each id in eight slots; each tally must
		// equal getEnemyCount, their sum getTotalEnemies, and NONE repeats after the end.
		AsLevelManager level = new AsLevelManager(7);
		int[] spawned = new int[8];
		int id;
		while ((id = level.generateEnemyId()) != ENEMY_IDS.NONE)
			spawned[id]++;
		int total = 0;
		for (int type = 0; type < 8; type++)
		{
			Assert.Equal(level.getEnemyCount(type), spawned[type]);
			total += spawned[type];
		}
		Assert.Equal(level.getTotalEnemies(), total);
		Assert.Equal(ENEMY_IDS.NONE, level.generateEnemyId());
		// Level 12 must bring more enemies and stronger CLASSIC1 enemies than level 7.
		Assert.True(new AsLevelManager(12).getTotalEnemies() > total);
		Assert.True(new AsLevelManager(12).getEnemyHealth(ENEMY_IDS.CLASSIC1) > level.getEnemyHealth(ENEMY_IDS.CLASSIC1));
	}

	[Fact]
	public void ShipsComeOnShipLevelsOnly()
	{
		Assert.True(new AsLevelManager(5).IsShipLevel());
		Assert.True(new AsLevelManager(5).getEnemyCount(ENEMY_IDS.SHIP) > 0);
		Assert.False(new AsLevelManager(6).IsShipLevel());
		Assert.Equal(0, new AsLevelManager(6).getEnemyCount(ENEMY_IDS.SHIP));
	}

	[Fact]
	public void SavedValuesSurviveAReloadOfPlayerPrefs()
	{
		// A new temp file starts empty, so the first asserts read defaults.
		string file = System.IO.Path.GetTempFileName();
		PlayerPrefs.path = file;
		Assert.Equal(1, PreferenceManager.getSelectedGun());
		Assert.True(PreferenceManager.getIsGunUnLocked(1));
		Assert.False(PreferenceManager.getIsGunUnLocked(3));
		PreferenceManager.setLevelNumber(9);
		PreferenceManager.setIsGunUnLocked(3, true);
		PreferenceManager.setSelectedGun(3);
		PreferenceManager.decrementPlayerCash(500);
		PreferenceManager.incrementPlayerCoins(30);
		PreferenceManager.UpdatePlayerHealth(10);
		PreferenceManager.upgradeAirGunReloadTime3();
		PreferenceManager.HasRatedUs = true;
		PlayerPrefs.Save();

		// Assigning the path again reloads from the saved file; 1500 cash after spending 500 and
		// 130 coins after adding 30 mean a fresh file holds 2000 cash and 100 coins.
		PlayerPrefs.path = file;
		Assert.Equal(9, PreferenceManager.getLevelNumber());
		Assert.True(PreferenceManager.getGameTutorialShowin());
		Assert.True(PreferenceManager.getIsGunUnLocked(3));
		Assert.Equal(3, PreferenceManager.getSelectedGun());
		Assert.Equal(1500, PreferenceManager.getPlayerCash());
		Assert.Equal(130, PreferenceManager.getPlayerCoins());
		Assert.Equal(110, PreferenceManager.getPlayeHealth());
		Assert.Equal(2f, PreferenceManager.getAirGunReloadTime3());
		Assert.True(PreferenceManager.HasRatedUs);
	}
}
