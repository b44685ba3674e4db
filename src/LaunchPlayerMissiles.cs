/*
 * Reads the player's clicks during play and fires player missiles from the planet toward the
 * clicked point. Start resets the shot count and creates one reticule, ten missiles and twenty
 * explosions at fixed spawn positions. The missiles and explosions are later found by tag rather
 * than through these fields. Each accepted click moves and shows the reticule, plays the fire
 * sound, launches the first idle missile and spends one shot.
 */
using UnityEngine;

public class LaunchPlayerMissiles : MonoBehaviour
{
    //  Shot Calls
    public GameObject ammoUIManager;
    public GameObject missilePrefab;
    public GameObject explosionPrefab;
    public GameObject reticulePrefab;

    private GameObject gameplayManagerObject;
    private GameObject waveControllerObject;
    private GameObject planetObject;
    private GameObject reticuleObject;
    /// <summary>
    /// After Start these fields hold only the last instance created by each loop.
    /// </summary>
    private GameObject missileObject;
    private GameObject explosionObject;


    void Start()
    {
        gameplayManagerObject = GameObject.FindWithTag("GameplayManager");
        planetObject = GameObject.FindWithTag("planet");
        waveControllerObject = GameObject.FindWithTag("WaveController");
        gameplayManagerObject.GetComponent<GameplayManager>().ResetShotsRemaining();

        /// Spawn Missiles & Explosions:  Missiles      
        reticuleObject = Instantiate(reticulePrefab, new Vector3(-100, 0, 0), Quaternion.identity);

        // Missiles are stacked at x = -110, one unit apart on y, and each one returns to its own
        // spot when reset.
        for (int i = 0; i < 10; i++)
        {
            missileObject = Instantiate(missilePrefab, new Vector3(-110, i, 0), Quaternion.identity);
        }

        for (int j = 0; j < 20; j++)
        {
            explosionObject = Instantiate(explosionPrefab, new Vector3(-140, j, 0), Quaternion.identity);
        }
    }

    void Update()
    {
        if (waveControllerObject.GetComponent<WaveController>().waveStatus == WaveController.WaveStatus.inplay)
        {
            // GetMouseButtonDown is true only on the frame the button goes down, so holding it
            // fires once. Clicks are ignored outside the inplay state or with no shots left.
            if (Input.GetMouseButtonDown(0) && gameplayManagerObject.GetComponent<GameplayManager>().shotsRemaining > 0)
            {
                Vector3 mousePosition = Input.mousePosition;
                // ScreenToWorldPoint needs a depth, so z = 10 gives a point 10 units in front of
                // the camera.
                mousePosition.z = 10;
                Vector3 shotTargetPosition = Camera.main.ScreenToWorldPoint(mousePosition);

                reticuleObject.transform.position = shotTargetPosition;
                reticuleObject.GetComponent<ReticuleBehaviour>().ActivateReticule();

                GameObject soundManagerObject = GameObject.FindWithTag("SoundManager");
                AudioClip audioClip = soundManagerObject.GetComponent<AudioList>().clipMissileFire;
                soundManagerObject.GetComponent<AudioManager>().PlaySingle(audioClip);

                GameObject[] missilePlayerFindAll = GameObject.FindGameObjectsWithTag("missilePlayer");

                for (int i = 0; i < missilePlayerFindAll.Length; i++)
                {
                    // The first idle missile fires. If all ten are in flight, the click still
                    // moves the reticule and plays the sound, but no shot is spent.
                    if (missilePlayerFindAll[i].GetComponent<MissileBehaviour_Player>().missileActive == false)
                    {
                        missilePlayerFindAll[i].GetComponent<MissileBehaviour_Player>().ActivateMissile(planetObject.transform.position, shotTargetPosition);
                        gameplayManagerObject.GetComponent<GameplayManager>().shotsRemaining -= 1;
                        ammoUIManager.GetComponent<HUD_Manager>().RefreshAmmo_UI(gameplayManagerObject.GetComponent<GameplayManager>().shotsRemaining);
                        // Returning after one launch keeps it at one missile and one shot per
                        // click.
                        return;
                    }
                }
            }
        }
    }
}
