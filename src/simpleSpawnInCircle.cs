using UnityEngine;

/// <summary>
/// Spawns its prefab evenly around a circle about centreOfCirclePosition, each turned to face out.
/// </summary>
public class simpleSpawnInCircle : MonoBehaviour {
    public GameObject spawnPrefab;
    public int spawnAmount;
    public float circleRadius;
    public Vector3 centreOfCirclePosition;

    // Use this for initialization
    void Start () {
        for (int i = 0; i < spawnAmount; i++) {
            float angle = 360f * i / spawnAmount;
            Vector3 offset = new Vector3(Mathf.Cos(angle * Mathf.Deg2Rad), Mathf.Sin(angle * Mathf.Deg2Rad), 0) * circleRadius;
            Instantiate(spawnPrefab, centreOfCirclePosition + offset, Quaternion.Euler(0, 0, angle));
        }
    }
}
