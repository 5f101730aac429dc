/*
 * Drives an engine sound's pitch from the player's steering flags. The pitch rises toward maxpitch
 * while PlayerControl.right is set and falls back toward startpitch otherwise, at rates set by the
 * two time fields. Playback starts only when the stored sound preference is 1.
 */
using UnityEngine;

public class AudioControl : MonoBehaviour {

    public float startpitch=0.8f;
    public float maxpitch=1.8f;
	public float timetoincrease=1f;
	public float timetodecrease=0.7f;
	

	void Start () {
        if ((PlayerPrefs.GetInt("sound") == 1))
        {
            GetComponent<AudioSource>().Play();
            GetComponent<AudioSource>().pitch = startpitch;
            GetComponent<AudioSource>().volume = 0.8f;
            // The object named engine_1 carries a second AudioSource at index 1, which is started
            // alongside the first.
            if (gameObject.name == "engine_1")
            {
                AudioSource g= gameObject.GetComponents<AudioSource>()[1];
                g.Play();
            }
        }
        

	}
	
	void FixedUpdate () {
	
	    if(PlayerControl.left)
	    {
	        if (GetComponent<AudioSource>().pitch>startpitch)
	        {
                GetComponent<AudioSource>().pitch -= Time.deltaTime / timetoincrease;
	        }
	    }
	    else if (PlayerControl.right)
	    {
            if (GetComponent<AudioSource>().pitch < maxpitch)
	        {
                GetComponent<AudioSource>().pitch += Time.deltaTime / timetoincrease;
	        }
	    }
        else
	    {
            if (GetComponent<AudioSource>().pitch > startpitch)
            {
                GetComponent<AudioSource>().pitch -= Time.deltaTime / timetodecrease;
            }
	    }
	}
}
