/*
 * Draws the main menu with immediate-mode GUI, redrawn on every OnGUI pass: background, logo, two
 * buttons that both load the garage scene, a music toggle, and a button that quits the app. The
 * saved sound key starts or stops the AudioSource at start and decides which toggle icon shows.
 */
using UnityEngine;

using UnityEngine.VR;
using UnityEngine.Video;
using UnityEngine.SceneManagement;
using UnityEngine.Networking;
public class maingui : MonoBehaviour {

	public GUIStyle bg;
	public GUIStyle play;
	public GUIStyle shop;
	public GUIStyle garage;
	public GUIStyle fb;
	public GUIStyle tweet;
	public GUIStyle musicON;
	public GUIStyle musicOFF;
	public GUIStyle info;
	public GUIStyle store;
	public GUIStyle logo;
	public GUIStyle leaderboard;
	// Use this for initialization
	void Start () {
	
		if(PlayerPrefs.GetInt ("sound") == 1) {
			GetComponent<AudioSource> ().Play ();
		} else {
			GetComponent<AudioSource> ().Stop ();
		}
		 
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnGUI(){

		GUI.Box (new Rect (0, 0, Screen.width, Screen.height), "", bg);

		GUI.Box (new Rect (Screen.width * 0.2f , Screen.height * 0.01f  , Screen.width * 0.6f , Screen.height * 0.3f), "", logo);
		if (GUI.Button (new Rect (Screen.width * 0.2f , Screen.height * 0.35f , Screen.width * 0.25f , Screen.height * 0.45f), "", play)) {
			
			SceneManager.LoadScene("garage");
		}
		
		if (GUI.Button (new Rect (Screen.width * 0.55f , Screen.height * 0.35f , Screen.width * 0.25f , Screen.height * 0.45f), "", garage)) {
			
			SceneManager.LoadScene("garage");
		}
		
		// The toggle flips the saved sound key and pauses or plays the music. The key is read on
		// every pass, so the icon swaps on the next frame.
		if (PlayerPrefs.GetInt ("sound") == 1) {

			if (GUI.Button (new Rect (Screen.width * 0.07f , Screen.height * 0.85f , Screen.width * 0.08f , Screen.width * 0.08f), "", musicON)) {
				
				GetComponent<AudioSource>().Pause();
				PlayerPrefs.SetInt("sound",0);
				PlayerPrefs.Save();
				
			}

		} else {
			if (GUI.Button (new Rect (Screen.width * 0.07f , Screen.height * 0.85f , Screen.width * 0.08f , Screen.width * 0.08f), "", musicOFF)) {


				GetComponent<AudioSource>().Play();
				PlayerPrefs.SetInt("sound",1);
				PlayerPrefs.Save();
				
			}

		}
		// The button drawn with the leaderboard style quits the application.
		if (GUI.Button (new Rect (Screen.width * 0.85f , Screen.height * 0.855f , Screen.width * 0.08f , Screen.width * 0.08f), "", leaderboard)) {
			Application.Quit();
			
		}
	}
}
