/*
 * Homing rocket: fire stores the damage, sets the pitch and takes the first object tagged "enemy"
 * as target. A coroutine then turns it each frame toward the target by a Slerp step and moves it
 * forward.
 */
using UnityEngine;
using System.Collections;

public class PlayerRocketScript : MonoBehaviour {

	public float movementSpeed;

	public float rotationSpeed;

	int damage;

	float timer = 0f;

	GameObject target;

	float fireTime = 3f;

	public void fire(int pDamage,float startAngle)
	{
		this.damage = pDamage;

		transform.eulerAngles = new Vector3(startAngle,0,0);

		target = getEnemy();

		StartCoroutine(fireCoroutine());
	}

	public GameObject getEnemy()
	{
		return GameObject.FindGameObjectWithTag("enemy");
	}

	public int getDamage()
	{
		return damage;
	}

	IEnumerator fireCoroutine()
	{
		while(true)
		{
			yield return new WaitForEndOfFrame();

			// if the target dies before the rocket reaches it
			if(target == null || !target.activeSelf)
			{
				// A dead or inactive target is replaced by any other tagged enemy; with none left
				// the rocket recycles itself and the loop ends.
				target = getEnemy();

				if(target == null)
				{
					this.Recycle();

					yield break;
				}
			}

			transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(target.transform.position - transform.position), rotationSpeed * Time.deltaTime);
			transform.position += transform.forward * movementSpeed * Time.deltaTime;

			yield return null;
		}
	}
}
