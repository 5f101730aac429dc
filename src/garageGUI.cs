/*
 * Runs the car garage screen with Unity's immediate-mode GUI. The player steps through the cars
 * array, buys locked cars with coins and picks one to drive. The coin balance, which cars are
 * owned and the chosen car are all stored in PlayerPrefs as integers: key carN is set to 1 once
 * car N is bought, and carselected holds the picked index. The flag field gates stepping, so a new
 * move waits 2.2 seconds after the previous one. The popup, locked and unlocked fields decide
 * which prompt or message OnGUI draws, and popupcheck clears all three.
 */
using UnityEngine;

public class garageGUI : MonoBehaviour {	
	public GUIStyle prev;
	public GUIStyle fwd;
	public GUIStyle coinstyle;
	public GUIStyle select;
	public GUIStyle back;
	public GUIStyle coinscount,popupbg,lockedgui,unlockedgui,yes,no;
	/// <summary>
	/// Cars in display order. Index N matches the PlayerPrefs key carN and the scene objects named
	/// carN that previous and forward message. The select and purchase chains index up to 14.
	/// </summary>
	public GameObject[] cars;
	public GameObject[] coinspack;
	/// <summary>
	/// popup shows the purchase prompt. flag is true while stepping between cars is allowed.
	/// </summary>
	public bool popup,flag;
	/// <summary>
	/// locked shows the message for a purchase without enough coins, and unlocked shows the message
	/// for a completed purchase. popupcheck clears both.
	/// </summary>
	bool unlocked,locked;

	void Awake () {
		// Restores normal time so the Invoke timers below, which run on scaled time, still fire if
		// the game was left paused.
		Time.timeScale=1;
		// Music plays only when the sound preference is exactly 1. A missing key reads as 0, so
		// the music stays silent until the preference is set.
		if(PlayerPrefs.GetInt("sound")==1)
			GetComponent<AudioSource>().Play();
	}
	void Start () {
		// Stepping stays locked for the first second after the scene starts, until fun re-enables
		// it.
		Invoke("fun",1f);
	}

	/// <summary>
	/// Invoke target that reopens navigation after a delay.
	/// </summary>
	void fun(){
		flag=true;
	}

	/// <summary>
	/// Steps back one car. The loop finds the lowest index above 0 whose car is active; index 0 is
	/// skipped, so with only the first car shown nothing changes. For example, with cars[3] shown
	/// it activates cars[2] and sends fun to the objects car3 and car2. The flag is cleared even
	/// when no step happens, so input stays blocked for 2.2 seconds either way.
	/// </summary>
	void previous(){
		if(flag){
			// The popup is closed here because its yes button buys whichever car is active at
			// click time, not the car the prompt was opened for.
			flag=false;popup=false;
			Invoke("fun",2.2f);
			for(int i=0;i<cars.Length;i++){
				if(i>0 && cars[i].activeInHierarchy){
					// The earlier car is activated before the lookups because GameObject.Find
					// returns only active objects, so an object named car(i-1) is found only once
					// it is active.
					cars[i-1].SetActive(true);
					GameObject.Find("car"+i).SendMessage("fun");
					GameObject.Find("car"+(i-1)).SendMessage("fun");
					break;}
			}
		}
	}

	/// <summary>
	/// Steps forward one car, mirroring previous. It acts on the lowest active index, messages that
	/// car's object and activates the next entry. With the last car shown the loop breaks at once
	/// and nothing changes, though the flag still blocks input for 2.2 seconds.
	/// </summary>
	void forward(){
		if(flag){
			flag=false;popup=false;
			Invoke("fun",2.2f);
			for(int i=0;i<cars.Length;i++){
				// Stops before the last index is tested, so cars[i+1] below never reads past the
				// end of the array.
				if(i==cars.Length-1)
					break;
				if(cars[i].activeInHierarchy){
					GameObject.Find("car"+i).SendMessage("fun");
					cars[i+1].SetActive(true);
					break;}
			}
		}
	}

	void Update () {
		// Escape, which Unity also reports for the Android back key, returns to the main menu.
		if(Input.GetKeyDown(KeyCode.Escape))
			UnityEngine.SceneManagement.SceneManager.LoadScene("mainmenu");
		
		// The arrow keys use the same gated handlers as the on-screen buttons, so they share the
		// 2.2 second lockout.
		if(Input.GetKeyDown(KeyCode.RightArrow))
			forward();

		if(Input.GetKeyDown(KeyCode.LeftArrow))
			previous();
	}

	/// <summary>
	/// Invoke target that hides the purchase prompt and both result messages together.
	/// </summary>
	void popupcheck(){
		popup=false;locked=false;unlocked=false;
	}

	
	/// <summary>
	/// Every rectangle is a fraction of the screen size, so the layout scales with resolution.
	/// </summary>
	void OnGUI(){

		// The coin icon uses a width-based size for both sides, so it stays square at any aspect
		// ratio.
		GUI.Box(new Rect(Screen.width*0.88f,Screen.height*0.04f,Screen.width*0.08f,Screen.width*0.08f),string.Empty,coinstyle);
		// The balance is read from PlayerPrefs on every pass, so a purchase shows at once. A
		// missing key shows 0.
		GUI.Label(new Rect(Screen.width*0.66f,Screen.height*0.025f,Screen.width*0.22f,Screen.height*0.15f),PlayerPrefs.GetInt("coins")+" ",coinscount);

		
		// Shown after a purchase attempt without enough coins.
		if(locked){
			GUI.Box(new Rect(Screen.width*0.35f,Screen.height*0.28f,Screen.width*0.35f,Screen.height*0.15f),string.Empty,lockedgui);
			// OnGUI runs several times per frame, so popupcheck is queued only when none is pending;
			// leftover calls would close a popup opened after the message.
			if(!IsInvoking("popupcheck"))
				Invoke("popupcheck",2f);
		}

		// Shown after a successful purchase, with the same two-second auto-close as the locked
		// message.
		if(unlocked){
			GUI.Box(new Rect(Screen.width*0.35f,Screen.height*0.28f,Screen.width*0.35f,Screen.height*0.15f),string.Empty,unlockedgui);
			if(!IsInvoking("popupcheck"))
				Invoke("popupcheck",2f);
		}

		// Purchase prompt, opened when select is pressed on an unowned car.
		if(popup){
			GUI.Box(new Rect(Screen.width*0.31f,Screen.height*0.2f,Screen.width*0.4f,Screen.height*0.15f),string.Empty,popupbg);

			// Yes buys the car currently shown. The chain tests cars 1 to 14 in order and acts on
			// the first active one. Each car has a fixed price, from 10000 for car1 up to 1000000
			// for car14. An already owned car falls through with no change.
			if(GUI.Button(new Rect(Screen.width*0.31f,Screen.height*0.37f,Screen.width*0.15f,Screen.height*0.1f),string.Empty,yes)){
				if(cars[1].activeInHierarchy){
					if(PlayerPrefs.GetInt("car1")!=1){
						// Example: with 25000 coins, buying car1 leaves 15000 and sets car1 to 1.
						// With 8000 coins, the else branch shows the locked message and nothing is
						// spent.
						if(PlayerPrefs.GetInt("coins")>=10000){
							unlocked=true;
							// Save writes the new balance and the ownership key together rather
							// than waiting for the application to quit.
							PlayerPrefs.SetInt("coins",PlayerPrefs.GetInt("coins")-10000);
							PlayerPrefs.SetInt("car1",1);
							PlayerPrefs.Save();
							// Because this direct Invoke leaves a timer pending, the guarded
							// Invoke in the message block does not add a second one.
							Invoke("popupcheck",2f);
						}
						else{
							locked=true;Invoke("popupcheck",2f);
						}
					}
				}
				else if(cars[2].activeInHierarchy){
					if(PlayerPrefs.GetInt("car2")!=1){
						if(PlayerPrefs.GetInt("coins")>=20000){
							unlocked=true;
							PlayerPrefs.SetInt("coins",PlayerPrefs.GetInt("coins")-20000);
							PlayerPrefs.SetInt("car2",1);
							PlayerPrefs.Save();
							Invoke("popupcheck",2f);
						}
						else{
							locked=true;Invoke("popupcheck",2f);
						}
					}
				}
				else if(cars[3].activeInHierarchy){
					if(PlayerPrefs.GetInt("car3")!=1){
						if(PlayerPrefs.GetInt("coins")>=50000){
							unlocked=true;
							PlayerPrefs.SetInt("coins",PlayerPrefs.GetInt("coins")-50000);
							PlayerPrefs.SetInt("car3",1);
							PlayerPrefs.Save();
							Invoke("popupcheck",2f);
						}
						else{
							locked=true;Invoke("popupcheck",2f);
						}
					}
				}
				else if(cars[4].activeInHierarchy){
					if(PlayerPrefs.GetInt("car4")!=1){
						if(PlayerPrefs.GetInt("coins")>=100000){
							unlocked=true;
							PlayerPrefs.SetInt("coins",PlayerPrefs.GetInt("coins")-100000);
							PlayerPrefs.SetInt("car4",1);
							PlayerPrefs.Save();
							Invoke("popupcheck",2f);
						}
						else{
							locked=true;Invoke("popupcheck",2f);
						}
					}
				}
				else if(cars[5].activeInHierarchy){
					if(PlayerPrefs.GetInt("car5")!=1){
						if(PlayerPrefs.GetInt("coins")>=120000){
							unlocked=true;
							PlayerPrefs.SetInt("coins",PlayerPrefs.GetInt("coins")-120000);
							PlayerPrefs.SetInt("car5",1);
							PlayerPrefs.Save();
							Invoke("popupcheck",2f);
						}
						else{
							locked=true;Invoke("popupcheck",2f);
						}
					}
				}
				else if(cars[6].activeInHierarchy){
					if(PlayerPrefs.GetInt("car6")!=1){
						if(PlayerPrefs.GetInt("coins")>=150000){
							unlocked=true;
							PlayerPrefs.SetInt("coins",PlayerPrefs.GetInt("coins")-150000);
							PlayerPrefs.SetInt("car6",1);
							PlayerPrefs.Save();
							Invoke("popupcheck",2f);
						}
						else{
							locked=true;Invoke("popupcheck",2f);
						}
					}
				}
				else if(cars[7].activeInHierarchy){
					if(PlayerPrefs.GetInt("car7")!=1){
						if(PlayerPrefs.GetInt("coins")>=200000){
							unlocked=true;
							PlayerPrefs.SetInt("coins",PlayerPrefs.GetInt("coins")-200000);
							PlayerPrefs.SetInt("car7",1);
							PlayerPrefs.Save();
							Invoke("popupcheck",2f);
						}
						else{
							locked=true;Invoke("popupcheck",2f);
						}
					}
				}
				else if(cars[8].activeInHierarchy){
					if(PlayerPrefs.GetInt("car8")!=1){
						if(PlayerPrefs.GetInt("coins")>=250000){
							unlocked=true;
							PlayerPrefs.SetInt("coins",PlayerPrefs.GetInt("coins")-250000);
							PlayerPrefs.SetInt("car8",1);
							PlayerPrefs.Save();
							Invoke("popupcheck",2f);
						}
						else{
							locked=true;Invoke("popupcheck",2f);
						}
					}
				}
				else if(cars[9].activeInHierarchy){
					if(PlayerPrefs.GetInt("car9")!=1){
						if(PlayerPrefs.GetInt("coins")>=300000){
							unlocked=true;
							PlayerPrefs.SetInt("coins",PlayerPrefs.GetInt("coins")-300000);
							PlayerPrefs.SetInt("car9",1);
							PlayerPrefs.Save();
							Invoke("popupcheck",2f);
						}
						else{
							locked=true;Invoke("popupcheck",2f);
						}
					}
				}
				else if(cars[10].activeInHierarchy){
					if(PlayerPrefs.GetInt("car10")!=1){
						if(PlayerPrefs.GetInt("coins")>=380000){
							unlocked=true;
							PlayerPrefs.SetInt("coins",PlayerPrefs.GetInt("coins")-380000);
							PlayerPrefs.SetInt("car10",1);
							PlayerPrefs.Save();
							Invoke("popupcheck",2f);
						}
						else{
							locked=true;Invoke("popupcheck",2f);
						}
					}
				}
				else if(cars[11].activeInHierarchy){
					if(PlayerPrefs.GetInt("car11")!=1){
						if(PlayerPrefs.GetInt("coins")>=400000){
							unlocked=true;
							PlayerPrefs.SetInt("coins",PlayerPrefs.GetInt("coins")-400000);
							PlayerPrefs.SetInt("car11",1);
							PlayerPrefs.Save();
							Invoke("popupcheck",2f);
						}
						else{
							locked=true;Invoke("popupcheck",2f);
						}
					}
				}
				else if(cars[12].activeInHierarchy){
					if(PlayerPrefs.GetInt("car12")!=1){
						if(PlayerPrefs.GetInt("coins")>=500000){
							unlocked=true;
							PlayerPrefs.SetInt("coins",PlayerPrefs.GetInt("coins")-500000);
							PlayerPrefs.SetInt("car12",1);
							PlayerPrefs.Save();
							Invoke("popupcheck",2f);
						}
						else{
							locked=true;Invoke("popupcheck",2f);
						}
					}
				}
				else if(cars[13].activeInHierarchy){
					if(PlayerPrefs.GetInt("car13")!=1){
						if(PlayerPrefs.GetInt("coins")>=800000){
							unlocked=true;
							PlayerPrefs.SetInt("coins",PlayerPrefs.GetInt("coins")-800000);
							PlayerPrefs.SetInt("car13",1);
							PlayerPrefs.Save();
							Invoke("popupcheck",2f);
						}
						else{
							locked=true;Invoke("popupcheck",2f);
						}
					}
				}
				else if(cars[14].activeInHierarchy){
					if(PlayerPrefs.GetInt("car14")!=1){
						if(PlayerPrefs.GetInt("coins")>=1000000){
							unlocked=true;
							PlayerPrefs.SetInt("coins",PlayerPrefs.GetInt("coins")-1000000);
							PlayerPrefs.SetInt("car14",1);
							PlayerPrefs.Save();
							Invoke("popupcheck",2f);
						}
						else{
							locked=true;Invoke("popupcheck",2f);
						}
					}
				}

				// Any yes click closes the prompt, whether the car was bought, refused or already
				// owned. The result message, if any, takes its place.
				popup=false;
			}
			else if(GUI.Button(new Rect(Screen.width*0.56f,Screen.height*0.37f,Screen.width*0.15f,Screen.height*0.1f),string.Empty,no)){
				popup=false;
			}
		}

		// Back leaves the garage without storing a selection.
		if(GUI.Button(new Rect(Screen.width*0.05f,Screen.height*0.05f,Screen.width*0.2f,Screen.height*0.14f),string.Empty,back))
			UnityEngine.SceneManagement.SceneManager.LoadScene("mainmenu");

		if(GUI.Button(new Rect(Screen.width*0.15f,Screen.height*0.8f,Screen.width*0.22f,Screen.height*0.15f),string.Empty,prev))
			previous();

		if(GUI.Button(new Rect(Screen.width*0.63f,Screen.height*0.8f,Screen.width*0.22f,Screen.height*0.15f),string.Empty,fwd))
			forward();

		// Select stores the shown car's index in carselected and opens level selection. It does so
		// only for car 0, which has no ownership key, or for a car whose carN key is 1. Otherwise
		// it opens the purchase prompt, which is drawn on a later pass. For example, with cars[5]
		// shown and car5 unset, popup becomes true; once car5 is 1, the same click saves
		// carselected as 5.
		if(GUI.Button(new Rect(Screen.width*0.4f,Screen.height*0.8f,Screen.width*0.2f,Screen.height*0.14f),string.Empty,select)){
			if(cars[0].activeInHierarchy){
				PlayerPrefs.SetInt("carselected",0);
				// Saved to disk before the scene change, so the choice persists even if the app
				// quits during play.
				PlayerPrefs.Save();
				UnityEngine.SceneManagement.SceneManager.LoadScene("levelselection");
			}
			else if(cars[1].activeInHierarchy){
				if(PlayerPrefs.GetInt("car1")==1){
					PlayerPrefs.SetInt("carselected",1);
					PlayerPrefs.Save();
					UnityEngine.SceneManagement.SceneManager.LoadScene("levelselection");
				}
				else
					popup=true;
			}
			else if(cars[2].activeInHierarchy){
				if(PlayerPrefs.GetInt("car2")==1){
					PlayerPrefs.SetInt("carselected",2);
					PlayerPrefs.Save();
					UnityEngine.SceneManagement.SceneManager.LoadScene("levelselection");
				}
				else
					popup=true;
			}
			else if(cars[3].activeInHierarchy){
				if(PlayerPrefs.GetInt("car3")==1){
					PlayerPrefs.SetInt("carselected",3);
					PlayerPrefs.Save();
					UnityEngine.SceneManagement.SceneManager.LoadScene("levelselection");
				}
				else
					popup=true;
			}
			else if(cars[4].activeInHierarchy){
				if(PlayerPrefs.GetInt("car4")==1){
					PlayerPrefs.SetInt("carselected",4);
					PlayerPrefs.Save();
					UnityEngine.SceneManagement.SceneManager.LoadScene("levelselection");
				}
				else
					popup=true;
			}
			else if(cars[5].activeInHierarchy){
				if(PlayerPrefs.GetInt("car5")==1){
					PlayerPrefs.SetInt("carselected",5);
					PlayerPrefs.Save();
					UnityEngine.SceneManagement.SceneManager.LoadScene("levelselection");
				}
				else
					popup=true;
			}
			else if(cars[6].activeInHierarchy){
				if(PlayerPrefs.GetInt("car6")==1){
					PlayerPrefs.SetInt("carselected",6);
					PlayerPrefs.Save();
					UnityEngine.SceneManagement.SceneManager.LoadScene("levelselection");
				}
				else
					popup=true;
			}
			else if(cars[7].activeInHierarchy){
				if(PlayerPrefs.GetInt("car7")==1){
					PlayerPrefs.SetInt("carselected",7);
					PlayerPrefs.Save();
					UnityEngine.SceneManagement.SceneManager.LoadScene("levelselection");
				}
				else
					popup=true;
			}
			else if(cars[8].activeInHierarchy){
				if(PlayerPrefs.GetInt("car8")==1){
					PlayerPrefs.SetInt("carselected",8);
					PlayerPrefs.Save();
					UnityEngine.SceneManagement.SceneManager.LoadScene("levelselection");
				}
				else
					popup=true;
			}
			else if(cars[9].activeInHierarchy){
				if(PlayerPrefs.GetInt("car9")==1){
					PlayerPrefs.SetInt("carselected",9);
					PlayerPrefs.Save();
					UnityEngine.SceneManagement.SceneManager.LoadScene("levelselection");
				}
				else
					popup=true;
			}
			else if(cars[10].activeInHierarchy){
				if(PlayerPrefs.GetInt("car10")==1){
					PlayerPrefs.SetInt("carselected",10);
					PlayerPrefs.Save();
					UnityEngine.SceneManagement.SceneManager.LoadScene("levelselection");
				}
				else
					popup=true;
			}
			else if(cars[11].activeInHierarchy){
				if(PlayerPrefs.GetInt("car11")==1){
					PlayerPrefs.SetInt("carselected",11);
					PlayerPrefs.Save();
					UnityEngine.SceneManagement.SceneManager.LoadScene("levelselection");
				}
				else
					popup=true;
			}
			else if(cars[12].activeInHierarchy){
				if(PlayerPrefs.GetInt("car12")==1){
					PlayerPrefs.SetInt("carselected",12);
					PlayerPrefs.Save();
					UnityEngine.SceneManagement.SceneManager.LoadScene("levelselection");
				}
				else
					popup=true;
			}
			else if(cars[13].activeInHierarchy){
				if(PlayerPrefs.GetInt("car13")==1){
					PlayerPrefs.SetInt("carselected",13);
					PlayerPrefs.Save();
					UnityEngine.SceneManagement.SceneManager.LoadScene("levelselection");
				}
				else
					popup=true;
			}
			else if(cars[14].activeInHierarchy){
				if(PlayerPrefs.GetInt("car14")==1){
					PlayerPrefs.SetInt("carselected",14);
					PlayerPrefs.Save();
					UnityEngine.SceneManagement.SceneManager.LoadScene("levelselection");
				}
				else
					popup=true;
			}
		}
	}
}
