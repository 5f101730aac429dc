/*
 * Makes the camera follow the car on x and runs the pause menu. Escape or the on-screen pause
 * button toggles paused, which sets Time.timeScale to 0 or 1, and Escape also hides or shows rec.
 * While paused, OnGUI draws resume, home and restart buttons. Home picks one of three ad networks
 * at random, falls back to StartApp when the chosen one has nothing ready, then loads the main
 * menu. Start prepares the StartApp and Chartboost ads so they can be shown later.
 */
using UnityEngine;
using StartApp;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;



public class CameraRestrict : MonoBehaviour
{
    private bool paused;
    public GUIStyle home;
    public GUIStyle restart;
    public GUIStyle pause;
    public GUIStyle resume;
    GameObject car;
    public GameObject rec;


    void Start()
    {
        StartAppWrapper.loadAd();
        ChartBoostAndroid.init("YOUR_CHARTBOOST_APP_ID", "YOUR_CHARTBOOST_APP_SIGNATURE");
        ChartBoostAndroid.cacheInterstitial();
        
          
    }


	void Update () {

		// Only x tracks the car; y is fixed at 0 and z is kept, so the view never follows the car
		// vertically.
		transform.position=new Vector3(GameObject.FindGameObjectWithTag("car").GetComponent<Transform>().position.x,0,transform.position.z);

        // Escape is ignored while guicontrol.videoflag is set.
        if(Input.GetKeyDown(KeyCode.Escape) && !guicontrol.videoflag)
		{
		  paused=!paused;
            if(paused)
			{
                rec.SetActive(false);
			    Time.timeScale=0f;
			}
			else
			{
                rec.SetActive(true);
			    Time.timeScale=1;
			}
		}
	}

    void OnGUI()
    {

        if (paused)
        {
            // Button heights also use Screen.width, which keeps a fixed aspect; on a 1920-wide
            // screen each button is 480 by 192 pixels.
            if (GUI.Button(new Rect(Screen.width*0.375f, Screen.height*0.3f, Screen.width*0.25f, Screen.width*0.1f), "", resume))
            {

                paused = !paused;
                if (paused)
                {
                    Time.timeScale = 0f;
                }
                else
                {
                    rec.SetActive(true);
                    Time.timeScale = 1;
                }
            }

            if (GUI.Button(new Rect(Screen.width * 0.2f, Screen.height * 0.55f, Screen.width * 0.25f, Screen.width * 0.1f), "", home))
            {
                // Time scale is restored before leaving, because it is global and would otherwise
                // stay at 0 in the loaded scene.
                Time.timeScale=1;
                // Random.Range with ints excludes 10, so ad is 0..9: 0-3 (40%) StartApp, 4-6 (30%)
                // Unity Ads, 7-9 (30%) Chartboost.
                int ad=Random.Range(0,10);
                if(ad<4)
                {
                    StartAppWrapper.showAd();
                    StartAppWrapper.loadAd();
                }
                else if(ad<7)
                {
                    if (Advertisement.isSupported && Advertisement.isReady())
                    {
                        ShowOptions options = new ShowOptions();
                        options.pause = false;
                        // The ad result is only written to the log.
                        options.resultCallback = result =>
                        {
                            Debug.Log(result.ToString());
                        };

                        Advertisement.Show(options: options);
                    }
                    else
                    {
                        StartAppWrapper.showAd();
                        StartAppWrapper.loadAd();
                    }

                }
                else
                {
                    if (ChartBoostAndroid.hasCachedInterstitial())
                    {
                        ChartBoostAndroid.showInterstitial();
                    }
                    else
                    {
                        StartAppWrapper.showAd();
                    }
                    // StartApp is reloaded after either outcome, so a StartApp ad is ready next
                    // time.
                    StartAppWrapper.loadAd();
                }
                SceneManager.LoadScene("mainmenu");
            }

            if (GUI.Button(new Rect(Screen.width * 0.55f, Screen.height * 0.55f, Screen.width * 0.25f, Screen.width * 0.1f), "", restart))
            {
                Time.timeScale = 1;
                SceneManager.LoadScene(SceneManager.GetActiveScene().name);
            }
        }
        else if (!scoreGUI.gameover && !guicontrol.videoflag)
        {
            // The pause button is hidden once scoreGUI.gameover or guicontrol.videoflag is set.
            if (GUI.Button(new Rect(Screen.width * 0.0005f, Screen.height * 0.18f, Screen.width * 0.09f, Screen.width * 0.09f), "", pause))
            {

                paused = !paused;
                if (paused)
                {
                    Time.timeScale = 0f;
                }
                else
                {
                    Time.timeScale = 1;
                }
            }
        }
    }
		
}
