using UnityEngine;

public class SwitchScreenScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
        // Set before LoadLevel, so the loading state holds when Scene1 starts.
        Constants.Current_Scene = Constants.Android_Scene.LOADING;
        Application.LoadLevel("Scene1");
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
