/*
 * Destroys this moon when an enemy missile or UFO enters its trigger. It spawns an explosion and a
 * shockwave and plays a sound unless the planet is already destroyed. It also triggers a HUD
 * response and lowers moonsRemaining by one. Every enemy that touches the moon is reset, including
 * one that arrives after the moon has been marked destroyed.
 */
using UnityEngine;

public class MoonCollision : MonoBehaviour
{
    private GameObject HUDManagerObject;
    private GameObject gameplayManagerObject;

    private GameObject moonExplosionEffectObject;
    public GameObject moonExplosionEffectPrefab;

    private GameObject moonExplosionShockwaveObject;
    public GameObject moonExplosionShockwavePrefab;

    // Set once the moon is hit, as a second enemy can touch it in the same step, before Destroy
    // takes effect.
    private bool isMoonDestroyed = false;

    void Start()
    {
        HUDManagerObject = GameObject.FindWithTag("HUDManager");
        gameplayManagerObject = GameObject.FindWithTag("GameplayManager");
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        /// Response when a Missile / UFO Collides with Moon
        if ((collision.gameObject.tag == "missileEnemy" || collision.gameObject.tag == "ufo") && isMoonDestroyed == false)
        {
            moonExplosionEffectObject = Instantiate(moonExplosionEffectPrefab, this.gameObject.transform.position, Quaternion.identity);
            moonExplosionShockwaveObject = Instantiate(moonExplosionShockwavePrefab, this.gameObject.transform.position, Quaternion.identity);

            // Once GameplayManager reports the planet destroyed, the moon's death sound is
            // skipped.
            if (gameplayManagerObject.GetComponent<GameplayManager>().isPlanetDestroyed == false)
            {
                GameObject soundManagerObject = GameObject.FindWithTag("SoundManager");
                AudioClip audioClip = soundManagerObject.GetComponent<AudioList>().clipMoonDeathExplosion;
                soundManagerObject.GetComponent<AudioManager>().PlaySingle(audioClip);
            }

            /// Negative UI Response
            HUDManagerObject.GetComponent<HUD_Manager>().NegativeUIResponse(2f, 30f, true);

            /// Reduce Moons Remaining
            gameplayManagerObject.GetComponent<GameplayManager>().moonsRemaining -= 1;

            /// Destroy Moon
            DestroyMoon();
        }

        // This sits outside the guard, so a second enemy arriving in the same step is still reset.
        if (collision.gameObject.tag == "missileEnemy")
        {
            /// Reset Missile
            collision.gameObject.GetComponent<MissileBehaviour_Enemy>().ResetMissile();
        }

        if (collision.gameObject.tag == "ufo")
        {
            /// Reset UFO
            collision.gameObject.GetComponent<ufoMovement>().ResetUFO();
        }
    }

    private void DestroyMoon()
    {
        isMoonDestroyed = true;
        Destroy(this.gameObject);
    }
}
