using UnityEngine;

public class BGDestroy : MonoBehaviour {

    private Transform car;
	// Use this for initialization
	void Start () {
        car=GameObject.FindGameObjectWithTag("car").GetComponent<Transform>();
	}
	
	// Update is called once per frame
	void Update () {
	    // Destroys this background once the car is 100 units past its origin.
	    if(car.position.x>=gameObject.transform.position.x+100)
        {
            Destroy(gameObject);
        }
	}
}
