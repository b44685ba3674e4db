/*
 * Orbits about the Z axis at orbitSpeed degrees per second around the planet position captured in
 * Start, so the orbit continues after the planet is gone.
 */
using UnityEngine;

public class MoonBehaviour : MonoBehaviour
{
    private GameObject planetObject;
    private Vector3 planetPosition;
    public float orbitSpeed;

    void Start()
    {
        planetObject = GameObject.FindWithTag("planet");
        planetPosition = planetObject.transform.position;
    }

    void Update()
    {
        transform.RotateAround(planetPosition, new Vector3(0, 0, 1), Time.deltaTime * orbitSpeed);
    }
}
