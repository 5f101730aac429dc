using UnityEngine;

public class TrackDestroy : MonoBehaviour {

    private Transform car;
	public static bool isgrounded=true;

	// Use this for initialization
	void Start () {
	    car=GameObject.FindGameObjectWithTag("car").GetComponent<Transform>();
	}
	
	// Update is called once per frame
	void Update () {
	    // Segments are removed 80 units behind the car, which must outrun the 61.4 spacing.
	    if(car.position.x>=gameObject.transform.position.x+80)
        {
            Destroy(gameObject);
        }
	}
}
