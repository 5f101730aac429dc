/*
 * Draws a fuel gauge whose fill width is x times the screen width and drains x over time. When x
 * runs out, it tells the score GUI object to run fun2.
 */
using UnityEngine;

public class fuelgui : MonoBehaviour {


    public GUIStyle fuelicon;
    public GUIStyle fuelbar;
    public GUIStyle fuelcolor;
    public GUIStyle race;
    public GUIStyle stop;
	public float x=0.193f;
   private bool gameover;

    // Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	    if(x>=0.005f)
        {
        // At 0.005 per second, the full 0.193 lasts about 37.6 seconds of game time, and no fuel
        // drains while Time.timeScale is 0.
        x-=  Time.deltaTime*0.005f;   
        }
        else
        {
        gameover=true;
        GameObject.Find("score GUI").SendMessage("fun2");
        }
	}

    void OnGUI()
    {

        GUI.Box(new Rect(Screen.width*0.01f,Screen.height*0.02f,Screen.width*0.08f,Screen.height*0.15f),"",fuelicon);
        GUI.Box(new Rect(Screen.width*0.113f,Screen.height*0.024f,Screen.width*x,Screen.height*0.04f),"",fuelcolor);
        GUI.Box(new Rect(Screen.width*0.11f,Screen.height*0.02f,Screen.width*0.2f,Screen.height*0.05f),"",fuelbar);
        
    }
}
