/*
 * Handles a rating prompt's buttons: rating opens a store page, sets HasRatedUs and adds 30 coins;
 * postponing hides it; declining sets HasRatedUs and destroys it.
 */
using UnityEngine;

public class RateUsScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public void OnYes() {
        Application.OpenURL("market://details?id=com.norrelia.planeshooter.war");
        PreferenceManager.HasRatedUs = true;
        PreferenceManager.incrementPlayerCoins(30);
        gameObject.SetActive(false);
    }

    public void OnMayBe() {
        // Unlike the other two handlers, this leaves HasRatedUs unchanged.
        gameObject.SetActive(false);
    }

    public void OnDontShow() {
        PreferenceManager.HasRatedUs = true;
        Destroy(gameObject);
    }
}
