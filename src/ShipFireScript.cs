using UnityEngine;
using System.Collections;

public class ShipFireScript : MonoBehaviour {

	public GameObject Muzzle;

	public float fireRate;

	public int damage;

	public AudioSource fireSound;

	PlayerScript player;

	Vector3 MuzzleScale;

	void Awake()
	{
		player = Methods.getPlayer().GetComponent<PlayerScript>();

		MuzzleScale = Muzzle.transform.localScale;
	}

	public void startFiring()
	{
		// Started by name because StopCoroutine(string) only stops coroutines started by name.
		StartCoroutine("fireRoutine");
	}

	public void stopFiring()
	{
		StopCoroutine("fireRoutine");
	}

	IEnumerator fireRoutine()
	{
		// Checked before each shot, so firing stops by itself once the player dies.
		while(!player.isPlayerDead())
		{
			animateMuzzle();

			Methods.playSound(fireSound);

			ShipRocketScript shipRocket = PoolHandler.Instance.getShipRocket(Muzzle.transform.position);
			shipRocket.fire(damage,player.transform);

			yield return new WaitForSeconds(fireRate);
		}


	}

	void animateMuzzle()
	{
		Muzzle.SetActive(true);

		// The last shot's tween is cancelled and the scale reset so every shot restarts the muzzle
		// flash at full size. The flash then shrinks to zero over 1 s and hides.
		LeanTween.cancel(Muzzle);
		Muzzle.transform.localScale = MuzzleScale;

		LeanTween.scale(Muzzle,Vector3.zero,1f).setOnComplete(onMuzzleComplete);
	}

	void onMuzzleComplete()
	{
		Muzzle.SetActive(false);
	}
}
