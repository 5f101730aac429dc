/*
 * Pulls this collider up to a point 20 units behind the car whenever it is at or behind that
 * point, and destroys obstacles it touches.
 */
using UnityEngine;

public class BackColliderControl : MonoBehaviour {

   public GameObject car;
   public Vector3 temp;

   void Start(){
   temp=transform.position;
   }

	void Update () {
      
      if(transform.position.x<=temp.x)
	  {
	    transform.position=temp;
	  }
      temp=new Vector2(car.transform.position.x-20,transform.position.y);
	}

    void OnCollisionEnter2D(Collision2D col)
    {
        if (col.gameObject.tag == "obstacle")
        {
            Destroy(col.gameObject);
        }
    }
}
