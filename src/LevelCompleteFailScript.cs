using UnityEngine;
using System;

/// <summary>
/// Level-complete panel: its button opens the in-game level select, whose level button calls OnNext.
/// </summary>
public class LevelCompleteFailScript : MonoBehaviour {

	public static event Action OnContinuePressed;

	// The HUD's other controls, hidden while the level select is open.
	public GameObject OtherRoot;
	public LevelSelection levelSelection;

	public void onLevelSelectPressed () {
		Constants.LevelSwitchFromMenu = false;
		OtherRoot.SetActive (false);
		levelSelection.gameObject.SetActive (true);
	}

	public void OnNext () {
		gameObject.SetActive (false);
		if (OnContinuePressed != null)
			OnContinuePressed ();
	}
}
