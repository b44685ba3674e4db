/*
 * Runs a reusable explosion that grows, flickers and spins once activated, then fades out and
 * returns to where it was spawned so it can be used again. ActivateExplosion places it and sets
 * its colour and owner. Update grows it until explosionScale reaches maxExplosionSize, then fades
 * its alpha to zero, and ResetExplosion ends the cycle. While a player-owned explosion is active,
 * its trigger resets each enemy missile or UFO it touches and scores it with a multiplier that
 * rises per hit. Touching the planet costs five shots.
 */
using UnityEngine;

public class ExplosionBehaviour : MonoBehaviour
{
    /// <summary>
    /// GameObjects to Find
    /// </summary>
    private GameObject GameplayManagerObject;
    private GameObject HUDManagerObject;

    /// <summary>
    /// Behaviour Controls 
    /// </summary>
    public bool isPlayerExplosion;
    public bool explosionActive;
    /// <summary>
    /// Spawn position recorded in Start; ResetExplosion moves the object back here whenever an
    /// explosion finishes.
    /// </summary>
    private Vector3 initialPosition;
    /// <summary>
    /// Base colour for the flicker; ActivateExplosion replaces it with the caller's colour, so the
    /// flicker centres on that colour.
    /// </summary>
    private Color initialColour;

    /// <summary>
    /// Scale Controls
    /// </summary>
    private float explosionScale;
    public float explosionScaleReset;
    public float explosionScaleSpeed;
    public float explosionRotateSpeed;
    public float maxExplosionSize;
    /// <summary>
    /// Hits since activation. It is incremented before scoring, so the first kill scores 1 x
    /// scoreForEnemyKill, the second 2 x, and so on, until ResetExplosion sets it back to 0.
    /// </summary>
    private int missileKillmultiplier;

    /// <summary>
    /// Explosion Effect Control
    /// </summary>
    private GameObject enemyExplosionEffectObject;
    public GameObject enemyExplosionEffectPrefab;

    void Start()
    {
        /// Initial Settings
        initialPosition = this.transform.position;
        initialColour = this.gameObject.GetComponent<SpriteRenderer>().color;
        explosionScale = explosionScaleReset;

        /// Find Game Objects
        GameplayManagerObject = GameObject.FindWithTag("GameplayManager");
        HUDManagerObject = GameObject.FindWithTag("HUDManager");
    }

    void Update()
    {
        /// Animate the Explosion
        if (explosionActive == true)
        {
            /// Get Bigger
            if (explosionScale < maxExplosionSize)
            {
                // Growth is per second, not per frame: with explosionScaleSpeed 3 at 60 fps the
                // scale rises by 0.05 each frame. The last step may overshoot maxExplosionSize,
                // which only moves the explosion into the fade phase.
                explosionScale += Time.deltaTime * explosionScaleSpeed;
                this.transform.localScale = new Vector3(explosionScale, explosionScale, 1);

                // Change Colour
                float colourFlicker = Random.Range(-0.2f, 0.2f);
                Color newColor = new Color(initialColour.r + colourFlicker, initialColour.g + colourFlicker, initialColour.b + colourFlicker);
                this.gameObject.GetComponent<SpriteRenderer>().color = newColor;
            }

            /// Fade Out 
            if (explosionScale >= maxExplosionSize)
            {
                Color newColor = this.gameObject.GetComponent<SpriteRenderer>().color;
                // Alpha drops by 2 per second, so a fully opaque explosion fades in about half a
                // second.
                newColor.a -= Time.deltaTime * 2;
                this.gameObject.GetComponent<SpriteRenderer>().color = newColor;

                if (this.gameObject.GetComponent<SpriteRenderer>().color.a <= 0)
                {
                    // Clearing explosionActive stops this whole Update block. The sprite is left
                    // transparent until the next activation's grow phase rebuilds the colour with
                    // alpha 1.
                    ResetExplosion();
                }
            }

            /// Spin the Explosion
            transform.Rotate((new Vector3(0, 0, 1) * explosionRotateSpeed));
        }
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        /// Trigger the Response if a Player Explosion hits Enemy Missiles or UFOs
        if (collision.gameObject.tag == "missileEnemy" || collision.gameObject.tag == "ufo")
        {
            // Explosions not owned by the player pass through enemies with no effect.
            if (isPlayerExplosion == true)
            {
                missileKillmultiplier += 1;

                /// Update Score & HUD
                int enemyKillScore = GameplayManagerObject.GetComponent<GameplayManager>().scoreForEnemyKill * missileKillmultiplier;
                HUDManagerObject.GetComponent<HUD_Manager>().TriggerRisingScoreUI(collision.gameObject.transform.position, enemyKillScore);
                GameplayManagerObject.GetComponent<GameplayManager>().UpdateGameScore(missileKillmultiplier);

                /// Explosion Effect
                enemyExplosionEffectObject = Instantiate(enemyExplosionEffectPrefab, collision.gameObject.transform.position, Quaternion.identity);

                /// Audio 
                GameObject soundManagerObject = GameObject.FindWithTag("SoundManager");
                AudioClip audioClip = soundManagerObject.GetComponent<AudioList>().clipEnemyDeath;
                soundManagerObject.GetComponent<AudioManager>().PlaySingle(audioClip);

                // The tag picks which component's reset method is called on the enemy that was
                // hit.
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
        }

        /// Trigger the Response if Explosion (from Player) hits Planet
        if (collision.gameObject.tag == "planet" && isPlayerExplosion == true)
        {
            // Friendly fire removes five shots, clamped at -1. For example, 3 shots become -2 and
            // then -1. WaveController's scoring treats -1 as the end of the ammo count, so no ammo
            // bonus is given.
            HUDManagerObject.GetComponent<HUD_Manager>().TriggerFriendlyFireNotification();
            GameplayManagerObject.GetComponent<GameplayManager>().shotsRemaining -= 5;
            if (GameplayManagerObject.GetComponent<GameplayManager>().shotsRemaining < -1)
            {
                GameplayManagerObject.GetComponent<GameplayManager>().shotsRemaining = -1;
            }
            HUDManagerObject.GetComponent<HUD_Manager>().RefreshAmmo_UI(GameplayManagerObject.GetComponent<GameplayManager>().shotsRemaining);
        }
    }

    /// <summary>
    /// Puts an idle explosion into play at explosionPosition. The scale is not set here, so it
    /// continues from explosionScaleReset, which Start or ResetExplosion left in place.
    /// </summary>
    public void ActivateExplosion(Color explosionColour, Vector3 explosionPosition, bool playerExplosion)
    {
        isPlayerExplosion = playerExplosion;
        explosionActive = true;
        initialColour = explosionColour;
        this.transform.position = explosionPosition;
    }

    /// <summary>
    /// Clearing isPlayerExplosion and the multiplier keeps the next activation from inheriting the
    /// last owner or kill count.
    /// </summary>
    private void ResetExplosion()
    {
        this.transform.position = initialPosition;
        explosionScale = explosionScaleReset;
        missileKillmultiplier = 0;
        isPlayerExplosion = false;
        explosionActive = false;
    }
}
