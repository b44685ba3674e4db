using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Holds the game's state: score, shots, moons and whether the planet stands. Once the planet has
/// fallen and its death pause has run out, it hands the final score, wave and time to the results
/// screen.
/// </summary>
public class GameplayManager : MonoBehaviour
{
    private GameObject waveControllerObject;

    /// <summary>
    /// Game State
    /// </summary>
    public bool isPlanetDestroyed = false;
    public int shotsRemaining;
    public int shotsMax;
    public int moonsRemaining = 4;
    public int gameScore_Current;
    private float gameTimer;
    private float planetDeathPauseTimer;

    /// <summary>
    /// Scoring
    /// </summary>
    public int scoreAmmoBonus;
    public int scoreMoonBonus;
    public int scoreForEnemyKill;

    void Start()
    {
        waveControllerObject = GameObject.FindWithTag("WaveController");
        // The planet destroys itself when it falls, so its pause is read while it still stands.
        planetDeathPauseTimer = GameObject.FindWithTag("planet").GetComponent<PlanetCollision>().planetDeathPauseTimer;
    }

    void Update()
    {
        if (isPlanetDestroyed == false)
        {
            gameTimer += Time.deltaTime;
        }

        /// Game Over
        if (isPlanetDestroyed == true)
        {
            planetDeathPauseTimer -= Time.deltaTime;

            if (planetDeathPauseTimer <= 0)
            {
                gameSetup.gameFinalScore = gameScore_Current;
                gameSetup.gameFinalWave = waveControllerObject.GetComponent<WaveController>().wave_Level_Current;
                gameSetup.gameFinalTime = gameTimer;
                SceneManager.LoadScene("ResultsScene");
            }
        }
    }

    /// <summary>
    /// The multiplier is the kill's place in its blast, so the third kill scores three times
    /// scoreForEnemyKill.
    /// </summary>
    public void UpdateGameScore(int multiplier)
    {
        gameScore_Current += scoreForEnemyKill * multiplier;
    }

    public void ResetShotsRemaining()
    {
        shotsRemaining = shotsMax;
    }
}
