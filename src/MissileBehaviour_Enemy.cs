using UnityEngine;

/// <summary>
/// A pooled enemy missile. It flies at its target at the wave's missile speed, rolls the wave's
/// split chance once on the way, and goes back to its parking position when it arrives or is hit.
/// </summary>
public class MissileBehaviour_Enemy : MonoBehaviour
{
    private GameObject waveControllerObject;
    private GameObject planetObject;

    /// <summary>
    /// Behaviour Control
    /// </summary>
    private Vector3 initialPosition;
    private bool splitRolled;
    private float splitDistance;
    //  Input from Launch Enemy Missiles
    public bool missileActive;
    public Vector3 missileTargetPosition;

    void Start()
    {
        initialPosition = this.transform.position;

        waveControllerObject = GameObject.FindWithTag("WaveController");
        planetObject = GameObject.FindWithTag("planet");

        missileActive = false;
    }

    void Update()
    {
        /// Move to Target Position
        if (missileActive == true)
        {
            float missileMoveSpeed = waveControllerObject.GetComponent<WaveController>().wave_EnemyMissile_MissileSpeed_Current;
            this.transform.position = Vector3.MoveTowards(this.transform.position, missileTargetPosition, Time.deltaTime * missileMoveSpeed);

            /// Roll the Split Chance once, half way to the Target
            if (splitRolled == false && Vector3.Distance(this.transform.position, missileTargetPosition) <= splitDistance)
            {
                splitRolled = true;
                // The chance is a per cent, so 25 splits one missile in four.
                if (Random.Range(0f, 100f) < waveControllerObject.GetComponent<WaveController>().wave_EnemyMissile_MissileSplitChance_Current)
                {
                    SplitMissile();
                }
            }

            /// Reset when Target Reached
            if (this.transform.position == missileTargetPosition)
            {
                ResetMissile();
            }
        }
    }

    /// <summary>
    /// Starts an idle pooled missile from here at a moon that still stands, or at the planet when
    /// none does.
    /// </summary>
    private void SplitMissile()
    {
        Vector3 splitTargetPosition = planetObject.transform.position;
        GameObject[] moonFindAll = GameObject.FindGameObjectsWithTag("moon");
        if (moonFindAll.Length > 0)
        {
            splitTargetPosition = moonFindAll[Random.Range(0, moonFindAll.Length)].transform.position;
        }
        ActivateIdleMissile(this.transform.position, splitTargetPosition);
    }

    /// <summary>
    /// Activates the first idle missile of the pool; false when all of them are in flight.
    /// </summary>
    public static bool ActivateIdleMissile(Vector3 spawnLocation, Vector3 missileTarget)
    {
        GameObject[] missileEnemyFindAll = GameObject.FindGameObjectsWithTag("missileEnemy");

        for (int i = 0; i < missileEnemyFindAll.Length; i++)
        {
            if (missileEnemyFindAll[i].GetComponent<MissileBehaviour_Enemy>().missileActive == false)
            {
                missileEnemyFindAll[i].GetComponent<MissileBehaviour_Enemy>().ActivateMissile(spawnLocation, missileTarget);
                return true;
            }
        }
        return false;
    }

    public void ActivateMissile(Vector3 spawnLocation, Vector3 missileTarget)
    {
        this.transform.position = spawnLocation;
        missileTargetPosition = missileTarget;
        //  Rotate Missile to face Trajectory
        this.gameObject.transform.rotation = Quaternion.LookRotation(Vector3.forward, missileTargetPosition - this.gameObject.transform.position);

        splitRolled = false;
        splitDistance = Vector3.Distance(spawnLocation, missileTarget) / 2;
        missileActive = true;
    }

    public void ResetMissile()
    {
        missileActive = false;
        this.transform.position = initialPosition;
    }
}
