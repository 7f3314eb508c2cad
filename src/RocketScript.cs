/*
 * Stores its damage when fired, then flies straight along its forward axis at movementSpeed units
 * per second, with no stop condition.
 */
using UnityEngine;
using System.Collections;

public class RocketScript : MonoBehaviour {

	public float movementSpeed;

	int damage;

	public void fire(int pDamage)
	{
		this.damage = pDamage;
		StartCoroutine(straightFire());
	}

	public int getDamage()
	{
		return damage;
	}

	IEnumerator straightFire()
	{
		while(true)
		{
			yield return new WaitForEndOfFrame();

			transform.position += transform.forward * movementSpeed * Time.deltaTime;

			yield return null;
		}
	}
}
