/*
 * Moves the player vehicle by applying wheel torque on each physics step, taken from keyboard axis
 * input or from the guicontrol left and right flags, and publishes the static left and right flags
 * that AudioControl reads. It also brakes by locking wheel rotation, resets the vehicle upright on
 * demand, drives a speedometer needle and text, and handles the coins, fuel and obstacles it
 * touches.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayerControl : MonoBehaviour {

   public GameObject[] Wheels;
   public float maxspeed=10f;
   public float acceleration=10f;
   /// <summary>
   /// Filled in Start from each wheel's CircleCollider2D radius, so Wheels needs at least two
   /// entries.
   /// </summary>
   public float[] wheelradius=new float[2];
   public float velocity ;
   public float currentspeed;
   public float currentvelocity;
   public GameObject[] trainextras;

   public  GameObject speedometer;
   public GUIText speedgui;



   public static bool left;
   public static bool right;

   public static float axis;

	public GUIStyle race;
	public GUIStyle breaks;

   void Awake()
   {
    speedometer=GameObject.Find("speedmeter_line");
    speedgui=GameObject.Find("speed").GetComponent<GUIText>();
    
   }

	void Start () {
        
        wheelradius[0]=Wheels[0].GetComponent<CircleCollider2D>().radius;
        wheelradius[1]=Wheels[1].GetComponent<CircleCollider2D>().radius;
		calculateVelocity();
	     
		

	}


    long count;
    GameObject obstacle;
	
	// Update is called once per frame
	void Update () {

       // Braking locks wheel rotation through fixedAngle. The on-screen brake flag is cleared
       // here, so it brakes for one frame unless it is set again.
       if(Input.GetKey(KeyCode.Space) || guicontrol.breaks)
	   {
	    Wheels[0].GetComponent<Rigidbody2D>().fixedAngle=true;
        Wheels[1].GetComponent<Rigidbody2D>().fixedAngle=true;
			guicontrol.breaks=false;
	   }
	   else
	   {
	    Wheels[0].GetComponent<Rigidbody2D>().fixedAngle=false;
        Wheels[1].GetComponent<Rigidbody2D>().fixedAngle=false;
	   }

	   if(Input.GetKeyDown(KeyCode.R) || guicontrol.reset)
	   {
	     FlipCar();
	   }
	}

	void FixedUpdate(){
		
        // Dividing by radius gives both wheels matching drive whatever their size; for example,
        // velocity 2, radius 0.5 and acceleration 10 give a torque of -80.
        Wheels[0].GetComponent<Rigidbody2D>().AddTorque(-2f*(velocity/wheelradius[0])*acceleration);
        Wheels[1].GetComponent<Rigidbody2D>().AddTorque(-2f*(velocity/wheelradius[1])*acceleration);

		calculateVelocity();
        getspeed();
   
	}


    void FlipCar()
    {
        gameObject.transform.rotation=Quaternion.Euler(0,0,0);
        GameObject.Find("face").GetComponent<Transform>().rotation=Quaternion.identity;
        if(gameObject.name=="engine_1")
        {
          foreach(GameObject g in trainextras){
          g.transform.position=new Vector2(g.transform.position.x,g.transform.position.y+2);
          g.transform.rotation=Quaternion.identity;
          }
        }
        gameObject.transform.position=new Vector2(gameObject.transform.position.x,3);

    }

     void calculateVelocity()
	{
	   // For example, acceleration 10, full axis 1 and a 0.02 s step give 10*1*0.02*10 = 2, within
	   // the default clamp of 10.
	   currentvelocity=acceleration*Input.GetAxis("Horizontal")*Time.deltaTime*10;
	   velocity=Mathf.Clamp(currentvelocity,-maxspeed,maxspeed);
	   // The guicontrol flags override keyboard input; if both are set, left is handled last and
	   // wins.
	   if(guicontrol.right || guicontrol.left)
	   {
	        if(guicontrol.right)
	        {
	          right=true;
	          left=false;
	          currentvelocity=acceleration*1*Time.deltaTime*10;
	          velocity=Mathf.Clamp(currentvelocity,-maxspeed,maxspeed);
	        }
	         if(guicontrol.left)
	        {
	          left=true;
	          right=false;
		      currentvelocity=acceleration*-1*Time.deltaTime*10;
	          velocity=Mathf.Clamp(currentvelocity,-maxspeed,maxspeed);
	        }
	   }
	   else
	   {
	    left=false;
	    right=false;
	   }
	}

    void OnTriggerEnter2D(Collider2D col)
    {

       if(col.gameObject.tag=="coin")
        {
        Destroy(col.gameObject);
        count++;
        GameObject.Find("score GUI").SendMessage("fun",count);
        }

        if(col.gameObject.tag=="fuel")
        {
        Destroy(col.gameObject);
        // Fuel resets the gauge to its starting width of 0.193.
        GameObject.Find("fuel GUI").GetComponent<fuelgui>().x=0.193f;
        }

    }

    void OnCollisionEnter2D(Collision2D col)
    {
        if(col.gameObject.tag=="obstacle"){
           // Obstacle removal is delayed 0.15 s; only the latest obstacle is kept, so a
           // second hit within that time replaces the first.
           Invoke("fun",0.15f);
       obstacle=col.gameObject;
        }

    }

    void fun()
    {
        Destroy(obstacle);
    }
    void getspeed()
    {
      // The needle turns 1.5 degrees per unit from +20, so a speed of 40 puts it at -40 degrees.
      currentspeed=Mathf.Abs(GetComponent<Rigidbody2D>().velocity.x)*5;
      speedometer.transform.rotation=Quaternion.Euler(0,0,-currentspeed*1.5f+20);
      speedgui.text=Mathf.Floor(currentspeed)+"";

    }
}
