/*
 * Two-phase rocket: fire pitches it 60 degrees upward, and it climbs for fireTime seconds. It then
 * turns once toward the target's position at that moment and flies straight on.
 */
using UnityEngine;
using System.Collections;

public class ShipRocketScript : MonoBehaviour {

	public float movementSpeed;

	int damage;

	Transform targetTransform;

	float timer = 0f;

	float fireTime = 3f;

	public void fire(int pDamage, Transform target)
	{
		this.damage = pDamage;
		targetTransform = target;

		transform.eulerAngles = new Vector3(-60,0,0);

		StartCoroutine(goUpCoroutine());
	}

	public int getDamage()
	{
		return damage;
	}

	IEnumerator goUpCoroutine()
	{
		while(timer <= fireTime)
		{
			yield return new WaitForEndOfFrame();

			transform.position += transform.forward * movementSpeed * Time.deltaTime;

			timer += Time.deltaTime;

			yield return null;
		}
		// Resetting timer lets a pooled rocket climb for the full time when fired again.
		timer = 0f;

		transform.LookAt(targetTransform.position);

		while(true)
		{
			yield return new WaitForEndOfFrame();

			transform.position += transform.forward * movementSpeed * Time.deltaTime;

			yield return null;
		}
	}
}
