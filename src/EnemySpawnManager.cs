/*
 * Spawns one round of pooled enemies for a single battle position and raises a static completion
 * event when the round's enemy count runs out. Awake builds the object pools and spawn point
 * lists, picks a fixed spawn direction pattern for low level numbers, sets
 * LMC.g_enemyUnitsRemaining, and starts either the tutorial or the normal spawn coroutine. Both
 * coroutines spawn while the game isn't paused, wait spawnTimer seconds between passes, and end
 * only when LMC.g_enemyUnitsRemaining reaches zero, which neither of them lowers itself. Plane
 * spawns cycle through the direction pattern, while copters and ships use random child points.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

public class EnemySpawnManager : MonoBehaviour {
	/// <summary>
	/// Half-width of the square on whose edge getSpawnPosition places points.
	/// </summary>
	private const float COMMON_SPAWN_POINT = 50f;
	/// <summary>
	/// Starting remaining count in tutorial mode; the tutorial routine itself spawns at most 8
	/// CLASSIC1 enemies.
	/// </summary>
	private const int TUTORIAL_ENEMIES = 9;
	public GameObject CopterSpawnPointParent;
	public GameObject PlaneSpawnPointParent;
	public GameObject ShipSpawnPointParent;
	public GameObject[] tutorialPoints;

	public GameObject[] PlaneFixedSpawnPoints;

	public float levelCompleteOrBossShowDelay;

	public EnemyClassic1Script e1Prefab;
	public EnemyClassic2Script e2Prefab;
	public EnemyPlaneMGScript e3Prefab;
	public EnemyPlaneRocketScript e4Prefab;
	public EnemyDroneScript e5Prefab;
	public EnemyBomberScript e6Prefab;
	public EnemyCopterScript e7Prefab;
	public EnemyShipScript shipPrefab;

	public GameObject LevelCompleteFailPrefab;

	/// <summary>
	/// Static, so every subscriber hears the completion of any spawn manager instance;
	/// LevelSwitchHandler subscribes in OnEnable.
	/// </summary>
	public static event Action OnLevelCompleted;

	private float mBulletsTimerFistStart;
	private float mStartSpawnDelay = 3f;
	private int mTanksDestroyed;
	private int mCoptersDestroyed;
	private int mSoldiersDestroyed;
	private int mTotalKillBonus;

	private float mGrenadeNextActiveTime = 0.05f;

	private int mEnemyCountTutorial;
	/// <summary>
	/// Wait between coroutine passes; it starts at 1 second and keeps its last value while the game
	/// is paused, because it is redrawn only on unpaused passes.
	/// </summary>
	private float spawnTimer = 1f;

	private float mPlayerHealth;

	private LevelManager levelManagerScript;
	private AsLevelManager asLevelManagerScript;

	private List<GameObject> copterSpawnPointList;
	private List<GameObject> planeSpawnPointList;
	private List<GameObject> shipSpawnPointList;
	private List<EnemyScript> enemyList;
	private List<GameObject>[] planeFixedPointsArray;

	private int tutorialEnemyCounter = 0;

	/// <summary>
	/// subsets holds the strings Methods.generateSubset builds from "0123"; spawnDirections is the
	/// chosen string as digits, and pointCounter walks through it.
	/// </summary>
	private List<string> subsets;
	private int[] spawnDirections;
	private string combinationString;
	private int pointCounter = 0;

	// Use this for initialization
	void Awake () {
		subsets = Methods.generateSubset("0123");
		// Sets gravity for the whole physics scene, not just this object.
		Physics.gravity = new Vector3(0f, -9.8f, 0f);
		levelManagerScript = new LevelManager();
		// Order matters: asLevelManagerScript must exist before createPools queries its counts,
		// and the spawn point lists must be filled before any spawn position lookup.
		asLevelManagerScript = new AsLevelManager();
		enemyList = new List<EnemyScript>();
		createPools();
		saveSpawnPoints();
		pointCounter = 0;

		int pLevelNumber = PreferenceManager.getLevelNumber ();
		// Levels below subsets.Count use a fixed direction pattern, and level n takes
		// subsets[n-1], so the level number must be at least 1. For a string "13", spawnDirections
		// becomes {1, 3}.
		if (pLevelNumber < subsets.Count) {
			combinationString = subsets [pLevelNumber-1];
			spawnDirections = new int[combinationString.Length];
			for (int i = 0; i < combinationString.Length; i++) {
				spawnDirections [i] = int.Parse (combinationString [i].ToString ());
			}
		}

		// Until the tutorial is marked shown, 9 units are counted and the tutorial routine runs
		// instead of the level's own enemy list.
		if(!PreferenceManager.getGameTutorialShowin()){
			LMC.g_enemyUnitsRemaining = TUTORIAL_ENEMIES;
			onTutorialSpawning();
		}
		else{
			LMC.g_enemyUnitsRemaining = asLevelManagerScript.getTotalEnemies();
			StartCoroutine("spawnRoutine");
		}

	}

	private void createPools(){
		// Each pool is sized one above the level's count for that type. The ship pool exists only
		// on ship levels and gets no extra slot, so SHIP spawns depend on IsShipLevel.
		ObjectPool.CreatePool<EnemyClassic1Script>(e1Prefab, asLevelManagerScript.getEnemyCount(ENEMY_IDS.CLASSIC1) + 1);
		ObjectPool.CreatePool<EnemyClassic2Script>(e2Prefab, asLevelManagerScript.getEnemyCount(ENEMY_IDS.CLASSIC2) + 1);
		ObjectPool.CreatePool<EnemyPlaneMGScript>(e3Prefab, asLevelManagerScript.getEnemyCount(ENEMY_IDS.AIRPLANEMG) + 1);
		ObjectPool.CreatePool<EnemyPlaneRocketScript>(e4Prefab, asLevelManagerScript.getEnemyCount(ENEMY_IDS.ROCKETPLANE) + 1);
		ObjectPool.CreatePool<EnemyDroneScript>(e5Prefab, asLevelManagerScript.getEnemyCount(ENEMY_IDS.DRONECOPTER) + 1);
		ObjectPool.CreatePool<EnemyBomberScript>(e6Prefab, asLevelManagerScript.getEnemyCount(ENEMY_IDS.MIRAGEPLANE) + 1);
		ObjectPool.CreatePool<EnemyCopterScript>(e7Prefab, asLevelManagerScript.getEnemyCount(ENEMY_IDS.COPTER) + 1);
		if(asLevelManagerScript.IsShipLevel()){
			ObjectPool.CreatePool<EnemyShipScript>(shipPrefab, asLevelManagerScript.getEnemyCount(ENEMY_IDS.SHIP));
		}
	}

	public void onTutorialSpawning(){
		StartCoroutine("tutorialSpawnRoutine");
	}

	private IEnumerator tutorialSpawnRoutine(){
		yield return new WaitForSeconds(mStartSpawnDelay);
		while(LMC.g_enemyUnitsRemaining > 0){
			
			// While the game or the tutorial is paused, neither spawning nor the counter advances,
			// and the loop keeps waiting spawnTimer seconds.
			if(!Methods.isPaused() && !Constants.isTutorialSpawningPaused){
				// Only the first eight passes spawn; later passes only advance the counter, so the
				// loop ends only once LMC.g_enemyUnitsRemaining is brought to zero by other code.
				if(tutorialEnemyCounter < 8){
					spawnEnemy(ENEMY_IDS.CLASSIC1, true);
					// A random integer in hundredths of a second; for example, 425 gives 4.25
					// seconds.
					spawnTimer = Methods.getRandomNumber(300, 550) / 100f;
				}
				tutorialEnemyCounter++;
			}

			// After the fifth tutorial spawn the routine pauses itself, and no further spawns
			// happen until Constants.isTutorialSpawningPaused is set back to false.
			if(!Constants.isTutorialSpawningPaused && tutorialEnemyCounter == 5){
				Constants.isTutorialSpawningPaused = true;
			}
			
			yield return new WaitForSeconds(spawnTimer);
		}
		
		yield return new WaitForSeconds(levelCompleteOrBossShowDelay);
		
		// The event is null when nobody has subscribed, so this check avoids invoking a null
		// delegate.
		if(OnLevelCompleted != null)
			OnLevelCompleted();
	}

	private IEnumerator spawnRoutine(){
		yield return new WaitForSeconds(mStartSpawnDelay);
		while(LMC.g_enemyUnitsRemaining > 0){
			if(!Methods.isPaused()){
				int id = asLevelManagerScript.generateEnemyId();
				// An id of NONE spawns nothing, but the timer below is still redrawn and the
				// remaining count is unchanged.
				if(id != ENEMY_IDS.NONE){
					spawnEnemy(id, false);
				}
				spawnTimer = Methods.getRandomNumber(300, 550) / 100f;
			}
			
			yield return new WaitForSeconds(spawnTimer);
		}
		
		yield return new WaitForSeconds(levelCompleteOrBossShowDelay);
		
		if(OnLevelCompleted != null)
			OnLevelCompleted();
	}

	public void spawnEnemyWithDirection(){
		// Needs at least two plane spawn points, because it always uses the second one.
		EnemyClassic1Script classic1 = e1Prefab.Spawn(planeSpawnPointList[1].transform.position);
		classic1.onClassic1Spawn(asLevelManagerScript.getEnemyHealth(ENEMY_IDS.CLASSIC1), -1f);
	}

	private void spawnEnemy(int pEnemyType, bool isTutorial){
		switch(pEnemyType){
		case ENEMY_IDS.CLASSIC1:
			// isTutorial affects only this case; other types always use their regular positions,
			// including the CLASSIC2 units from tutorialSpawn.
			Vector3 cPos = Vector3.one;
			if(isTutorial)
				cPos = tutorialPoints[UnityEngine.Random.Range(0, tutorialPoints.Length)].transform.position;
			else
				cPos = getPlaneSpawnPosition();

			EnemyClassic1Script classic1 = e1Prefab.Spawn(cPos);
			classic1.onClassic1Spawn(asLevelManagerScript.getEnemyHealth(ENEMY_IDS.CLASSIC1), -1f);
		break;
		case ENEMY_IDS.CLASSIC2:
			EnemyClassic2Script classic2 = e2Prefab.Spawn(getPlaneSpawnPosition());
			classic2.onClassic2Spawn(asLevelManagerScript.getEnemyHealth(ENEMY_IDS.CLASSIC2), -1f);
			break;
		case ENEMY_IDS.AIRPLANEMG:
			EnemyPlaneMGScript airplaneMG = e3Prefab.Spawn(getPlaneSpawnPosition());
			airplaneMG.onPlaneMgSpawn( asLevelManagerScript.getEnemyHealth(ENEMY_IDS.AIRPLANEMG), -1f);
			break;
		case ENEMY_IDS.ROCKETPLANE:
			EnemyPlaneRocketScript planeRocket = e4Prefab.Spawn(getPlaneSpawnPosition());
			planeRocket.onPlaneRocketSpawn(asLevelManagerScript.getEnemyHealth(ENEMY_IDS.ROCKETPLANE), -1f);
			break;
		case ENEMY_IDS.DRONECOPTER:
			EnemyDroneScript droneCopter = e5Prefab.Spawn(getCopterSpawnPosition());
			droneCopter.onDroneSpawn(asLevelManagerScript.getEnemyHealth(ENEMY_IDS.DRONECOPTER), -1f);
			break;
		case ENEMY_IDS.MIRAGEPLANE:
			EnemyBomberScript miragePlane = e6Prefab.Spawn(getPlaneSpawnPosition());
			miragePlane.onMirageSpawn(asLevelManagerScript.getEnemyHealth(ENEMY_IDS.MIRAGEPLANE), -1f);
			break;
		case ENEMY_IDS.COPTER:
			EnemyCopterScript copter = e7Prefab.Spawn(getCopterSpawnPosition());
			copter.onCopterSpawn(asLevelManagerScript.getEnemyHealth(ENEMY_IDS.COPTER), -1f);
			break;
		case ENEMY_IDS.SHIP:
			EnemyShipScript ship = shipPrefab.Spawn(getShipSpawnPosition());
			ship.onShipSpawn(asLevelManagerScript.getEnemyHealth(ENEMY_IDS.SHIP), -1f);
			break;
		}
	}

	public void tutorialSpawn(){
		// Raises the remaining count by exactly as many units as it spawns, so the running routine
		// keeps looping until these five are accounted for.
		LMC.g_enemyUnitsRemaining += 5;
		for(int i = 0; i < 5; i ++){
			spawnEnemy(ENEMY_IDS.CLASSIC2, true);
		}
	}

	private Vector3 getFixedCopterSpawnPoint(){
		return copterSpawnPointList[UnityEngine.Random.Range(0, copterSpawnPointList.Count)].transform.position;
	}

	private Vector3 getSpawnPosition(){
		// Integer Range(0, 10) returns 0 to 9, so each branch is taken half the time, and cDt is
		// -1 for rolls 5 to 9 and 1 for rolls 0 to 4. For example, rolls of 3 and 7 give (x, -1.2,
		// -50), with x anywhere from -50 to 50.
		float cPos = UnityEngine.Random.Range(0, 10);
		float cDt = -404f;
		Vector3 vecPos = Vector3.zero;
		if(cPos < 5){
			cDt = UnityEngine.Random.Range(0, 10) > 4 ? -1f : 1f;
			vecPos = new Vector3(UnityEngine.Random.Range(-COMMON_SPAWN_POINT, COMMON_SPAWN_POINT), -1.2f, COMMON_SPAWN_POINT * cDt);
		}
		else{
			cDt = UnityEngine.Random.Range(0, 10) > 4 ? -1f : 1f;
			vecPos = new Vector3(COMMON_SPAWN_POINT * cDt, -1.2f, UnityEngine.Random.Range(-COMMON_SPAWN_POINT, COMMON_SPAWN_POINT));
		}

		return vecPos;
	}

	private Vector3 getCopterSpawnPosition(){
		return copterSpawnPointList[UnityEngine.Random.Range(0, copterSpawnPointList.Count)].transform.position;
	}

	private Vector3 getPlaneSpawnPosition(){

		int pLevelNumber = PreferenceManager.getLevelNumber ();
		// This is the same test as in Awake, the only place spawnDirections and combinationString
		// are filled, so the level number must not cross this boundary between Awake and this
		// call.
		if (pLevelNumber < subsets.Count) {
			// Steps through the pattern and wraps: with {1, 3}, successive plane spawns come from
			// group 1, group 3, group 1 and so on, each at a random point within its group.
			int direction = spawnDirections [pointCounter];
			Vector3 pos = getFixedPlanePoint(direction);
			pointCounter++;
			if (pointCounter >= combinationString.Length) {
				pointCounter = 0;
			}
			return pos;
		}
		return planeSpawnPointList[UnityEngine.Random.Range(0, planeSpawnPointList.Count)].transform.position;
	}

	private Vector3 getShipSpawnPosition(){
		return shipSpawnPointList[UnityEngine.Random.Range(0, shipSpawnPointList.Count)].transform.position;
	}

	private int calculateStageCompletionCash(){
		
		// Example: 2 copters, 3 tanks, 4 soldiers and 10 health give 2 + 3 + 4 + (int)15 = 24. The
		// health bonus is truncated, so 9.9 health adds 14.
		int bonusPayment = mCoptersDestroyed + mTanksDestroyed + mSoldiersDestroyed + (int)(mPlayerHealth * 1.5f);
		// Boss status and boss health come from levelManagerScript, not asLevelManagerScript.
		if(levelManagerScript.getBossStatus()){
			bonusPayment += (int)levelManagerScript.getEnemyHealth(ENEMY_IDS.BOSS);
		}
		
		return bonusPayment;
		
	}

	private void saveSpawnPoints(){
		copterSpawnPointList = new List<GameObject>();
		planeSpawnPointList = new List<GameObject>();
		shipSpawnPointList = new List<GameObject>();

		// Enumerating a Transform visits only its direct children, in hierarchy order. A parent
		// with no children leaves an empty list, and a random pick from that list then fails at
		// index 0.
		foreach(Transform tr in CopterSpawnPointParent.transform){
			copterSpawnPointList.Add(tr.gameObject);
		}

		foreach(Transform tr in PlaneSpawnPointParent.transform){
			planeSpawnPointList.Add(tr.gameObject);
		}

		foreach(Transform tr in ShipSpawnPointParent.transform){
			shipSpawnPointList.Add(tr.gameObject);
		}

		// One list per fixed spawn parent; the index into PlaneFixedSpawnPoints is the direction
		// digit used by getPlaneSpawnPosition, so each digit must be below its length.
		planeFixedPointsArray = new List<GameObject>[PlaneFixedSpawnPoints.Length];

		for(int i = 0; i < PlaneFixedSpawnPoints.Length; i++){
			planeFixedPointsArray[i] = new List<GameObject>();
			foreach(Transform tr in PlaneFixedSpawnPoints[i].transform){
				planeFixedPointsArray[i].Add(tr.gameObject);
			}
		}


	}

	public Vector3 getFixedPlanePoint(int direction){
		return planeFixedPointsArray[direction][UnityEngine.Random.Range(0, planeFixedPointsArray[direction].Count)].transform.position;
	}

	public void refreshList(){
		enemyList.Clear();
	}

	/// <summary>
	/// Returns the live list, not a copy, so a call to refreshList also empties it for every caller
	/// holding it.
	/// </summary>
	public List<EnemyScript> getEnemyList(){
		return enemyList;
	}

	public void recycleAllEnemies(){
		for(int i = 0; i < enemyList.Count; i ++){
			// Only active enemies are recycled; inactive ones stay in the list, which is not
			// cleared here.
			if(enemyList[i].gameObject.activeSelf)
				ObjectPoolExtensions.Recycle<EnemyScript>(enemyList[i]);
		}
	}

	public void killSpawning(){

	}

	public AsLevelManager getLevelManager(){
		return asLevelManagerScript;
	}

}
