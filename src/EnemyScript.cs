using UnityEngine;

/// <summary>
/// Base of the enemies: holds position facing the player, takes damage from bullets, air strike
/// explosions and player rockets, and returns to its pool when its health runs out.
/// </summary>
public class EnemyScript : MonoBehaviour {

	public float health;

	protected void onSpawn (float pHealth) {
		health = pHealth;
		transform.LookAt (Methods.getPlayer ().transform.position);
	}

	/// <summary>
	/// At zero health the unit is counted off the level once and recycled.
	/// </summary>
	public void setDamage (float damage) {
		if (health <= 0)
			return;
		health -= damage;
		if (health <= 0) {
			LMC.g_enemyUnitsRemaining--;
			onDeath ();
			this.Recycle ();
		}
	}

	protected virtual void onDeath () {
	}

	void OnTriggerEnter (Collider other) {
		// The bombs' explosion collider sits on their particle emitter.
		if (other.GetComponent<ParticleEmitter> () != null)
			setDamage (Constants.AIRSTRIKE_DAMAGE);

		PlayerRocketScript rocket = other.GetComponent<PlayerRocketScript> ();
		if (rocket != null) {
			setDamage (rocket.getDamage ());
			rocket.Recycle ();
		}
	}
}
