/*
 * Draws the shop screen: background, title, the saved coin total and four coin-pack buttons. Back
 * and Escape both return to the main menu. Each pack button only sets the PlayerPrefs key flag to
 * 1, saves and logs; none of them changes the coin count here.
 */
using UnityEngine;
using UnityEngine.VR;
using UnityEngine.Video;
using UnityEngine.SceneManagement;
using UnityEngine.Networking;
public class shopGUI : MonoBehaviour {

	public GUIStyle bg;

	public GUIStyle coin50k;
	public GUIStyle coin100k;
	public GUIStyle coin500k;
	public GUIStyle coin1m;
	public GUIStyle coinscount;
	public GUIStyle back;
	public GUIStyle shop;
	public GUIStyle coinstyle;
	// Use this for initialization
	void Start () {
		// Music plays only when the saved sound key is 1.
		if(PlayerPrefs.GetInt ("sound") == 1) {
			GetComponent<AudioSource> ().Play ();
		} else {
			GetComponent<AudioSource> ().Pause ();
		}
	}
	
	// Update is called once per frame
	void Update () {
	
		if(Input.GetKeyDown(KeyCode.Escape)){
			SceneManager.LoadScene("mainmenu");
		}
	}

	void OnGUI(){

		GUI.Box (new Rect (0, 0, Screen.width, Screen.height), "", bg);

		if (GUI.Button (new Rect (Screen.width * 0.05f , Screen.height * 0.05f , Screen.width * 0.2f , Screen.height * 0.12f), "", back)) {

			SceneManager.LoadScene("mainmenu");
		}

		GUI.Box (new Rect (Screen.width * 0.4f , Screen.height * 0.05f , Screen.width * 0.2f , Screen.height * 0.12f), "", shop);

		// The coin total is read from PlayerPrefs on every pass, so changes made elsewhere show on
		// the next frame.
		GUI.Label (new Rect (Screen.width * 0.72f , Screen.height * 0.02f , Screen.width * 0.2f , Screen.height * 0.15f) ,PlayerPrefs.GetInt ("coins")+" ",coinscount);
		
		GUI.Box (new Rect (Screen.width * 0.92f , Screen.height * 0.055f , Screen.width * 0.06f , Screen.width * 0.06f), "", coinstyle);

		// The four pack buttons share one row starting at 45% of the screen height, each a quarter
		// of the screen wide.
		if (GUI.Button(new Rect (Screen.width*0.01f, Screen.height*0.45f, Screen.width*0.25f, Screen.height*0.45f), "", coin50k)){
			
			PlayerPrefs.SetInt("flag",1);
			PlayerPrefs.Save();
			Debug.Log("clicked");
		}


	
		if (GUI.Button(new Rect (Screen.width*0.26f, Screen.height*0.45f, Screen.width*0.25f, Screen.height*0.45f), "", coin100k) ){
			
			PlayerPrefs.SetInt("flag",1);
			PlayerPrefs.Save();
			Debug.Log("clicked");
		}
	
		if(GUI.Button(new Rect (Screen.width * 0.51f , Screen.height * 0.45f , Screen.width * 0.25f , Screen.height * 0.45f), "", coin500k)){
			
			PlayerPrefs.SetInt("flag",1);
			PlayerPrefs.Save();
			Debug.Log("clicked");
		}
		
		if(GUI.Button(new Rect(Screen.width*0.75f, Screen.height*0.45f, Screen.width*0.25f, Screen.height*0.45f), "", coin1m) ){
			
			PlayerPrefs.SetInt("flag",1);
			PlayerPrefs.Save();
			Debug.Log("clicked");
		}

		



	}
}
