/*
 * Plays levels frame by frame and checks combat: enemy waves, aimed shots and reloads, the
 * tutorial's spawn pause, the air strike, rockets and the step to the next level. Each test starts
 * fresh through Game.Play and polls with Game.WaitFor, whose limits bound each wait.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class GameplayTests
{
	/// <summary>
	/// Searches Engine.Active() by exact name and returns null when none matches, so spawned
	/// objects can be checked both for appearing and for being gone.
	/// </summary>
	static GameObject Spawned(string name) { return Engine.Active().FirstOrDefault(go => go.name == name); }

	[Fact]
	public void LevelWavesAreAimedShotReloadedAndLeadToTheNextLevel()
	{
		Game.Play(2);
		Assert.Equal(4, LMC.g_enemyUnitsRemaining);
		Assert.True(Game.WaitFor(() => Game.Enemies().Length > 0, 5));
		GameObject enemy = Game.Enemies()[0];
		Game.Run("wait 1");
		Assert.True(enemy.activeSelf);

		// The drag aims the gun; the first shot must land on the first enemy, since the blood
		// splat is expected at that enemy's position.
		Game.Run("drag 7.2 0");
		Assert.True(Game.WaitFor(() => Constants.Bullet_Fired == 1, 1));
		Assert.Equal(enemy.transform.position, Game.Find("BloodSplat").transform.position);
		Game.Run("wait 0.5");
		Assert.Equal(1, Constants.Bullet_Fired);
		Assert.True(Game.WaitFor(() => !enemy.activeSelf, 3));
		Assert.Equal(3, LMC.g_enemyUnitsRemaining);
		// Shots then run up to the first air gun's capacity, and the count must return to zero
		// within 4 s as the gun reloads.
		Assert.True(Game.WaitFor(() => Constants.Bullet_Fired == PreferenceManager.getAirGunCapacity1(), 30));
		Assert.True(Game.WaitFor(() => Constants.Bullet_Fired == 0, 4));

		Assert.True(Game.WaitFor(() => Game.Find("LevelComplete") != null, 40));
		Assert.Equal(3, PreferenceManager.getLevelNumber());
		Assert.Null(Game.Find("Guns"));
		Game.Run("send LevelComplete onLevelSelectPressed");
		Assert.Null(Game.Find("Controls"));
		Game.Run("send LevelSelect onLevelButton");
		Assert.NotNull(Game.Find("Controls"));
		Assert.Null(Game.Find("LevelComplete"));
		// On replay Spawner1 takes over from Spawner0 and the player starts at Start1.
		Assert.Null(Game.Find("Spawner0"));
		Assert.NotNull(Game.Find("Spawner1"));
		Assert.Equal(Game.Find("Start1").transform.position, Game.Find("Player").transform.position);
		Assert.True(Game.WaitFor(() => Game.Enemies().Length > 0, 5));
		enemy = Game.Enemies()[0];
		Assert.True(Game.WaitFor(() => !enemy.activeSelf, 5));
	}

	[Fact]
	public void TutorialPausesSpawningUntilTheTwentyRoundReloadAndCompletes()
	{
		Game.Play(1);
		Game.Run("drag 7.2 0");
		Assert.True(Game.WaitFor(() => Game.Find("GunReload") != null, 40));
		// The tutorial halts after 20 rounds with the reload shown and spawning paused, while all
		// four units remain.
		Assert.Equal(20, Constants.Bullet_Fired);
		Assert.True(Constants.isTutorialSpawningPaused);
		Assert.Equal(4, LMC.g_enemyUnitsRemaining);
		Game.Run("wait 2.5");
		Assert.Empty(Game.Enemies());

		Assert.True(Game.WaitFor(() => !Constants.isTutorialSpawningPaused, 1));
		Assert.Null(Game.Find("GunReload"));
		// With one unit left, 10 s pass without completion; only after a forced spawn from
		// Spawner0 does the level finish.
		Assert.True(Game.WaitFor(() => LMC.g_enemyUnitsRemaining == 1, 30));
		Game.Run("wait 10");
		Assert.Null(Game.Find("LevelComplete"));
		Game.Run("send Spawner0 spawnEnemyWithDirection");
		Assert.True(Game.WaitFor(() => Game.Find("LevelComplete") != null, 10));
	}

	[Fact]
	public void AirStrikeBombsKillInReachAndTheButtonWaitsForTheStrikeToEnd()
	{
		Game.Play(2, 45);
		Assert.True(Game.WaitFor(() => Game.Enemies().Length > 0, 5));
		GameObject enemy = Game.Enemies()[0];
		Transform jet = Game.Find<AirStrikeScript>("AirStrike").jet.transform;
		Game.Run("send Hud onAirStrikePressed", "wait 1");
		// A second press mid-strike does not restart it: the jet keeps moving forward in z.
		float z = jet.position.z;
		Game.Run("send Hud onAirStrikePressed");
		Assert.True(jet.position.z > z);

		Assert.True(Game.WaitFor(() => Spawned("Bomb") != null, 5));
		// One strike drops ten bombs, and the button starts a new strike only once the Jet is
		// gone.
		Assert.Equal(10, Engine.Active().Count(go => go.name == "Bomb"));
		Assert.True(Game.WaitFor(() => !enemy.activeSelf, 3));
		Assert.True(Game.WaitFor(() => Game.Find("Jet") == null, 6));
		Game.Run("send Hud onAirStrikePressed");
		Assert.NotNull(Game.Find("Jet"));
	}

	[Fact]
	public void PlayerRocketKillsAnEnemyAndIsRecycledWithoutOne()
	{
		Game.Play(2);
		Assert.True(Game.WaitFor(() => Game.Enemies().Length > 0, 5));
		GameObject enemy = Game.Enemies()[0];
		Game.Run("send Hud onRocketPressed");
		Assert.NotNull(Spawned("PlayerRocket"));
		Assert.True(Game.WaitFor(() => !enemy.activeSelf, 5));
		Assert.Null(Spawned("PlayerRocket"));

		// After resetPowers the rocket button spawns nothing.
		Game.Find<HudScript>("Hud").resetPowers();
		Game.Run("send Hud onRocketPressed");
		Assert.Null(Spawned("PlayerRocket"));
	}

	[Fact]
	public void ShipRocketsClimbTurnAndHitUntilThePlayerIsDead()
	{
		Game.Play(5);
		PlayerScript player = Game.Find<PlayerScript>("Player");
		CameraShake shake = Game.Find<CameraShake>("Main Camera");
		Assert.True(Game.WaitFor(() => Spawned("ShipRocket") != null, 90));
		Transform rocket = Spawned("ShipRocket").transform;
		float y = rocket.position.y;
		Game.Run("wait 2");
		// Ship rockets climb more than 10 units in 2 s, then point downward, and shake the camera
		// when they hit.
		Assert.True(rocket.position.y > y + 10f);
		Game.Run("wait 1.5");
		Assert.True(rocket.forward.y < 0f);
		Assert.True(Game.WaitFor(() => !rocket.gameObject.activeSelf, 5));
		Assert.True(shake.shake > 0f);

		Assert.True(Game.WaitFor(() => player.isPlayerDead(), 30));
		Game.Run("wait 8");
		// After the player dies no ship rockets remain in flight, while the Ship itself stays.
		Assert.Null(Spawned("ShipRocket"));
		Assert.NotNull(Spawned("Ship"));
	}

	[Fact]
	public void RocketPlaneFiresARocketThatHitsThePlayer()
	{
		Game.Play(5);
		Assert.True(Game.WaitFor(() => Spawned("Rocket") != null, 90));
		GameObject rocket = Spawned("Rocket");
		Assert.True(Game.WaitFor(() => !rocket.activeSelf, 5));
		Assert.True(Game.Find<CameraShake>("Main Camera").shake > 0f);
	}
}
