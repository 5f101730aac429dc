/*
 * Sets up the play scene from choices saved in PlayerPrefs. levelselected n activates levels[n]
 * and, when sound is 1, plays the n-th AudioSource on this object. carselected n spawns cars[n] at
 * (0,3,0) with no rotation. A value outside 0 to 4 activates no level, and a value outside 0 to 14
 * spawns no car.
 */
using UnityEngine;

public class load : MonoBehaviour {

	public GameObject[] levels;
	public GameObject[] cars;
	AudioSource[] audioSources;

	void Awake(){


		 // Fetched in Awake so the array exists before Start indexes it. The order of the
		 // components decides which track goes with which level, and five levels need at least
		 // five sources.
		 audioSources = (gameObject.GetComponents<AudioSource>());
	}
	void Start () {


		if(PlayerPrefs.GetInt("levelselected") == 0){
			levels[0].SetActive(true);
			if(PlayerPrefs.GetInt("sound")==1)
			audioSources[0].Play();
		}else if(PlayerPrefs.GetInt("levelselected") == 1){
			levels[1].SetActive(true);
			if(PlayerPrefs.GetInt("sound")==1)
			audioSources[1].Play();
		}else if(PlayerPrefs.GetInt("levelselected") == 2){
			levels[2].SetActive(true);
			if(PlayerPrefs.GetInt("sound")==1)
			audioSources[2].Play();
		}else if(PlayerPrefs.GetInt("levelselected") == 3){
			levels[3].SetActive(true);
			if(PlayerPrefs.GetInt("sound")==1)
			audioSources[3].Play();
		}else if(PlayerPrefs.GetInt("levelselected") == 4){
			levels[4].SetActive(true);
			if(PlayerPrefs.GetInt("sound")==1)
			audioSources[4].Play();
		}
		// An unset key reads as 0, so the first car is the default. Each branch differs only in
		// the index, so cars needs one prefab per value up to 14.
		if(PlayerPrefs.GetInt("carselected")==0){
			Instantiate(cars[0],new Vector3(0,3,0),Quaternion.identity);
		}else if(PlayerPrefs.GetInt("carselected")==1){
			Instantiate(cars[1],new Vector3(0,3,0),Quaternion.identity);
		}else if(PlayerPrefs.GetInt("carselected")==2){
			Instantiate(cars[2],new Vector3(0,3,0),Quaternion.identity);
		}else if(PlayerPrefs.GetInt("carselected")==3){
			Instantiate(cars[3],new Vector3(0,3,0),Quaternion.identity);
		}else if(PlayerPrefs.GetInt("carselected")==4){
			Instantiate(cars[4],new Vector3(0,3,0),Quaternion.identity);
		}else if(PlayerPrefs.GetInt("carselected")==5){
			Instantiate(cars[5],new Vector3(0,3,0),Quaternion.identity);
		}else if(PlayerPrefs.GetInt("carselected")==6){
			Instantiate(cars[6],new Vector3(0,3,0),Quaternion.identity);
		}else if(PlayerPrefs.GetInt("carselected")==7){
			Instantiate(cars[7],new Vector3(0,3,0),Quaternion.identity);
		}else if(PlayerPrefs.GetInt("carselected")==8){
			Instantiate(cars[8],new Vector3(0,3,0),Quaternion.identity);
		}else if(PlayerPrefs.GetInt("carselected")==9){
			Instantiate(cars[9],new Vector3(0,3,0),Quaternion.identity);
		}else if(PlayerPrefs.GetInt("carselected")==10){
			Instantiate(cars[10],new Vector3(0,3,0),Quaternion.identity);
		}else if(PlayerPrefs.GetInt("carselected")==11){
			Instantiate(cars[11],new Vector3(0,3,0),Quaternion.identity);
		}else if(PlayerPrefs.GetInt("carselected")==12){
			Instantiate(cars[12],new Vector3(0,3,0),Quaternion.identity);
		}else if(PlayerPrefs.GetInt("carselected")==13){
			Instantiate(cars[13],new Vector3(0,3,0),Quaternion.identity);
		}else if(PlayerPrefs.GetInt("carselected")==14){
			Instantiate(cars[14],new Vector3(0,3,0),Quaternion.identity);
		}




	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
