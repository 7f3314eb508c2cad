using System.Linq;
using UnityEngine;

/// <summary>
/// The game's three scenes, built in code with the objects and references the scripts look up.
/// Art and sound are blank placeholders; prefabs are inactive templates.
/// </summary>
public static class Scenes
{
	// All of a level's spawn points lie this way from its start, so one aim serves every wave.
	const float ENEMY_BEARING = 30f;
	const float START_SPACING = 100f;

	public static void Register()
	{
		Engine.scenes["Menus"] = Menus;
		Engine.scenes["LoadingScene"] = () => Add<SwitchScreenScript>("SwitchScreen");
		Engine.scenes["Scene1"] = Scene1;
	}

	static GameObject Obj(string name, GameObject parent = null, Vector3 position = default(Vector3), bool active = true, string tag = "Untagged")
	{
		GameObject go = new GameObject(name) { tag = tag };
		go.transform.parent = parent == null ? null : parent.transform;
		go.transform.localPosition = position;
		go.SetActive(active);
		return go;
	}

	static T Add<T>(string name, GameObject parent = null, Vector3 position = default(Vector3), bool active = true) where T : Component, new()
	{
		return Obj(name, parent, position, active).AddComponent<T>();
	}

	/// <summary>
	/// Sets a script's field by name, as Unity's inspector does.
	/// </summary>
	static void Set(object script, string field, object value)
	{
		script.GetType().GetField(field).SetValue(script, value);
	}

	static Vector3 Ahead(float distance, float height = 0f)
	{
		return Quaternion.Euler(0f, ENEMY_BEARING, 0f) * new Vector3(0f, height, distance);
	}

	static void Menus()
	{
		Add<Camera>("Main Camera").gameObject.tag = "MainCamera";
		MainMenu menu = Add<MainMenu>("MainMenu");
		menu.SigIn_Btn = Obj("SignIn", menu.gameObject);
		menu.StorePrefab = Store();
		menu.LevelSelectScreen = LevelSelect(null).gameObject;
		Add<RateUsScript>("RateUs");
	}

	static GameObject Store()
	{
		NewStoreScript store = Add<NewStoreScript>("Store", null, default(Vector3), false);
		GameObject root = store.gameObject;
		foreach (string text in new[] { "PlayerCash", "PlayerCoins", "HealthUpgradeCost", "ShieldUpgradeCost", "HealthLvl", "ShieldLvl", "GunUpgradeCost", "GunPrice", "GunTitle" })
			Set(store, "txt" + text, Add<TextMesh>(text, root));
		foreach (string sprite in new[] { "selectedSprite", "lockSprite", "gunUpgradeBarSprite", "GunUpgradePanel", "GunBuyPanel", "GunsModelParent", "fullyUpgradedGO" })
			Set(store, sprite, Obj(sprite, root, default(Vector3), sprite != "fullyUpgradedGO"));
		store.GunsModelArray = Enumerable.Range(1, 5).Select(i => Obj("GunModel" + i, store.GunsModelParent, default(Vector3), i == 1)).ToArray();
		foreach (string button in new[] { "Back", "GunLeft", "GunRight", "HealthUpgrade", "ShieldUpgrade", "UpgradeGun", "BuyGun", "Play", "Select" })
			Set(store, "btn" + button, Add<tk2dUIItem>(button, button == "UpgradeGun" ? store.GunUpgradePanel : button == "BuyGun" ? store.GunBuyPanel : root, default(Vector3), button != "GunLeft"));
		store.CoinBuyPanel = Obj("CoinBuyPanel", root, default(Vector3), false);
		store.upgradeSound = root.AddComponent<AudioSource>();
		return root;
	}

	static LevelSelection LevelSelect(GameObject parent)
	{
		LevelSelection select = Add<LevelSelection>("LevelSelect", parent, new Vector3(0f, 538.4f, 0f), false);
		select.tweenTime = 0.3f;
		select.levels = Enumerable.Range(1, 12).Select(i => Add<tk2dSprite>("Level" + i, select.gameObject).gameObject).ToArray();
		foreach (GameObject level in select.levels)
		{
			level.AddComponent<Collider>();
			Add<TextMesh>("Label", level);
		}
		return select;
	}

	static void Scene1()
	{
		GameObject player = Obj("Player", null, default(Vector3), true, "Player");
		PlayerScript playerScript = player.AddComponent<PlayerScript>();
		player.AddComponent<Collider>().radius = 1f;
		MouseLook look = player.AddComponent<MouseLook>();
		playerScript.controlScript = look;

		GameObject camera = Add<Camera>("Main Camera", player).gameObject;
		camera.tag = "MainCamera";
		camera.AddComponent<CameraShake>();

		look.Guns = Obj("Guns", player);
		for (int i = 1; i <= 5; i++)
		{
			GameObject gun = Obj("Gun" + i, look.Guns);
			Set(look, "Gun" + i, gun);
			foreach (string side in new[] { "Left", "Right" })
			{
				Set(look, "Gun" + i + side, Add<Animator>(side, gun));
				Set(look, "Gun" + i + "Muzzle" + side, Obj("Muzzle" + side, gun, default(Vector3), false));
			}
		}
		look.gunSounds = Enumerable.Range(0, 10).Select(i => player.AddComponent<AudioSource>()).ToArray();
		look.shellSound = player.AddComponent<AudioSource>();
		look.firePoints = new[] { Obj("FirePointLeft", player, new Vector3(-1f, 0f, 1f)).transform, Obj("FirePointRight", player, new Vector3(1f, 0f, 1f)).transform };
		look.BloodSplat = Obj("BloodSplat", player, default(Vector3), false);
		look.bulletPrefab = Add<Bullet>("Bullet", null, default(Vector3), false);
		look.bulletPrefab.explosionPrefab = Obj("Explosion", null, default(Vector3), false);
		look.drag = Add<DragRecognizer>("Drag");

		HudScript hud = Add<HudScript>("Hud");
		hud.gameObject.tag = "Hud";
		GameObject controls = Obj("Controls", hud.gameObject);
		look.FireButton = Add<tk2dSprite>("FireButton", controls);
		look.reloadText = Obj("ReloadText", controls, default(Vector3), false);
		look.bullets = Enumerable.Range(1, 5).Select(i => Obj("BulletIcon" + i, controls)).ToArray();
		hud.gunReloadDialog = Obj("GunReload", hud.gameObject, default(Vector3), false);
		hud.levelCompletePanel = Add<LevelCompleteFailScript>("LevelComplete", hud.gameObject, default(Vector3), false);
		hud.levelCompletePanel.OtherRoot = controls;
		hud.levelCompletePanel.levelSelection = LevelSelect(hud.gameObject);
		hud.levelCompletePanel.levelSelection.LevelScript = hud.levelCompletePanel;
		hud.rocketPrefab = Add<PlayerRocketScript>("PlayerRocket", null, default(Vector3), false);
		hud.rocketPrefab.movementSpeed = 20f;
		hud.rocketPrefab.rotationSpeed = 3f;
		hud.rocketPrefab.gameObject.AddComponent<Collider>();
		hud.rocketDamage = 200;

		LevelSwitchHandler switcher = Add<LevelSwitchHandler>("LevelSwitcher");
		look.LevelSwitcher = switcher;
		switcher.player = playerScript;
		switcher.hud = hud;
		switcher.levelStartingPositions = new Transform[8];
		switcher.levelSpawnManagers = new EnemySpawnManager[8];
		for (int i = 0; i < 8; i++)
		{
			Vector3 start = new Vector3(i * START_SPACING, 0f, 0f);
			switcher.levelStartingPositions[i] = Obj("Start" + i, null, start, false).transform;
			switcher.levelSpawnManagers[i] = Spawner(i, start);
		}

		PoolHandler pools = Add<PoolHandler>("PoolHandler");
		pools.rocketPrefab = Add<RocketScript>("Rocket", null, default(Vector3), false);
		pools.rocketPrefab.movementSpeed = 20f;
		pools.rocketPrefab.gameObject.AddComponent<Collider>();
		pools.shipRocketPrefab = Add<ShipRocketScript>("ShipRocket", null, default(Vector3), false);
		pools.shipRocketPrefab.movementSpeed = 20f;
		pools.shipRocketPrefab.gameObject.AddComponent<Collider>();
		pools.fireEffectPrefab = Add<FireEffectParticleScript>("FireEffect", null, default(Vector3), false);
		pools.fireEffectPrefab.gameObject.AddComponent<ParticleEmitter>();
		pools.rocketQuantity = 4;
		pools.fireEffectQuantity = 4;

		AirStrikeScript strike = Add<AirStrikeScript>("AirStrike");
		strike.player = player;
		strike.jet = Obj("Jet", null, new Vector3(0f, 20f, -30f), false);
		strike.jetSound = strike.gameObject.AddComponent<AudioSource>();
		strike.launchSound = strike.gameObject.AddComponent<AudioSource>();
		strike.bombPrefab = Add<AirStrikeBomb>("Bomb", null, default(Vector3), false);
		strike.bombPrefab.gameObject.AddComponent<Renderer>();
		strike.bombPrefab.gameObject.AddComponent<AudioSource>();
		strike.bombPrefab.particles = Add<ParticleEmitter>("Explosion", strike.bombPrefab.gameObject);
		strike.bombPrefab.particles.gameObject.AddComponent<Collider>().radius = 40f;
		hud.airStrike = strike;

		Add<CameraMove>("CameraMove");
		RectScript rect = Add<RectScript>("RectScript");
		rect.width = rect.height = 100f;
		rect.cubePos = Obj("Cube", null, new Vector3(0f, 0f, 10f));
		Add<TempScript>("TempScript");
	}

	static EnemySpawnManager Spawner(int index, Vector3 start)
	{
		EnemySpawnManager spawner = Add<EnemySpawnManager>("Spawner" + index, null, start, false);
		GameObject root = spawner.gameObject;
		spawner.levelCompleteOrBossShowDelay = 1f;
		spawner.CopterSpawnPointParent = Points("CopterPoints", root, 35f, 40f);
		spawner.PlaneSpawnPointParent = Points("PlanePoints", root, 30f, 40f, 50f);
		spawner.ShipSpawnPointParent = Points("ShipPoints", root, 45f, 50f);
		spawner.tutorialPoints = new[] { Obj("TutorialPoint1", root, Ahead(30f)), Obj("TutorialPoint2", root, Ahead(35f)) };
		spawner.PlaneFixedSpawnPoints = Enumerable.Range(0, 4).Select(i => Points("PlaneGroup" + i, root, 30f + i * 5f, 32f + i * 5f)).ToArray();
		spawner.e1Prefab = Enemy<EnemyClassic1Script>("Classic1");
		spawner.e2Prefab = Enemy<EnemyClassic2Script>("Classic2");
		spawner.e3Prefab = Enemy<EnemyPlaneMGScript>("PlaneMG");
		spawner.e4Prefab = Enemy<EnemyPlaneRocketScript>("RocketPlane");
		spawner.e4Prefab.rocketDamage = 10;
		spawner.e5Prefab = Enemy<EnemyDroneScript>("Drone");
		spawner.e6Prefab = Enemy<EnemyBomberScript>("Bomber");
		spawner.e7Prefab = Enemy<EnemyCopterScript>("Copter");
		spawner.shipPrefab = Enemy<EnemyShipScript>("Ship");
		ShipFireScript fire = spawner.shipPrefab.gameObject.AddComponent<ShipFireScript>();
		fire.Muzzle = Obj("Muzzle", fire.gameObject, new Vector3(0f, 2f, 0f), false);
		fire.fireRate = 1f;
		fire.damage = 25;
		fire.fireSound = fire.gameObject.AddComponent<AudioSource>();
		return spawner;
	}

	static GameObject Points(string name, GameObject parent, params float[] distances)
	{
		GameObject group = Obj(name, parent);
		foreach (float distance in distances)
			Obj(name + "Point", group, Ahead(distance));
		return group;
	}

	static T Enemy<T>(string name) where T : EnemyScript, new()
	{
		T enemy = Add<T>(name, null, default(Vector3), false);
		enemy.gameObject.tag = "enemy";
		enemy.gameObject.AddComponent<Collider>().radius = 2f;
		return enemy;
	}
}
