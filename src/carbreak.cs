/*
 * Drives a vehicle preview across the screen by pushing its body right while run is set. It stops
 * the vehicle at position x and shows carlock unless the PlayerPrefs entry for carname is 1. After
 * fun is called, the vehicle can drive past x = 10. There it is reset upright to a start point
 * left of the screen, and parent is hidden.
 */
using UnityEngine;

public class carbreak : MonoBehaviour {

    public string carname;
    public GameObject carlock;
    public float x;
    public GameObject[] wheels;
    public GameObject parent;
    private bool run=true;
    public GameObject[] trainextras;
    public bool flag=true;
	void Start () {
        
	}
	
	// Update is called once per frame
	void Update () {

        if(run)
        {
            // car12, car13 and car14 move at 6 units per second; every other name moves at 8.
            if(gameObject.name=="car14")
            {
                gameObject.GetComponent<Rigidbody2D>().velocity=Vector2.right*6;
            }
            else if(gameObject.name=="car13")
            {
                gameObject.GetComponent<Rigidbody2D>().velocity=Vector2.right*6;
            }
            else if(gameObject.name=="car12")
            {
            gameObject.GetComponent<Rigidbody2D>().velocity=Vector2.right*6;
            }
            else
            gameObject.GetComponent<Rigidbody2D>().velocity=Vector2.right*8;
        }
		if(transform.position.x>=x-0.1f && gameObject.activeInHierarchy && flag)
        {
           gameObject.GetComponent<Rigidbody2D>().velocity=Vector2.zero;
           
           // A stored 1 under carname hides carlock; any other value shows it.
           if(PlayerPrefs.GetInt(carname)!=1)
            {
                carlock.SetActive(true); 
            }
           else
           {
            carlock.SetActive(false);
            }
        }
        else
        {
        run=true; 
        }
        if(transform.position.x>10 && !flag)
        {

          gameObject.transform.rotation=Quaternion.Euler(0,0,0);
          GameObject.Find("face").GetComponent<Transform>().rotation=Quaternion.identity;
          if(gameObject.name=="engine_1")
          {
            foreach(GameObject g in trainextras){
            g.transform.position=new Vector2(g.transform.position.x,g.transform.position.y+0.5f);
            g.transform.rotation=Quaternion.identity;
            }
          }
          if(gameObject.name=="car14")
          {
          // car14 restarts at -15 instead of -12.
          gameObject.transform.position=new Vector2(-15,-0.5f);
          }
          else
          {
            gameObject.transform.position=new Vector2(-12,-0.5f);
          }
          parent.SetActive(false);
          flag=true;
        }
	}
    void fun()
    {
        // flag is cleared only when the vehicle is at or right of x = -5, which lets it pass the
        // stop point and reach the reset at x > 10.
        if(gameObject.transform.position.x<-5)
        {
         flag=true;   
        }
        else
        {
           flag=false; 
        }
        carlock.SetActive(false);
        run=true;
    }


}
