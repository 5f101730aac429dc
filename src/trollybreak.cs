using UnityEngine;

/// <summary>
/// Locks both wheels while Space is held or guicontrol.breaks is set, and frees them otherwise.
/// </summary>
public class trollybreak : MonoBehaviour {

	public GameObject[] Wheels;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Expects at least two entries in Wheels, each with a Rigidbody2D.
		if (Input.GetKey (KeyCode.Space) || guicontrol.breaks) {
			Wheels[0].GetComponent<Rigidbody2D>().fixedAngle=true;
			Wheels[1].GetComponent<Rigidbody2D>().fixedAngle=true;
		} else {
			Wheels[0].GetComponent<Rigidbody2D>().fixedAngle=false;
			Wheels[1].GetComponent<Rigidbody2D>().fixedAngle=false;
		}
	}

}
