/*
 * Moves one reusable player missile. ActivateMissile places it at the launch point, aims it and
 * sets it moving, and Update steps it toward the target at missileMoveSpeed. On arrival it looks
 * up the first idle explosion by tag and activates it as a player explosion at this position and
 * in this sprite's colour. It also plays a random explosion sound and a HUD response. ResetMissile
 * then returns the missile to its spawn position, idle.
 */
using System.Collections.Generic;
using UnityEngine;

public class MissileBehaviour_Player : MonoBehaviour
{
    private GameObject HUDManagerObject;
    private GameObject waveControllerObject;

    /// <summary>
    /// Behaviour Control
    /// </summary>
    private bool createExplosion;
    /// <summary>
    /// Position where LaunchPlayerMissiles spawned this missile; ResetMissile returns it here.
    /// </summary>
    private Vector3 initialPosition;
    //  Input from Launch Player Missiles
    public bool missileActive;
    public Vector3 missileTargetPosition;
    public float missileMoveSpeed;

    /// <summary>
    /// Prefabs to Spawn
    /// </summary>
    private GameObject explosionObject;
    public GameObject explosionPrefab;


    void Start()
    {
        initialPosition = this.transform.position;

        HUDManagerObject = GameObject.FindWithTag("HUDManager");
        waveControllerObject = GameObject.FindWithTag("WaveController");

        // Starting idle makes the missile available to LaunchPlayerMissiles' search for an
        // inactive missile.
        missileActive = false;
    }

    void Update()
    {
        /// Move to Target Position
        if (missileActive == true)
        {
            // MoveTowards never passes the target, so the missile lands on it and the equality
            // check below can succeed.
            this.transform.position = Vector3.MoveTowards(this.transform.position, missileTargetPosition, Time.deltaTime * missileMoveSpeed);

            /// Destroy & Spawn Explosion when Target Reached
            if (this.transform.position == missileTargetPosition)
            {
                //    Calls Explosion from List at Start of Game to match number of Missiles
                GameObject[] explosionFindAll = GameObject.FindGameObjectsWithTag("explosion");

                for (int i = 0; i < explosionFindAll.Length; i++)
                {
                    // Only the first idle explosion is used. If none is idle, there is no
                    // explosion, sound or HUD response, but the missile still resets.
                    if (explosionFindAll[i].GetComponent<ExplosionBehaviour>().explosionActive == false)
                    {
                        createExplosion = true;

                        /// Audio 
                        GameObject soundManagerObject = GameObject.FindWithTag("SoundManager");
                        //  Randomise between various explosions
                        int randomExplosionNumber = Random.Range(0, soundManagerObject.GetComponent<AudioList>().clipMissileExplosion.Length);
                        AudioClip audioClip = soundManagerObject.GetComponent<AudioList>().clipMissileExplosion[randomExplosionNumber];
                        soundManagerObject.GetComponent<AudioManager>().PlaySingle(audioClip);
                        HUDManagerObject.GetComponent<HUD_Manager>().NegativeUIResponse(1f, 6f, false);
                        explosionFindAll[i].GetComponent<ExplosionBehaviour>().ActivateExplosion(this.gameObject.GetComponent<SpriteRenderer>().color, this.transform.position, createExplosion);

                        break;
                    }
                }

                /// Reset Missile    
                ResetMissile();
            }
        }
    }

    public void ActivateMissile(Vector3 spawnLocation, Vector3 missileTarget)
    {
        this.transform.position = spawnLocation;
        missileTargetPosition = missileTarget;
        //  Rotate Missile to face Trajectory
        this.gameObject.transform.rotation = Quaternion.LookRotation(Vector3.forward, missileTargetPosition - this.gameObject.transform.position);

        // From the next Update the missile moves toward missileTargetPosition.
        this.gameObject.GetComponent<MissileBehaviour_Player>().missileActive = true;
    }

    public void ResetMissile()
    {
        missileActive = false;
        this.transform.position = initialPosition;
    }
}
