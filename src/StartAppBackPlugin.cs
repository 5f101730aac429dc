/*
 * Loads a StartApp ad at start; on Escape, quits unless StartAppWrapper.onBackPressed, given this
 * object's name, returns true.
 */
using UnityEngine;
using StartApp;

public class StartAppBackPlugin : MonoBehaviour {

	void Start () {
		StartAppWrapper.loadAd();
	}
	
	void Update () {
		if (Input.GetKeyUp (KeyCode.Escape)) {
			if(!StartAppWrapper.onBackPressed(name)) {
				exit();
			}
		}
	}

	void exit() {
		Application.Quit();
	}
}
