/*
 * Runs the wave cycle as a four-state machine held in waveStatus. In inplay, a wave ends after a
 * short pause once no spawns remain, the periodic live-enemy count is zero and the planet
 * survives. startnotification slides the result panels in. scoring turns each remaining shot, then
 * each of four moon slots, into score over timed steps. finishnotification waits, starts the next
 * wave and slides the panels out. StartNextWave recomputes each difficulty value from its _Start
 * value plus _Upgrade times the wave number while it is within its _Max, then refills spawns and
 * shots.
 */
using UnityEngine;

public class WaveController : MonoBehaviour
{
    /// <summary>
    /// Find Gameobject / Components
    /// </summary>
    private GameObject gameplayManagerObject;
    private GameObject HUDManagerObject;
    private GameObject planetObject;
    private GameObject[] moonUIObject;
    /// <summary>
    /// Notification UI object
    /// </summary>
    public GameObject topNotificationObject;
    public GameObject bottomNotificationObject;

    /// <summary>
    /// Timers
    /// </summary>
    private float enemyTotalCheckTimer = 0.3f;
    /// <summary>
    /// Shared by the scoring steps and the finish step. The value one step leaves behind becomes
    /// the next step's delay.
    /// </summary>
    private float bonusPauseTimer = 0.5f;
    /// <summary>
    /// Limits the ammo bonus sound to once per 0.2 s while shots are counted off every 0.1 s.
    /// </summary>
    private float audioDelayTimer = 0.2f;

    /// <summary>
    /// Wave Status
    /// </summary>
    public WaveStatus waveStatus;
    /// <summary>
    /// The normal order is inplay, startnotification, scoring, finishnotification, then back to
    /// inplay.
    /// </summary>
    public enum WaveStatus { inplay, startnotification, scoring, finishnotification };

    /// <summary>
    /// Wave Controls
    /// </summary>
    [Header("Wave Controls")]
    private bool isWaveCompleted = false;
    public int wave_Level_Current;
    public int currentNumberOfLiveEnemies;
    /// <summary>
    /// Delay between the end-of-wave conditions holding and completion; StartNextWave sets it to 1
    /// s.
    /// </summary>
    private float wavePauseTimer;
    public float scoringPauseTimer;
    /// <summary>
    /// Moon slot currently being stamped during scoring, from 0 up to 4.
    /// </summary>
    private int tmpMoonCounter;

    /// <summary>
    /// Wave Variables per Level
    /// </summary>
    [Header("Wave Variables per Level")]
    //  Wave Enemy Missile Spawn Variables
    public int wave_EnemyMissile_SpawnAmount_Start;
    public int wave_EnemyMissile_SpawnAmount_Upgrade;
    public int wave_EnemyMissile_SpawnAmount_Max;
    public int wave_EnemyMissile_SpawnAmount_Current;
    public int wave_EnemyMissile_SpawnAmount_Remaining;
    //  Wave Enemy Missile Reload Variables
    public float wave_EnemyMissile_ReloadTime_Start;
    public float wave_EnemyMissile_ReloadTime_Upgrade;
    public float wave_EnemyMissile_ReloadTime_Max;
    public float wave_EnemyMissile_ReloadTime_Current;

    //  Wave Enemy Missile Trajectory Variables
    public float wave_EnemyMissile_MissileSpeed_Start;
    public float wave_EnemyMissile_MissileSpeed_Upgrade;
    public float wave_EnemyMissile_MissileSpeed_Max;
    public float wave_EnemyMissile_MissileSpeed_Current;
    //  Wave Enemy Missile SplitChance Variables
    public float wave_EnemyMissile_MissileSplitChance_Start;
    public float wave_EnemyMissile_MissileSplitChance_Upgrade;
    public float wave_EnemyMissile_MissileSplitChance_Max;
    public float wave_EnemyMissile_MissileSplitChance_Current;

    //  Wave Enemy UFO Trajectory Variables
    public float wave_EnemyMissile_UFOSpawnChance_Start;
    public float wave_EnemyMissile_UFOSpawnChance_Upgrade;
    public float wave_EnemyMissile_UFOSpawnChance_Max;
    public float wave_EnemyMissile_UFOSpawnChance_Current;
    public float wave_EnemyMissile_UFOMoveSpeed_Start;
    public float wave_EnemyMissile_UFOMoveSpeed_Upgrade;
    public float wave_EnemyMissile_UFOMoveSpeed_Max;
    public float wave_EnemyMissile_UFOMoveSpeed_Current;

    void Start()
    {
        /// InitialSetup
        wave_EnemyMissile_SpawnAmount_Current = wave_EnemyMissile_SpawnAmount_Start - wave_EnemyMissile_SpawnAmount_Upgrade;
        wave_EnemyMissile_SpawnAmount_Remaining = wave_EnemyMissile_SpawnAmount_Current;
        // Reload time is compared with > in StartNextWave, so it is treated as a value that moves
        // down toward _Max.
        wave_EnemyMissile_ReloadTime_Current = wave_EnemyMissile_ReloadTime_Start + wave_EnemyMissile_ReloadTime_Upgrade;
        wave_EnemyMissile_MissileSpeed_Current = wave_EnemyMissile_MissileSpeed_Start - wave_EnemyMissile_MissileSpeed_Upgrade;
        wave_EnemyMissile_MissileSplitChance_Current = wave_EnemyMissile_MissileSplitChance_Start - wave_EnemyMissile_MissileSplitChance_Upgrade;
        wave_EnemyMissile_UFOSpawnChance_Current = wave_EnemyMissile_UFOSpawnChance_Start - wave_EnemyMissile_UFOSpawnChance_Upgrade;
        wave_EnemyMissile_UFOMoveSpeed_Current = wave_EnemyMissile_UFOMoveSpeed_Start - wave_EnemyMissile_UFOMoveSpeed_Upgrade;


        /// Find GameObjects
        gameplayManagerObject = GameObject.FindWithTag("GameplayManager");
        planetObject = GameObject.FindWithTag("planet");
        HUDManagerObject = GameObject.FindWithTag("HUDManager");
        // Scoring and finishing index moon slots 0 to 3, so at least four MoonUI objects must
        // exist.
        moonUIObject = GameObject.FindGameObjectsWithTag("MoonUI");

        wave_Level_Current = 1;
        StartNextWave(wave_Level_Current);
    }

    void Update()
    {
        /// Count # of Enemies on Screen to ensure next wave doesn't trigger based on last explosion check
        enemyTotalCheckTimer -= Time.deltaTime;

        if (enemyTotalCheckTimer <= 0)
        {
            ///// Reset
            currentNumberOfLiveEnemies = 0;
            /// Check Number of Missiles
            GameObject[] enemyMissileFindAll = GameObject.FindGameObjectsWithTag("missileEnemy");

            foreach (GameObject enemyMissile in enemyMissileFindAll)
            {
                // Enemy missiles count only while active, but every object tagged ufo counts
                // regardless of its state.
                if (enemyMissile.GetComponent<MissileBehaviour_Enemy>().missileActive == true)
                {
                    currentNumberOfLiveEnemies++;
                }
            }

            /// Check Number of UFO
            GameObject[] UFOesFindAll = GameObject.FindGameObjectsWithTag("ufo");

            foreach (var ufo in UFOesFindAll)
            {
                currentNumberOfLiveEnemies++;
            }

            enemyTotalCheckTimer = 0.3f;
        }

        /// Wave In-play, End Wave Check
        if (waveStatus == WaveStatus.inplay)
        {
            // If the planet is destroyed, this never passes, so no further wave completes.
            if (wave_EnemyMissile_SpawnAmount_Remaining <= 0 && currentNumberOfLiveEnemies <= 0 && gameplayManagerObject.GetComponent<GameplayManager>().isPlanetDestroyed == false)
            {
                /// Delay Time before Wave is Complete
                if (wavePauseTimer > 0)
                {
                    wavePauseTimer -= Time.deltaTime;
                }
                if (wavePauseTimer <= 0 && isWaveCompleted == false)
                {
                    HUDManagerObject.GetComponent<HUD_Manager>().UpdateWaveNotificationText(wave_Level_Current);
                    waveStatus = WaveStatus.startnotification;
                }
            }
        }

        /// Wave Complete
        if (waveStatus == WaveStatus.startnotification)
        {
            // This state lasts one frame, because WaveCompleteSequence_Start switches to scoring
            // immediately.
            WaveCompleteSequence_Start();
        }

        /// Wave Complete - Step 1
        if (waveStatus == WaveStatus.scoring)
        {
            // These are snapshots: the scoring step lowers the manager's shotsRemaining but uses
            // this frame's value.
            int shotCounter = gameplayManagerObject.GetComponent<GameplayManager>().shotsRemaining;
            int moonCounter = gameplayManagerObject.GetComponent<GameplayManager>().moonsRemaining;
            WaveCompleteSequence_Scoring(shotCounter, moonCounter);
        }

        /// Step 2
        if (waveStatus == WaveStatus.finishnotification)
        {
            WaveCompleteSequence_Finish();
        }
    }

    private void WaveCompleteSequence_Start()
    {
        /// Animate In
        topNotificationObject.GetComponent<UI_Panel_Position_Toggle>().SlideInOutToggle();
        bottomNotificationObject.GetComponent<UI_Panel_Position_Toggle>().SlideInOutToggle();

        /// Audio 
        GameObject soundManagerObject = GameObject.FindWithTag("SoundManager");
        AudioClip audioClip = soundManagerObject.GetComponent<AudioList>().clipResultsUISlide;
        soundManagerObject.GetComponent<AudioManager>().PlaySingle(audioClip);

        waveStatus = WaveStatus.scoring;
    }

    private void WaveCompleteSequence_Scoring(int shotCounter, int moonCounter)
    {
        /// Shot Scoring 
        bonusPauseTimer -= Time.deltaTime;
        audioDelayTimer -= Time.deltaTime;
        if (bonusPauseTimer <= 0)
        {
            // Each 0.1 s tick converts one shot into scoreAmmoBonus until the count reaches -1.
            // With 3 shots left, bonuses are paid at 3, 2, 1 and 0, which is four ticks. A count
            // already at -1 skips straight to moons.
            if (shotCounter >= 0)
            {
                /// Update Score & Ammo UI
                gameplayManagerObject.GetComponent<GameplayManager>().gameScore_Current += gameplayManagerObject.GetComponent<GameplayManager>().scoreAmmoBonus;
                gameplayManagerObject.GetComponent<GameplayManager>().shotsRemaining -= 1;
                HUDManagerObject.GetComponent<HUD_Manager>().RefreshAmmo_UI(shotCounter);

                /// Audio 
                if (audioDelayTimer <= 0)
                {
                    GameObject soundManagerObject = GameObject.FindWithTag("SoundManager");
                    AudioClip audioClip = soundManagerObject.GetComponent<AudioList>().clipResultsScoreBonus;
                    soundManagerObject.GetComponent<AudioManager>().PlaySingle(audioClip);

                    audioDelayTimer = 0.2f;
                }
                bonusPauseTimer = 0.1f;
                // Holding the slot index at 0 means moon stamping always starts from the first
                // slot.
                tmpMoonCounter = 0;
            }

            /// Moon Scoring 
            if (shotCounter == -1 && tmpMoonCounter < 4)
            {
                // Slots below moonsRemaining are stamped alive and pay scoreMoonBonus, and the
                // rest are stamped dead. For example, with 2 moons left, slots 0 and 1 score and
                // slots 2 and 3 do not.
                if (tmpMoonCounter < gameplayManagerObject.GetComponent<GameplayManager>().moonsRemaining)
                {
                    moonUIObject[tmpMoonCounter].GetComponent<Moon_UI_Behaviour>().Colour_MoonIsAlive();
                    /// Audio 
                    GameObject soundManagerObject = GameObject.FindWithTag("SoundManager");
                    AudioClip audioClip = soundManagerObject.GetComponent<AudioList>().clipResultsMoonStampPositive;
                    soundManagerObject.GetComponent<AudioManager>().PlaySingle(audioClip);

                    gameplayManagerObject.GetComponent<GameplayManager>().gameScore_Current += gameplayManagerObject.GetComponent<GameplayManager>().scoreMoonBonus;
                    Vector3 moonPosition = moonUIObject[tmpMoonCounter].GetComponent<RectTransform>().position;
                    HUDManagerObject.GetComponent<HUD_Manager>().TriggerRisingScoreUI(moonPosition, gameplayManagerObject.GetComponent<GameplayManager>().scoreMoonBonus);
                }

                if (tmpMoonCounter >= gameplayManagerObject.GetComponent<GameplayManager>().moonsRemaining)
                {
                    moonUIObject[tmpMoonCounter].GetComponent<Moon_UI_Behaviour>().Colour_MoonIsDead();
                    /// Audio 
                    GameObject soundManagerObject = GameObject.FindWithTag("SoundManager");
                    AudioClip audioClip = soundManagerObject.GetComponent<AudioList>().clipResultsMoonStampNegative;
                    soundManagerObject.GetComponent<AudioManager>().PlaySingle(audioClip);
                }

                tmpMoonCounter += 1;
                // Slots are 0.5 s apart, and the 1.25 s after the last one carries over into the
                // finish wait.
                if (tmpMoonCounter < 4)
                {
                    bonusPauseTimer = 0.5f;
                }
                else
                {
                    bonusPauseTimer = 1.25f;
                }
            }
            /// Finish Second Stage of Scoring >>  Move to Step 2
            if (shotCounter == -1 && tmpMoonCounter == 4)
            {
                waveStatus = WaveStatus.finishnotification;
                tmpMoonCounter = 0;
                return;
            }
        }
    }

    private void WaveCompleteSequence_Finish()
    {
        /// Animate UI Out
        bonusPauseTimer -= Time.deltaTime;
        if (bonusPauseTimer <= 0)
        {
            // The next wave begins before the panels slide out, so its spawns and shots are reset
            // during the animation.
            wave_Level_Current += 1;
            StartNextWave(wave_Level_Current);

            // Clears all four moon slots that scoring stamped.
            for (int i = 0; i < 4; i++)
            {
                moonUIObject[i].GetComponent<Moon_UI_Behaviour>().Colour_MoonDisappears();
            }

            topNotificationObject.GetComponent<UI_Panel_Position_Toggle>().SlideInOutToggle();
            bottomNotificationObject.GetComponent<UI_Panel_Position_Toggle>().SlideInOutToggle();

            // sound
            GameObject soundManagerObject = GameObject.FindWithTag("SoundManager");
            AudioClip audioClip = soundManagerObject.GetComponent<AudioList>().clipResultsUISlide;
            soundManagerObject.GetComponent<AudioManager>().PlaySingle(audioClip);
            
            // Back in play, the next completion again waits on wavePauseTimer, which StartNextWave
            // set to 1 s.
            waveStatus = WaveStatus.inplay;
            // This 0.75 s becomes the delay before the first ammo tick of the next scoring phase.
            bonusPauseTimer = 0.75f;
            return;
        }
    }

    /// <summary>
    /// Each value is set to _Start + _Upgrade x waveNumber only if its current value is still
    /// within its cap. The check uses the old value, so the last step can pass _Max: Start 5,
    /// Upgrade 2 and Max 10 give 7, 9, 11, then 11 for every later wave.
    /// </summary>
    private void StartNextWave(int waveNumber)
    {
        /// Calculate new Wave Variables per Level
        if (wave_EnemyMissile_SpawnAmount_Current < wave_EnemyMissile_SpawnAmount_Max)
        {
            wave_EnemyMissile_SpawnAmount_Current = wave_EnemyMissile_SpawnAmount_Start + (wave_EnemyMissile_SpawnAmount_Upgrade * waveNumber);
        }

        if (wave_EnemyMissile_ReloadTime_Current > wave_EnemyMissile_ReloadTime_Max)
        {
            wave_EnemyMissile_ReloadTime_Current = wave_EnemyMissile_ReloadTime_Start + (wave_EnemyMissile_ReloadTime_Upgrade * waveNumber);
        }

        if (wave_EnemyMissile_MissileSpeed_Current < wave_EnemyMissile_MissileSpeed_Max)
        {
            wave_EnemyMissile_MissileSpeed_Current = wave_EnemyMissile_MissileSpeed_Start + (wave_EnemyMissile_MissileSpeed_Upgrade * waveNumber);
        }

        if (wave_EnemyMissile_MissileSplitChance_Current < wave_EnemyMissile_MissileSplitChance_Max)
        {
            wave_EnemyMissile_MissileSplitChance_Current = wave_EnemyMissile_MissileSplitChance_Start + (wave_EnemyMissile_MissileSplitChance_Upgrade * waveNumber);
        }

        if (wave_EnemyMissile_UFOSpawnChance_Current < wave_EnemyMissile_UFOSpawnChance_Max)
        {
            wave_EnemyMissile_UFOSpawnChance_Current = wave_EnemyMissile_UFOSpawnChance_Start + (wave_EnemyMissile_UFOSpawnChance_Upgrade * waveNumber);
        }

        if (wave_EnemyMissile_UFOMoveSpeed_Current < wave_EnemyMissile_UFOMoveSpeed_Max)
        {
            wave_EnemyMissile_UFOMoveSpeed_Current = wave_EnemyMissile_UFOMoveSpeed_Start + (wave_EnemyMissile_UFOMoveSpeed_Upgrade * waveNumber);
        }

        /// Variable Resets
        wave_EnemyMissile_SpawnAmount_Remaining = wave_EnemyMissile_SpawnAmount_Current;
        // Shots are refilled for each wave and the HUD is updated to the new count.
        gameplayManagerObject.GetComponent<GameplayManager>().ResetShotsRemaining();
        int shotCounter = gameplayManagerObject.GetComponent<GameplayManager>().shotsRemaining;
        HUDManagerObject.GetComponent<HUD_Manager>().RefreshAmmo_UI(shotCounter);

        wavePauseTimer = 1f;
        scoringPauseTimer = 2f;
        isWaveCompleted = false;
    }
}
