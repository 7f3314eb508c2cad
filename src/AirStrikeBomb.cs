using UnityEngine;
using System.Collections;

public class AirStrikeBomb : MonoBehaviour {

	const float RECYCLE_TIME = 1.5f;//seconds

	public ParticleEmitter particles;

	float speed = 30f;

	float playerY;

	float diff;


	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Resets state for reuse: the mesh is visible, and particle emission and the particle collider
	/// stay off until the explosion.
	/// </summary>
	void onSpawn()
	{
		GetComponent<Renderer>().enabled = true;

		particles.emit = false;

		particles.GetComponent<Collider>().enabled = false;

	}

	public void dropBomb(float pY)
	{
		onSpawn();

		playerY = pY;

		StartCoroutine("drop");
	}

	IEnumerator drop()
	{
		while(true)
		{	
			yield return new WaitForEndOfFrame();

			// Measured before this frame's move. The threshold is at least one frame's fall (0.5
			// units at 60 fps), so the bomb cannot pass the player's height between two frames.
			diff = Mathf.Abs(transform.position.y - playerY);

			// Translate works in local space, so the random tilt given at spawn makes each bomb
			// drift sideways as it falls.
			transform.Translate(0f,-speed * Time.deltaTime,0f);

			if(diff <= Mathf.Max(0.5f, speed * Time.deltaTime))
			{
				// Stopping by name works because dropBomb started this coroutine by name.
				// playExplosion still runs in this frame.
				StopCoroutine("drop");

				playExplosion();
			}

			yield return null;
		}
	}

	/// <summary>
	/// Hides the mesh, turns on the particle collider and emission, and returns the bomb to the
	/// pool after RECYCLE_TIME.
	/// </summary>
	void playExplosion()
	{
		Methods.playSound(GetComponent<AudioSource>());
		
		GetComponent<Renderer>().enabled = false;

		particles.GetComponent<Collider>().enabled = true;

		particles.emit = true;

		StartCoroutine("recycleBomb");
	}

	IEnumerator recycleBomb()
	{
		yield return new WaitForSeconds(RECYCLE_TIME);

		this.Recycle();
	}

}
