using UnityEngine;

/// <summary>
/// A UFO flies straight at its target at the wave's UFO speed. Every object tagged ufo counts as a
/// live enemy, so a reset UFO leaves the scene.
/// </summary>
public class ufoMovement : MonoBehaviour
{
    private GameObject waveControllerObject;
    //  Input from Launch Enemy Missiles
    public Vector3 ufoTargetPosition;

    void Start()
    {
        waveControllerObject = GameObject.FindWithTag("WaveController");
    }

    void Update()
    {
        float ufoMoveSpeed = waveControllerObject.GetComponent<WaveController>().wave_EnemyMissile_UFOMoveSpeed_Current;
        this.transform.position = Vector3.MoveTowards(this.transform.position, ufoTargetPosition, Time.deltaTime * ufoMoveSpeed);
    }

    public void ResetUFO()
    {
        Destroy(this.gameObject);
    }
}
