/*
 * Ends the game when an enemy missile or UFO reaches the planet. The enemy is reset, then
 * DestroyPlanet spawns the planet explosion and stops the music. It then plays the death sound,
 * toggles both border panels and makes the end text fully opaque. Finally it sets
 * GameplayManager's isPlanetDestroyed and destroys the planet. That shared flag turns repeat calls
 * into no-ops and is read by MoonCollision and WaveController.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlanetCollision : MonoBehaviour
{
    private GameObject gameplayManagerObject;
    private GameObject HUDManagerObject;
    private GameObject planetObject;

    /// <summary>
    /// Planet Explosion
    /// </summary>
    private GameObject planetExplosionObject;
    public GameObject planetExplosionPrefab;

    /// <summary>
    /// Top / Bottom Border UI
    /// </summary>
    public Text theEndText;
    public float planetDeathPauseTimer;
    public GameObject topBorderObject;
    public GameObject bottomBorderObject;

    void Start()
    {
        gameplayManagerObject = GameObject.FindWithTag("GameplayManager");
        HUDManagerObject = GameObject.FindWithTag("HUDManager");
        planetObject = GameObject.FindWithTag("planet");
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "missileEnemy")
        {
            collision.gameObject.GetComponent<MissileBehaviour_Enemy>().ResetMissile();
            DestroyPlanet();
        }

        if (collision.gameObject.tag == "ufo")
        {
            collision.gameObject.GetComponent<ufoMovement>().ResetUFO();
            DestroyPlanet();
        }
    }

    public void DestroyPlanet()
    {
        // A second enemy can reach the planet in the same step, before Destroy takes effect.
        if (gameplayManagerObject.GetComponent<GameplayManager>().isPlanetDestroyed == true)
        {
            return;
        }

        // The effect spawns at the planet's position shifted 2 units toward negative z.
        Vector3 explosionPosition = this.transform.position + new Vector3(0, 0, -2);
        planetExplosionObject = Instantiate(planetExplosionPrefab, explosionPosition, Quaternion.identity);
        //  Audio 
        GameObject soundManagerObject = GameObject.FindWithTag("SoundManager");
        soundManagerObject.GetComponent<AudioManager>().musicSource.Stop();
        AudioClip audioClip = soundManagerObject.GetComponent<AudioList>().clipPlanetDeathExplosion;
        soundManagerObject.GetComponent<AudioManager>().PlaySingle(audioClip);

        // SlideInOutToggle flips each panel's state, and the guard above keeps it to one toggle
        // per game.
        topBorderObject.GetComponent<UI_Panel_Position_Toggle>().SlideInOutToggle();
        bottomBorderObject.GetComponent<UI_Panel_Position_Toggle>().SlideInOutToggle();
        Color newColor = theEndText.color;
        newColor.a = 1;
        theEndText.color = newColor;

        // Setting the flag stops wave completion in WaveController and silences moon death sounds
        // in MoonCollision.
        gameplayManagerObject.GetComponent<GameplayManager>().isPlanetDestroyed = true;

        Destroy(this.gameObject);

        return;
    }
}
