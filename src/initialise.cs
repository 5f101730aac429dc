using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Startup script: opens the main menu.
/// </summary>
public class initialise : MonoBehaviour {

	void Start () {
		SceneManager.LoadScene("mainmenu");
	}
}
