using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Startup script; it has no members yet.
/// </summary>
public class initialise : MonoBehaviour {
}
