using UnityEngine;

/// <summary>
/// In-game HUD: the reload dialog, the level-complete panel and the air strike and rocket powers,
/// each ready once a level until used.
/// </summary>
public class HudScript : MonoBehaviour {

	const float ROCKET_START_ANGLE = -45f;

	public GameObject gunReloadDialog;
	public LevelCompleteFailScript levelCompletePanel;
	public AirStrikeScript airStrike;
	public PlayerRocketScript rocketPrefab;
	public int rocketDamage;

	bool isAirStrikeReady = true;
	bool isRocketReady = true;

	void OnEnable () {
		AirStrikeScript.OnAirstrikeComplete += onAirstrikeComplete;
	}

	void OnDisable () {
		AirStrikeScript.OnAirstrikeComplete -= onAirstrikeComplete;
	}

	public void onAirStrikePressed () {
		if (!isAirStrikeReady)
			return;
		isAirStrikeReady = false;
		airStrike.launchStrike ();
	}

	void onAirstrikeComplete () {
		isAirStrikeReady = true;
	}

	public void onRocketPressed () {
		if (!isRocketReady)
			return;
		isRocketReady = false;
		PlayerRocketScript rocket = rocketPrefab.Spawn (Methods.getPlayer ().transform.position);
		rocket.fire (rocketDamage, ROCKET_START_ANGLE);
	}

	public void resetPowers () {
		isAirStrikeReady = true;
		isRocketReady = true;
	}

	public void lvlComplete () {
		levelCompletePanel.gameObject.SetActive (true);
	}
}
