/*
 * Spawns background copies along the x axis: one at the origin on start, then a new one x units
 * past the last each time the car's x reaches the last spawn point.
 */
using UnityEngine;

public class BGInstantiate : MonoBehaviour
{
    private Vector3 lastspawn;
    public GameObject bg;
    private Transform car;
    public float x;

    void Start()
    {
        lastspawn = new Vector3(0.0f, 0.0f, 0.0f);
        Instantiate(bg, lastspawn, Quaternion.identity);
    }

    // Update is called once per frame

    void Update()
    {
        car=GameObject.FindGameObjectWithTag("car").GetComponent<Transform>();
        if (car.position.x >= lastspawn.x )
        {
            lastspawn = new Vector3(lastspawn.x + x, 0.0f, 0.0f);
            Instantiate(bg, lastspawn, Quaternion.identity);
        }
    }
}
