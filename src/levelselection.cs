/*
 * Runs the level select screen. One entry in levels is shown at a time, and the prev and forward
 * buttons move that single active entry along the array. Unlock state is kept in the PlayerPrefs
 * keys level1 to level4, where 1 means bought. Select saves the shown index as levelselected and
 * loads the test scene. For a level not yet bought, it opens a buy dialog whose yes button spends
 * coins, and a notice then reports the result.
 */
using UnityEngine;


using UnityEngine.VR;
using UnityEngine.Video;
using UnityEngine.SceneManagement;
using UnityEngine.Networking;
public class levelselection : MonoBehaviour {
	
	/// <summary>
	/// Level panels. Index 0 needs no key, and indices 1 to 4 pair with keys level1 to level4 and
	/// with locks[0] to locks[3]. The code indexes up to 4, so the array needs at least five
	/// entries.
	/// </summary>
	public GameObject[] levels;
	public GUIStyle back;
	public GUIStyle select;
	public GUIStyle prev;
	public GUIStyle fwd;
	public GUIStyle yes;
	public GUIStyle no;
	public GUIStyle popupbg;
	public GUIStyle lockedgui;
	public GUIStyle unlockedgui;
	public GUIStyle coinstyle;
	public GUIStyle coinscount;
	/// <summary>
	/// popup shows the buy dialog, while locked (too few coins) and unlocked (bought) show the two
	/// notices. popupcheck clears all three.
	/// </summary>
	bool popup=false;
	bool locked=false;
	bool unlocked=false;
	public GameObject[] locks;
	/// <summary>
	/// Only loading[0] is used; it is switched on just before a scene load.
	/// </summary>
	public GameObject[] loading;




	void Awake(){
		// Music plays only when the sound key is 1. A missing key reads as 0, so it is silent by
		// default.
		if(PlayerPrefs.GetInt ("sound") == 1) {
			GetComponent<AudioSource> ().Play ();
		}


	}
	void Start () {
		if(PlayerPrefs.GetInt("level1")==1){
			locks[0].SetActive(false);
		}
		if(PlayerPrefs.GetInt("level2")==1){
			locks[1].SetActive(false);
		}
		if(PlayerPrefs.GetInt("level3")==1){
			locks[2].SetActive(false);
		}
		if(PlayerPrefs.GetInt("level4")==1){
			locks[3].SetActive(false);
		}


	}


	// Update is called once per frame
	void Update () {
	
	
			if(Input.GetKeyDown(KeyCode.Escape)){
				SceneManager.LoadScene("garage");

			}
		// Repeats Start's check each frame, so a lock overlay vanishes as soon as a purchase in
		// OnGUI sets its key.
		if(PlayerPrefs.GetInt("level1")==1){
			locks[0].SetActive(false);
		}
		if(PlayerPrefs.GetInt("level2")==1){
			locks[1].SetActive(false);
		}
		if(PlayerPrefs.GetInt("level3")==1){
			locks[2].SetActive(false);
		}
		if(PlayerPrefs.GetInt("level4")==1){
			locks[3].SetActive(false);
		}
	}

	/// <summary>
	/// Hides the first active panel from index 1 up and shows the one before it. When panel 0 is
	/// active nothing changes, because i=0 is skipped.
	/// </summary>
	void previous(){
		popup = false;
		for(int i=0;i<levels.Length;i++){
			if(i>0){
				if(levels[i].activeInHierarchy){
					levels[i].SetActive(false);
					levels[i-1].SetActive(true);
					break;
				}

			}
		}

	}
	/// <summary>
	/// Hides the active panel and shows the next one. The loop stops before the last index, so at
	/// the end nothing changes. With five panels, panel 2 active gives panel 3.
	/// </summary>
	void forward(){
		popup = false;
		for(int i=0;i<levels.Length;i++){
			if(i==levels.Length-1){
				break;
			
			}
				if(levels[i].activeInHierarchy){
					levels[i].SetActive(false);
					levels[i+1].SetActive(true);
					break;
				}

		}
	}

	void popupcheck(){
		locked = false;
		unlocked = false;
		popup = false;
	}

	void OnGUI(){

		GUI.Box(new Rect(Screen.width * 0.88f , Screen.height * 0.04f , Screen.width * 0.08f , Screen.width * 0.08f) , "", coinstyle);

		GUI.Label(new Rect(Screen.width * 0.66f , Screen.height * 0.025f , Screen.width * 0.22f , Screen.height * 0.15f) ,PlayerPrefs.GetInt("coins")+" ", coinscount);
		// OnGUI runs several times per frame, so Invoke is queued only when no popupcheck is
		// pending; the notice ends two seconds after it appeared.
		if (locked) {
			GUI.Box (new Rect (Screen.width * 0.34f, Screen.height * 0.28f, Screen.width * 0.35f, Screen.height * 0.15f), "", lockedgui);
			if (!IsInvoking ("popupcheck"))
				Invoke ("popupcheck", 2.0f);
			
		}
		if (unlocked) {
			GUI.Box (new Rect (Screen.width * 0.34f, Screen.height * 0.28f, Screen.width * 0.35f, Screen.height * 0.15f), "", unlockedgui);
			if (!IsInvoking ("popupcheck"))
				Invoke ("popupcheck", 2.0f);
		}

		if (popup) {
						GUI.Box (new Rect (Screen.width * 0.25f, Screen.height * 0.2f, Screen.width * 0.5f, Screen.height * 0.15f), "", popupbg);
						// Yes buys the shown level if it is not owned, at 300000, 600000, 800000
						// or 1000000 coins for levels 1 to 4. On panel 2 with 650000 coins, the
						// coins drop to 50000, level2 becomes 1 and the bought notice shows. With
						// 500000 coins nothing is spent and the too-few-coins notice shows. The
						// dialog closes in both cases.
						if (GUI.Button (new Rect (Screen.width * 0.25f, Screen.height * 0.37f, Screen.width * 0.15f, Screen.height * 0.1f), "", yes)) {
							if (levels [1].activeInHierarchy) {
								if (PlayerPrefs.GetInt ("level1") != 1) {
									if (PlayerPrefs.GetInt ("coins") >= 300000) {
										unlocked = true;
										PlayerPrefs.SetInt ("coins", (PlayerPrefs.GetInt ("coins") - 300000));
										PlayerPrefs.SetInt ("level1", 1);
										PlayerPrefs.Save ();
										Invoke ("popupcheck", 2.0f);
									} else {
										locked = true;
										Invoke ("popupcheck", 2.0f);
									}
								}
							} else if (levels [2].activeInHierarchy) {
								if (PlayerPrefs.GetInt ("level2") != 1) {
									if (PlayerPrefs.GetInt ("coins") >= 600000) {
										unlocked = true;
										PlayerPrefs.SetInt ("coins", (PlayerPrefs.GetInt ("coins") - 600000));
										PlayerPrefs.SetInt ("level2", 1);
										PlayerPrefs.Save ();
										Invoke ("popupcheck", 2.0f);
									} else {
										locked = true;
										Invoke ("popupcheck", 2.0f);
									}
								}
							} else if (levels [3].activeInHierarchy) {
								if (PlayerPrefs.GetInt ("level3") != 1) {
									if (PlayerPrefs.GetInt ("coins") >= 800000) {
										unlocked = true;
										PlayerPrefs.SetInt ("coins", (PlayerPrefs.GetInt ("coins") - 800000));
										PlayerPrefs.SetInt ("level3", 1);
										PlayerPrefs.Save ();
										Invoke ("popupcheck", 2.0f);
									} else {
										locked = true;
										Invoke ("popupcheck", 2.0f);
									}
								}
							} else if (levels [4].activeInHierarchy) {
								if (PlayerPrefs.GetInt ("level4") != 1) {
									if (PlayerPrefs.GetInt ("coins") >= 1000000) {
										unlocked = true;
										PlayerPrefs.SetInt ("coins", (PlayerPrefs.GetInt ("coins") - 1000000));
										PlayerPrefs.SetInt ("level4", 1);
										PlayerPrefs.Save ();
										Invoke ("popupcheck", 2.0f);
									} else {
										locked = true;
										Invoke ("popupcheck", 2.0f);
									}
								}
							}
							popup = false;
						}
						if (GUI.Button (new Rect (Screen.width * 0.6f, Screen.height * 0.37f, Screen.width * 0.15f, Screen.height * 0.1f), "", no)) {
							popup = false;
						}
				}
		// Panel 0 loads at once. For panels 1 to 4, the matching key decides between opening the
		// buy dialog and saving the index as levelselected, the key the load script reads.
		if (GUI.Button (new Rect (Screen.width * 0.4f, Screen.height * 0.85f, Screen.width * 0.2f, Screen.height * 0.14f), "", select)) {
			if(levels[0].activeInHierarchy){
				loading[0].SetActive(true);
				PlayerPrefs.SetInt("levelselected",0);
				PlayerPrefs.Save();
				SceneManager.LoadScene("test");
			}
			else if(levels[1].activeInHierarchy){
				if(PlayerPrefs.GetInt("level1") != 1){
					popup = true;
				}
				else{
					loading[0].SetActive(true);
					PlayerPrefs.SetInt("levelselected",1);
					PlayerPrefs.Save();
					SceneManager.LoadScene("test");
				}
			}
			else if(levels[2].activeInHierarchy){
				if(PlayerPrefs.GetInt("level2") != 1){
					popup = true;
				}
				else{
					loading[0].SetActive(true);
					PlayerPrefs.SetInt("levelselected",2);
					PlayerPrefs.Save();
					SceneManager.LoadScene("test");
				}
			}
			else if(levels[3].activeInHierarchy){
				if(PlayerPrefs.GetInt("level3") != 1){
					popup = true;
				}
				else{
					loading[0].SetActive(true);
					PlayerPrefs.SetInt("levelselected",3);
					PlayerPrefs.Save();
					SceneManager.LoadScene("test");
				}
			}
			else if(levels[4].activeInHierarchy){
				if(PlayerPrefs.GetInt("level4") != 1){
					popup = true;
				}
				else{
					loading[0].SetActive(true);
					PlayerPrefs.SetInt("levelselected",4);
					PlayerPrefs.Save();
					SceneManager.LoadScene("test");
				}
			}	
		}
		
		if (GUI.Button (new Rect (Screen.width * 0.05f, Screen.height * 0.05f, Screen.width * 0.18f, Screen.height * 0.12f), "", back)) {

			SceneManager.LoadScene("garage");
				}
		
		// previous and forward also close an open buy dialog whenever the shown panel changes.
		if (GUI.Button (new Rect (Screen.width * 0.05f, Screen.height * 0.85f, Screen.width * 0.22f, Screen.height * 0.15f), "", prev)) {

			previous();
				}
		
		if (GUI.Button (new Rect (Screen.width * 0.73f, Screen.height * 0.85f, Screen.width * 0.22f, Screen.height * 0.15f), "", fwd)) {

		forward();
				}
	

	}
}
