/*
 * Lays track pieces ahead of the car: tracks[2] at the origin, then a random piece 61.4 units
 * further on whenever the car passes 10 units beyond the last spawn point. The tracks array needs
 * at least three entries.
 */
using UnityEngine;

public class TrackInstantiate : MonoBehaviour
{
    private Vector3 lastspawn;
    public GameObject[] tracks;
    private Transform car;

    void Awake()
    {
    }
   
    // Use this for initialization
    void Start()
    {
        lastspawn = new Vector3(0.0f, 0.0f, 0.0f);
        Instantiate(tracks[2], lastspawn, Quaternion.identity);
    }

    // Update is called once per frame

    void Update()
    {
        car=GameObject.FindGameObjectWithTag("car").GetComponent<Transform>();
        if (car.position.x >= lastspawn.x +10 )
        {
            lastspawn = new Vector3(lastspawn.x + 61.4f, 0.0f, 0.0f);
            Instantiate(tracks[Random.Range(0,tracks.Length)], lastspawn, Quaternion.identity);
        }
    }
}
