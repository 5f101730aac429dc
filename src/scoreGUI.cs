/*
 * Shows the running score and, once the run ends, a game-over panel that pauses play. fun sets the
 * score from a count. fun2 ends the run: it adds the score to saved coins, updates the high score,
 * hides the speedometer and fuel GUI objects, and sets the static gameover flag that OnGUI checks.
 * Home shows an ad and loads the main menu, while Restart reloads the current scene. Both buttons
 * resume time and clear the flag.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using System;
using UnityEngine.VR;
using UnityEngine.Video;
using UnityEngine.SceneManagement;
using UnityEngine.Networking;
public class scoreGUI : MonoBehaviour {
	
	public GUIStyle coingui;
	public GUIStyle scoregui;
	public GUIStyle x;
	public GUIStyle bg;
	public GUIStyle home;
	public GUIStyle restart;
	public GUIStyle gmscore;

	public GameObject reset;
	private long score=0;
	/// <summary>
	/// Static, so it keeps its value across scene loads; for that reason both panel buttons reset
	/// it to false before loading.
	/// </summary>
	public static bool gameover=false;
	// Use this for initialization
	void Start () {


	}
	
	// Update is called once per frame
	void Update () {


	}

	void OnGUI(){
		if (gameover) {
			// Pauses the game on each GUI pass while the panel is up, before Home or Restart set
			// time going again.
			Time.timeScale = 0; 
			GUI.Box (new Rect (Screen.width * 0.225f , Screen.height * 0.2f , Screen.width * 0.55f , Screen.height * 0.45f), "", bg);
			GUI.Label(new Rect(Screen.width * 0.3f , Screen.height * 0.3f , Screen.width * 0.2f , Screen.height * 0.2f) , "SCORE : " , gmscore);
			GUI.Label(new Rect(Screen.width * 0.555f , Screen.height * 0.3f , Screen.width * 0.2f , Screen.height * 0.2f) , "" + score , gmscore);
			GUI.Label(new Rect(Screen.width * 0.3f , Screen.height * 0.45f , Screen.width * 0.2f , Screen.height * 0.2f) , "HIGH SCORE : " , gmscore);
			GUI.Label(new Rect(Screen.width * 0.555f , Screen.height * 0.45f , Screen.width * 0.2f , Screen.height * 0.2f) , "" + PlayerPrefs.GetInt("hscore") , gmscore);

			if (GUI.Button (new Rect (Screen.width * 0.225f , Screen.height * 0.7f , Screen.width * 0.2f , Screen.height * 0.15f), "", home)) {
				Time.timeScale = 1; 

				// Range(0,10) yields 0 to 9. Values 0 to 3 (40%) show StartApp, 4 to 6 (30%) try
				// Unity Ads, and 7 to 9 (30%) try Chartboost. Each falls back to StartApp when
				// unavailable, and a StartApp ad is loaded again afterwards.
				int ad = UnityEngine.Random.Range(0,10);
				if(ad<4){
					StartApp.StartAppWrapper.showAd();
					StartApp.StartAppWrapper.loadAd();
				}
				else if(ad<7){
					if (Advertisement.isSupported) {
						if (Advertisement.isReady ()) {
							var options = new ShowOptions ();

							options.pause = false;
							options.resultCallback = result => {
								Debug.Log (result.ToString ());
							};
							Advertisement.Show (null, options);
						} else {
							StartApp.StartAppWrapper.showAd();
						}
					} else {
						StartApp.StartAppWrapper.showAd();
					}
					StartApp.StartAppWrapper.loadAd();
				
				}
				else{
						if(ChartBoostAndroid.hasCachedInterstitial())
						{
							ChartBoostAndroid.showInterstitial ();
						}
						else{
							StartApp.StartAppWrapper.showAd();
						}
							StartApp.StartAppWrapper.loadAd();
				}



				gameover = false;
			SceneManager.LoadScene("mainmenu");
			}	
			
			
			if (GUI.Button (new Rect (Screen.width * 0.575f , Screen.height * 0.7f , Screen.width * 0.2f , Screen.height * 0.15f), "", restart)) {
				Time.timeScale = 1; 
				gameover=false;
			SceneManager.LoadScene( UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
			}	
			
			
		}
		GUI.Box (new Rect (Screen.width * 0.92f , Screen.height * 0.02f , Screen.width * 0.06f , Screen.width * 0.06f), "", coingui);
		GUI.Label(new Rect(Screen.width * 0.73f , Screen.height * 0.07f , Screen.width * 0.18f , Screen.width * 0.01f) , "" + score , scoregui);
		
	}

	void fun(Int64 count){
		// Each counted unit is worth ten points, so a count of 37 gives a score of 370.
		score = count*10;
	}
	void fun2(){
		gameover = true;
		reset.SetActive (false);
		// Coins grow by the whole score every run. A score equal to the saved best still rewrites
		// it.
		PlayerPrefs.SetInt ("coins", PlayerPrefs.GetInt ("coins") + (int)score);
		PlayerPrefs.Save ();
		if (score >= PlayerPrefs.GetInt ("hscore")) {
			PlayerPrefs.SetInt ("hscore", (int)score);
			PlayerPrefs.Save ();
		}
		GameObject.Find ("speedometer").SetActive (false);
		GameObject.Find ("fuel GUI").SetActive (false);
	}
}
