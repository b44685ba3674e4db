/*
 * Runs the game scene's wave cycle (launching, in play, tally, next wave) frame by frame and reads
 * the WaveController state. LoadGame sets spawn, speed, split and UFO values after the load but
 * before the first frame, so enemies stay where they are launched and die only when KillAll resets
 * them. RunUntil and PlayOutWave step to a given wave status, and the last test follows an enemy
 * hitting the planet into the results scene.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;
using Status = WaveController.WaveStatus;

public class WaveTests : GameTest
{
    /// Enemies stay where launched, never split nor come as UFOs.
    private static WaveController LoadGame(int spawnStart)
    {
        Load("GameScene");
        WaveController wave = Find<WaveController>("WaveController");
        wave.wave_EnemyMissile_SpawnAmount_Start = spawnStart;
        wave.wave_EnemyMissile_SpawnAmount_Max = 10;
        wave.wave_EnemyMissile_MissileSpeed_Start = wave.wave_EnemyMissile_MissileSpeed_Upgrade = 0;
        wave.wave_EnemyMissile_MissileSplitChance_Upgrade = wave.wave_EnemyMissile_UFOSpawnChance_Upgrade = 0;
        return wave;
    }

    private static MissileBehaviour_Enemy[] Missiles() =>
        GameObject.FindGameObjectsWithTag("missileEnemy").Select(m => m.GetComponent<MissileBehaviour_Enemy>()).ToArray();

    /// <summary>
    /// A UFO counts as live for as long as its ufo-tagged object exists.
    /// </summary>
    private static int LiveEnemies() =>
        Missiles().Count(m => m.missileActive) + GameObject.FindGameObjectsWithTag("ufo").Length;

    private static void KillAll()
    {
        Array.ForEach(Missiles(), m => m.ResetMissile());
        Array.ForEach(GameObject.FindGameObjectsWithTag("ufo"), u => u.GetComponent<ufoMovement>().ResetUFO());
    }

    private static void RunUntil(Func<bool> done)
    {
        for (int frame = 0; !done(); frame++)
        {
            // Fails after 5000 frames rather than looping forever when the awaited state never
            // comes.
            Assert.True(frame < 5000, "timed out");
            Engine.RunFrame();
        }
    }

    /// Plays a wave until its tally has stamped the moons; returns how many enemies it launched.
    private static int PlayOutWave(WaveController wave)
    {
        // Waiting for inplay first skips the end of the previous wave, and counting only after
        // Remaining reaches 0 makes sure every enemy has launched.
        RunUntil(() => wave.waveStatus == Status.inplay);
        RunUntil(() => wave.wave_EnemyMissile_SpawnAmount_Remaining == 0);
        int launched = LiveEnemies();
        KillAll();
        RunUntil(() => wave.waveStatus == Status.finishnotification);
        return launched;
    }

    [Fact]
    public void WaveLaunchesItsEnemiesOneEveryReloadThenEndsOnceTheyAreKilled()
    {
        WaveController wave = LoadGame(3);
        for (int launched = 1; launched <= 5; launched++)
        {
            if (launched == 5)
            {
                // A chance of 100 turns the fifth launch into a UFO.
                wave.wave_EnemyMissile_UFOSpawnChance_Current = 100;
            }
            // Each launch lands in the frame just after 2.74 s of waiting: one fewer enemy before
            // it, one more after.
            Engine.RunSeconds(2.74f);
            Assert.Equal(launched - 1, LiveEnemies());
            Engine.RunFrame();
            Assert.Equal(launched, LiveEnemies());
        }
        Assert.Equal(5, wave.wave_EnemyMissile_SpawnAmount_Current);
        Assert.Equal(0, wave.wave_EnemyMissile_SpawnAmount_Remaining);

        Transform ufo = GameObject.FindWithTag("ufo").transform;
        // Over 3 s, the UFO's distance from the origin falls by 3 times its move speed, to 3
        // decimals.
        float distance = ufo.position.magnitude;
        Engine.RunSeconds(3);
        Assert.Equal(5, LiveEnemies());
        Assert.Equal(distance - 3 * wave.wave_EnemyMissile_UFOMoveSpeed_Current, ufo.position.magnitude, 3);
        Assert.Equal(Status.inplay, wave.waveStatus);

        // With only the UFO alive, the wave stays in play; 1.4 s after the UFO goes too, the wave
        // has left inplay and the notification names Wave 1.
        Array.ForEach(Missiles(), m => m.ResetMissile());
        Engine.RunSeconds(1.4f);
        Assert.Equal(Status.inplay, wave.waveStatus);
        KillAll();
        Engine.RunSeconds(1.4f);
        Assert.Equal("Wave 1", Find<Text>("WaveNotificationText").text);
        Assert.NotEqual(Status.inplay, wave.waveStatus);
    }

    [Fact]
    public void WaveEndTallyPaysShotsAndMoonsThenStartsARaisedWave()
    {
        WaveController wave = LoadGame(5);
        Engine.RunFrame();
        GameplayManager game = Find<GameplayManager>("GameplayManager");
        game.shotsRemaining = 3;
        game.moonsRemaining = 2;

        int[] launched = { PlayOutWave(wave), 0, 0, 0 };
        // With 3 shots and 2 moons left, the tally pays 4 ammo bonuses and 2 moon bonuses, and
        // only the first two moon icons keep the alive colour.
        Assert.Equal(4 * game.scoreAmmoBonus + 2 * game.scoreMoonBonus, game.gameScore_Current);
        for (int i = 1; i <= 4; i++)
        {
            Moon_UI_Behaviour icon = Find<Moon_UI_Behaviour>("MoonIcon" + i);
            Assert.Equal(i <= 2 ? icon.aliveColour : icon.deadColour, icon.GetComponent<Image>().color);
        }

        // One second into wave 2, the top panel is back off screen and shots are refilled to 10.
        RunUntil(() => wave.waveStatus == Status.inplay);
        Engine.RunSeconds(1);
        UI_Panel_Position_Toggle panel = Find<UI_Panel_Position_Toggle>("TopNotification");
        Assert.Equal(panel.offScreenPosition, panel.transform.localPosition);
        Assert.Equal(2, wave.wave_Level_Current);
        Assert.Equal(10, game.shotsRemaining);

        launched[1] = PlayOutWave(wave);
        launched[2] = PlayOutWave(wave);
        launched[3] = PlayOutWave(wave);
        Assert.Equal(new[] { 7, 9, 11, 11 }, launched);
    }

    [Fact]
    public void EnemyReachingThePlanetEndsTheGameWithItsResults()
    {
        Load("GameScene");
        output.GetStringBuilder().Clear();
        // Zeroed so that reading 1 later shows the game wrote the wave.
        gameSetup.gameFinalWave = 0;
        Engine.RunSeconds(2);
        Find<GameplayManager>("GameplayManager").gameScore_Current = 70;
        // An enemy 0.5 above the centre reaches the planet in one frame; this removes the planet,
        // stops the music and shows the end text.
        Missiles()[0].ActivateMissile(new Vector3(0, 0.5f, 0), new Vector3(0, 0, 0));
        Engine.RunFrame();

        Assert.Null(GameObject.FindWithTag("planet"));
        Assert.Contains("sound: play music", output.ToString());
        Assert.Contains("sound: stop music", output.ToString());
        Assert.Equal(1, Find<Text>("TheEndText").color.a);
        // The results scene loads between 2.9 and 3.1 s after the hit, with a recorded play time
        // of about 2.02 s.
        Engine.RunSeconds(2.9f);
        Assert.Equal("GameScene", SceneManager.GetActiveScene().name);
        Engine.RunSeconds(0.2f);
        Assert.Equal("ResultsScene", SceneManager.GetActiveScene().name);
        Assert.Equal(70, gameSetup.gameFinalScore);
        Assert.Equal(1, gameSetup.gameFinalWave);
        Assert.Equal(2.02, gameSetup.gameFinalTime, 3);
        Engine.RunFrame(); // the results start here, not in the next test
    }
}
