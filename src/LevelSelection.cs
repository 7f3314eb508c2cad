/*
 * Slides the level selection panel into view, styles its twelve buttons for the player's stored
 * level, and starts the chosen level. Each step depends on Constants.LevelSwitchFromMenu. When the
 * panel is opened from the menu, it tweens to a different height and the level button loads the
 * loading scene; otherwise the button hands control back to LevelScript and hides the panel.
 */
using UnityEngine;

public class LevelSelection : MonoBehaviour {

	public GameObject[] levels; 
	public float tweenTime;
	private int currentLevel;
	public LevelCompleteFailScript LevelScript;

	// Use this for initialization
	void Start () {
	}

	// Update is called once per frame
	void Update () {
	}

	void OnEnable(){
		// Starts an interstitial load every time the panel opens, which gives
		// AdManager.ShowAdmonInterstitial an instance to check.
		AdManager.RequestAdMobInterstitial ();
		if (Constants.LevelSwitchFromMenu) {
			LeanTween.moveLocalY (gameObject, 0f, tweenTime).setEase (LeanTweenType.easeOutBack);
		} else {
			LeanTween.moveLocalY (gameObject, -270f, tweenTime).setEase (LeanTweenType.easeOutBack);
		}
		currentLevel = PreferenceManager.getLevelNumber ();
		// levels needs at least 12 entries, and each index is compared with currentLevel % 12 - 1.
		// For level 14 that value is 1: button 0 gets the passed sprite 2, button 1 is enabled and
		// shows "14", and buttons 2 to 11 get the locked sprite 5 with no text.
		for(int i=0; i < 12; i++){
			
			if(i < (currentLevel%12) - 1){
				
				levels[i].GetComponent<Collider>().enabled = false;
				levels[i].gameObject.GetComponent<tk2dSprite>().SetSprite(2);
				levels[i].gameObject.GetComponentInChildren<TextMesh>().text = string.Empty;
				LeanTween.cancel(levels[i]);
				levels[i].transform.localScale = Vector3.one;

			}else if(i == (currentLevel%12) - 1){
				
				levels[i].GetComponent<Collider>().enabled = true;
				levels[i].gameObject.GetComponent<tk2dSprite>().SetSprite(0);
				levels[i].gameObject.GetComponentInChildren<TextMesh>().text = currentLevel.ToString();	
				// Pulses the current button, restarting a pulse from an earlier opening; the other
				// buttons have theirs cancelled and their scale reset.
				LeanTween.cancel(levels[i]);
				levels[i].transform.localScale = Vector3.one;
				LeanTween.scale(levels[i].gameObject,new Vector3(1.2f,1.2f,1f),0.3f).setLoopPingPong();
				
			}else if(i > (currentLevel%12) - 1){
				
				levels[i].GetComponent<Collider>().enabled = false;
				levels[i].gameObject.GetComponent<tk2dSprite>().SetSprite(5);
				levels[i].gameObject.GetComponentInChildren<TextMesh>().text = string.Empty;
				LeanTween.cancel(levels[i]);
				levels[i].transform.localScale = Vector3.one;
			}
		}
		
		// On a multiple of 12 the modulo is 0, so the loop showed every button locked; button 11 is
		// made current here instead and the buttons before it passed.
		if(currentLevel%12 == 0){
				for(int i=0; i < 11; i++)
					levels[i].gameObject.GetComponent<tk2dSprite>().SetSprite(2);
			
				levels[11].GetComponent<Collider>().enabled = true;
				levels[11].gameObject.GetComponent<tk2dSprite>().SetSprite(0);
				Debug.Log("CurrentLevel"+ currentLevel);
				levels[11].gameObject.GetComponentInChildren<TextMesh>().text = currentLevel.ToString();	
				LeanTween.scale(levels[11].gameObject,new Vector3(1.2f,1.2f,1f),0.3f).setLoopPingPong();
		
		}
	}

	public void onBack(){
		this.gameObject.SetActive (false);
		// Moves the panel back out to 538.4 when it came from the menu, or to 270.4 otherwise; the
		// object is deactivated before the tween starts.
		if (Constants.LevelSwitchFromMenu) {
			LeanTween.moveLocalY (gameObject, 538.4f, tweenTime).setEase (LeanTweenType.easeOutBack);
		} else {
			LeanTween.moveLocalY (gameObject, 270.4f, tweenTime).setEase (LeanTweenType.easeOutBack);
		}
	}

	public void onLevelButton(){

		// The ad load uses LevelManager.Selected_level, not currentLevel, so Selected_level must
		// be set before this button is pressed.
		AdManager.LoadMopubInterstitial ();

		Debug.Log ("GT: level" + LevelManager.Selected_level);
		// Every third level, such as 3, 6 or 9, also requests a level-end ad.
		if (LevelManager.Selected_level % 3 == 0) {
			NORRELIATapdaqHandler.Instance.RequestLevelEndAd (LevelManager.Selected_level);
		}
		if (Constants.LevelSwitchFromMenu) {
			Constants.Current_Scene = Constants.Android_Scene.LOADING;
			Application.LoadLevel ("LoadingScene");
		} else {
			LeanTween.moveLocalY (gameObject, 270.4f, tweenTime).setEase (LeanTweenType.easeOutBack);
			LevelScript.OnNext ();
			LevelScript.OtherRoot.SetActive (true);
			gameObject.SetActive (false);
		}
	}
}
