/*
 * Moves the player through a fixed sequence of battle positions, each paired with its own
 * EnemySpawnManager, and advances on every completed level. While enabled, it listens to the
 * static level-completed and continue events. On completion it stores the next level number and
 * disables player control. On continue it deactivates the current pair, moves the player to the
 * next one and re-enables control.
 */
using UnityEngine;
using System;

public class LevelSwitchHandler : MonoBehaviour {

	public PlayerScript player;
	public HudScript hud;

	public Transform[] levelStartingPositions;
	public EnemySpawnManager[] levelSpawnManagers;

	private Transform currentStartPos;
	private EnemySpawnManager currentSpawnManager;

	private int moveCounter = 1;

	void OnEnable(){
		// The subscriptions are removed in OnDisable, so a disabled handler is not called by these
		// static events.
		EnemySpawnManager.OnLevelCompleted += OnLevelComplete;
		LevelCompleteFailScript.OnContinuePressed += onContinuePressed;
	}

	void OnDisable(){
		EnemySpawnManager.OnLevelCompleted -= OnLevelComplete;
		LevelCompleteFailScript.OnContinuePressed -= onContinuePressed;
	}

	// Use this for initialization
	void Start () {
		
	}

	public void startMovement(){
		moveCounter = 0;
		// moveCounter is 0 here, so % 8 picks index 0; incrementCounter then points at index 1 for
		// the first continue.
		currentStartPos =levelStartingPositions[moveCounter%8];
		currentSpawnManager = levelSpawnManagers[moveCounter%8];
		player.moveplayer (currentStartPos, currentSpawnManager);
		incrementCounter ();
	}

	// Update is called once per frame
	void Update () {
	
	}

	public void OnLevelComplete () {
	
		player.hideGuns ();
		hud.resetPowers ();
		PreferenceManager.setLevelNumber (PreferenceManager.getLevelNumber () + 1);
		LevelManager.Selected_level = PreferenceManager.getLevelNumber ();
		player.controlScript.enabled = false;
		hud.lvlComplete ();

	}

	private void incrementCounter(){
		moveCounter++;
		moveCounter = moveCounter >= levelSpawnManagers.Length ? 0 : moveCounter;
	}

	private int getRandomStartingPosition(){
		return UnityEngine.Random.Range(0, levelSpawnManagers.Length);
	}

	public void onContinuePressed(){
		Constants.reset ();
		// startMovement must run first, because it sets currentSpawnManager and currentStartPos.
		// moveCounter wraps on the length of levelSpawnManagers, so levelStartingPositions needs
		// at least that many entries; with 8, continues visit 1 to 7 and then 0.
		currentSpawnManager.gameObject.SetActive (false);
		currentStartPos.gameObject.SetActive (false);
		Transform pStartPos = levelStartingPositions [moveCounter];
		EnemySpawnManager pSpawnManager = levelSpawnManagers [moveCounter];
		player.moveplayer (pStartPos, pSpawnManager);
		incrementCounter ();
		currentSpawnManager = pSpawnManager;
		currentStartPos = pStartPos;
		player.controlScript.enabled = true;
	}
}
