using UnityEngine;
using System.Collections;

/// <summary>
/// Muzzle fire effect: turns to the gun's angles, emits, and returns to its pool shortly after.
/// </summary>
public class FireEffectParticleScript : MonoBehaviour {

	const float LIFE_TIME = 0.1f;

	public void fire (Vector3 angles, int materialId) {
		transform.eulerAngles = angles;
		GetComponent<ParticleEmitter> ().emit = true;
		StartCoroutine ("recycleEffect");
	}

	IEnumerator recycleEffect () {
		yield return new WaitForSeconds (LIFE_TIME);
		GetComponent<ParticleEmitter> ().emit = false;
		this.Recycle ();
	}
}
