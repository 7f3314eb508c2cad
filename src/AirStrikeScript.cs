using UnityEngine;
using System.Collections;
using System;

/// <summary>
/// The jet flies level toward the player and drops all bombs once its z comes within
/// DROP_BOMB_DISTANCE, or one frame's flight if that is more, of the player's. Five seconds later it
/// stops, raises OnAirstrikeComplete and hides.
/// </summary>
public class AirStrikeScript : MonoBehaviour
{

	const float MAX_THROW_ANGLE = 15f;
	
	const float DROP_BOMB_DISTANCE = 0.2f;

	const float ROTATION_SPEED = 100f;

	public GameObject player;

	public GameObject jet;

	public AirStrikeBomb bombPrefab;

	public float SPEED = 100f;

	float distance;

	int mAirStrikeLevel;

	int mTotalBombs;

	bool bombsDropped;	

	Vector3 startingPos;

	public AudioSource jetSound;

	public AudioSource launchSound;

	public static event Action OnAirstrikeComplete;

	// Use this for initialization
	void Start ()
	{
		setPowerDetails();

		// The pool is preallocated with the bomb count for the level read at Start.
		ObjectPool.CreatePool<AirStrikeBomb>(bombPrefab,mTotalBombs);
	}
	
	public void launchStrike()
	{
		resetPowerSettings();

		StartCoroutine("moveJets");

		Methods.playSound(jetSound);
	}
	
	public void resetPowerSettings()
	{
		bombsDropped = false;	

		jet.SetActive(true);
		
		// The jet is moved back before setPowerDetails runs. That way startingPos is captured
		// again at the same place, not where the last strike ended.
		jet.transform.position = startingPos;

		jet.transform.LookAt(player.transform.position);

		// Pitch is cleared so the jet flies level.
		jet.transform.eulerAngles = new Vector3(0,jet.transform.eulerAngles.y,jet.transform.eulerAngles.z);

		setPowerDetails();
	}
	
	IEnumerator moveJets()
	{		
		while(true)
		{
			yield return new WaitForEndOfFrame();	
			
			distance = jet.transform.position.z - player.transform.position.z;
		

			// The range is at least one frame's flight, so a fast jet cannot pass it between two
			// frames; bombsDropped limits each strike to one drop while the jet stays in range.
			if (Mathf.Abs(distance)<Mathf.Max(DROP_BOMB_DISTANCE, SPEED * Time.deltaTime) && !bombsDropped)
			{
				Methods.playSound(launchSound);

				bombsDropped = true;
				for(int i=0;i<mTotalBombs;i++)
				{
					// Range(0,100) yields 0 to 99, so 49 of the 100 values give -1.
					float sign = (UnityEngine.Random.Range(0,100) > 50) ? -1 : 1;
					float sign2 = (UnityEngine.Random.Range(0,100) > 50) ? -1 : 1;
					// Each bomb is tilted by up to MAX_THROW_ANGLE degrees on x and z, in a random
					// direction.
					AirStrikeBomb bomb = bombPrefab.Spawn(jet.transform.position,Quaternion.Euler(sign2 * UnityEngine.Random.Range(0f,MAX_THROW_ANGLE),0f,sign * UnityEngine.Random.Range(0f,MAX_THROW_ANGLE)));
					bomb.dropBomb(player.transform.position.y);
				}
				
				// moveJets keeps moving the jet until recycleSelf stops it.
				StartCoroutine("recycleSelf");
			}
				
			jet.transform.position += jet.transform.forward * SPEED * Time.deltaTime;
		
			yield return null;
		}
	}

	IEnumerator recycleSelf()
	{		
		yield return new WaitForSeconds(5f);

		StopCoroutine("moveJets");

		if(OnAirstrikeComplete != null)
		{
			OnAirstrikeComplete();
		}

		jet.SetActive(false);
	}
	
	public void setPowerDetails()
	{		
		startingPos = jet.transform.position;

		mAirStrikeLevel = PreferenceManager.getAirStrikeLevel();
		
		// The bomb count is 10, 14 or 18 depending on the level thresholds.
		if(mAirStrikeLevel >= Constants.LV_AIRSTRIKE_3)
		{
			mTotalBombs = 18;
		}
		else if(mAirStrikeLevel >= Constants.LV_AIRSTRIKE_2)
		{
			mTotalBombs = 14;
		}
		else
		{
			mTotalBombs = 10;
		}
		
		// Damage is 30 plus 5 per level. For example, level 4 gives 50.
		Constants.AIRSTRIKE_DAMAGE = 30 + (mAirStrikeLevel * 5);
	}
}
