/*
 * Pushes a chunk straight away from the circle centre held by simpleSpawnInCircle on the
 * ResultsScreen_Controller object.
 */
using UnityEngine;

public class PlanetChunkBehaviour : MonoBehaviour {
    public float planetChunkMoveSpeed;
    public float planetChunkMoveSpeed_RandomisationPercentage;
    private Vector3 formerPlanetPosition;

    // Use this for initialization
    void Start () {
        // The float bound gives a float result, so speed 10 with 20 percent becomes a value from
        // 10 to 12.
        planetChunkMoveSpeed *= 1 +  Random.Range(0, planetChunkMoveSpeed_RandomisationPercentage)/100;
        formerPlanetPosition = GameObject.Find("ResultsScreen_Controller").GetComponent<simpleSpawnInCircle>().centreOfCirclePosition;        
    }
	
	// Update is called once per frame
	void Update () {
        float distanceToTravel = planetChunkMoveSpeed * Time.deltaTime;
        // A negative step makes MoveTowards move away from the target.
        transform.position = Vector3.MoveTowards(transform.position, formerPlanetPosition, -distanceToTravel);
    }
}
