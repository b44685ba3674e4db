using UnityEngine;

/// <summary>
/// Spends each wave's spawns while the wave is in play and the planet stands: one enemy every
/// reload time, from a random point above the top of the screen. It spawns a pool of 20 enemy
/// missiles up front, parked offscreen at x of -170; UFOs come from their prefab.
/// </summary>
public class LaunchEnemyMissiles : MonoBehaviour
{
    public GameObject enemyMissilePrefab;
    public GameObject ufoPrefab;

    private GameObject gameplayManagerObject;
    private GameObject waveControllerObject;
    private GameObject planetObject;
    private GameObject missileObject;
    private GameObject ufoObject;
    private float launchTimer;

    void Start()
    {
        gameplayManagerObject = GameObject.FindWithTag("GameplayManager");
        planetObject = GameObject.FindWithTag("planet");
        waveControllerObject = GameObject.FindWithTag("WaveController");
        launchTimer = waveControllerObject.GetComponent<WaveController>().wave_EnemyMissile_ReloadTime_Current;

        /// Spawn Enemy Missiles
        for (int i = 0; i < 20; i++)
        {
            missileObject = Instantiate(enemyMissilePrefab, new Vector3(-170, i, 0), Quaternion.identity);
        }
    }

    void Update()
    {
        WaveController waveController = waveControllerObject.GetComponent<WaveController>();
        if (waveController.waveStatus == WaveController.WaveStatus.inplay && gameplayManagerObject.GetComponent<GameplayManager>().isPlanetDestroyed == false && waveController.wave_EnemyMissile_SpawnAmount_Remaining > 0)
        {
            launchTimer -= Time.deltaTime;

            if (launchTimer <= 0)
            {
                // A z of 10 puts the launch point on the camera's game plane, as for the player's
                // shots.
                Vector3 launchPosition = Camera.main.ScreenToWorldPoint(new Vector3(Random.Range(0f, Camera.main.pixelWidth), Camera.main.pixelHeight * 1.1f, 10));

                // The chance is a per cent: a UFO, else a missile from the pool.
                if (Random.Range(0f, 100f) < waveController.wave_EnemyMissile_UFOSpawnChance_Current)
                {
                    ufoObject = Instantiate(ufoPrefab, launchPosition, Quaternion.identity);
                    ufoObject.GetComponent<ufoMovement>().ufoTargetPosition = planetObject.transform.position;
                    waveController.wave_EnemyMissile_SpawnAmount_Remaining -= 1;
                }
                else if (MissileBehaviour_Enemy.ActivateIdleMissile(launchPosition, planetObject.transform.position))
                {
                    waveController.wave_EnemyMissile_SpawnAmount_Remaining -= 1;
                }

                launchTimer = waveController.wave_EnemyMissile_ReloadTime_Current;
            }
        }
    }
}
