/*
 * Sets up the main menu: records the scene, requests the menu ads and the banner, and signs the
 * player in to the social platform, hiding the sign-in button and loading achievements on success.
 * The Play and Store buttons set the Constants flags that the level selection and store panels
 * read, then activate those panels.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;

public class MainMenu : MonoBehaviour {

	public GameObject StorePrefab;

	public GameObject SigIn_Btn;
	public GameObject LevelSelectScreen;

	// Use this for initialization
	void Start () {
		Constants.Current_Scene = Constants.Android_Scene.MENU;
		AdManager.ShowPHContent(AdManager.PH_MAINMENU);
		AdManager.ShowAdmobBanner ();
		// Authentication is attempted on every start. When a past sign-in is recorded, a second
		// Authenticate call with OnAuthCB follows, and both success paths do the same work.
		OnLoginPressed();
		if(PreferenceManager.HasLogIn)
			Social.localUser.Authenticate (OnAuthCB);
	}
	
	// Update is called once per frame
	void Update () {
	}

	public void OnPlayButtonPressed() {
		NORRELIATapdaqHandler.Instance.CloseMenuAd ();
		// This must be set before the panel is activated, because LevelSelection.OnEnable reads it
		// as the panel is enabled.
		Constants.LevelSwitchFromMenu = true;
		LevelSelectScreen.gameObject.SetActive (true);
		
	}
	
	public void OnStoreButtonPressed() {
		Constants.StoreFromMenu = true;
		Constants.Current_Scene = Constants.Android_Scene.STORE;
		StorePrefab.SetActive (true);
	}


	public void OnLoginPressed() {
		Social.localUser.Authenticate((bool success) => {
			if(success){
				Debug.Log("Log In successfull with google play games");
				PreferenceManager.HasLogIn = true;
				Social.LoadAchievements(OnLoadAC);
				SigIn_Btn.SetActive(false);
			}else{
				Debug.Log("Failed to sign in with Google Play Games.");
			}
		});

	}

	public void OnLeaderBoardPressed() {
		PlayServicesManager.ShowLeaderboard();
	}
	
	public void OnAchievementsPressed() {
		PlayServicesManager.ShowAchievement();
	}


	private void OnAuthCB(bool result){
		Debug.Log("GPGUI: Got Login Response: "+result);
		if(result){
			PreferenceManager.HasLogIn = true;
			Social.LoadAchievements(OnLoadAC);
			SigIn_Btn.SetActive(false);
		}
	}

	public void OnLoadAC(IAchievement[] achievements){
		Debug.Log("GPGUI: Loaded Achievements: "+achievements.Length);
	}
}
