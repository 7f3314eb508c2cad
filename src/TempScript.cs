/*
 * Start builds an AsLevelManager from 50 and loops over its enemy count with an empty body.
 */
using UnityEngine;

public class TempScript : MonoBehaviour
{

	// Use this for initialization
	void Start () {

		AsLevelManager asLevelManager = new AsLevelManager(50);

		for(int i=1;i<asLevelManager.getTotalEnemies();i++)
		{
		}

	}
	

}
