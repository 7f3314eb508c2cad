using UnityEngine;

/// <summary>
/// The player: moved to each level's start, hit by enemy rockets until its health runs out.
/// </summary>
public class PlayerScript : MonoBehaviour {

	const float HIT_SHAKE_TIME = 0.5f;

	public MouseLook controlScript;

	float health;

	void Awake () {
		health = PreferenceManager.getPlayeHealth ();
	}

	/// <summary>
	/// Puts the player at the level's start, starts its spawn manager's waves and hands back the guns.
	/// </summary>
	public void moveplayer (Transform startPos, EnemySpawnManager spawnManager) {
		transform.position = startPos.position;
		startPos.gameObject.SetActive (true);
		spawnManager.gameObject.SetActive (true);
		controlScript.showGuns ();
		controlScript.enableFireControl ();
	}

	public void hideGuns () {
		controlScript.Guns.SetActive (false);
		controlScript.disableFireControl ();
	}

	public bool isPlayerDead () {
		return health <= 0;
	}

	void OnTriggerEnter (Collider other) {
		ShipRocketScript shipRocket = other.GetComponent<ShipRocketScript> ();
		if (shipRocket != null) {
			onHit (shipRocket.getDamage ());
			shipRocket.Recycle ();
		}

		RocketScript rocket = other.GetComponent<RocketScript> ();
		if (rocket != null) {
			onHit (rocket.getDamage ());
			rocket.Recycle ();
		}
	}

	void onHit (int damage) {
		health -= damage;
		Camera.main.GetComponent<CameraShake> ().shake = HIT_SHAKE_TIME;
	}
}
