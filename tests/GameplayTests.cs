/*
 * Drives the game scene through typed commands and checks how clicks, player missiles, explosions,
 * enemy missiles, moons, score and HUD respond. Play loads the scene, pushes the wave's reload
 * time far out and runs a frame, so each test places its own enemies with ActivateMissile. Objects
 * are looked up by name or tag, so renaming one in the scene breaks these lookups.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class GameplayTests : GameTest
{
    // The game scene with no enemy launched by the wave: the test places its own.
    private static GameplayManager Play()
    {
        Load("GameScene");
        // Set between Load and the next frame, when the wave's objects start; a reload time of
        // 1000 keeps the wave from launching anything during a test.
        Find<WaveController>("WaveController").wave_EnemyMissile_ReloadTime_Start = 1000;
        Engine.RunFrame();
        return Find<GameplayManager>("GameplayManager");
    }

    private static T[] All<T>(string tag)
    {
        // Parked enemy missiles are found by tag too, so callers filter on missileActive or
        // explosionActive.
        return GameObject.FindGameObjectsWithTag(tag).Select(o => o.GetComponent<T>()).ToArray();
    }

    [Fact]
    public void AClickSpendsAShotAndBlastsTheClickedPointUntilNoShotIsLeft()
    {
        GameplayManager game = Play();
        Commands.Execute("click 3 2");
        Assert.Equal(9, game.shotsRemaining);
        Assert.Single(All<MissileBehaviour_Player>("missilePlayer"), m => m.missileActive);
        // By 0.4 s there is one active explosion within 0.01 of (3,2,0), and the tenth ammo icon
        // has faded below full alpha.
        Commands.Execute("wait 0.4");
        Assert.True(Find<Image>("AmmoIcon10").color.a < 1);
        Assert.Single(All<ExplosionBehaviour>("explosion"),
            e => e.explosionActive && Vector3.Distance(e.transform.position, new Vector3(3, 2, 0)) < 0.01f);

        // With no shots left, a click neither takes the count below 0 nor launches a missile.
        game.shotsRemaining = 0;
        Commands.Execute("click -3 2");
        Assert.Equal(0, game.shotsRemaining);
        Assert.DoesNotContain(All<MissileBehaviour_Player>("missilePlayer"), m => m.missileActive);
    }

    [Fact]
    public void OneBlastKillsTwoEnemiesForRisingScoresThenFades()
    {
        GameplayManager game = Play();
        MissileBehaviour_Enemy[] enemies = All<MissileBehaviour_Enemy>("missileEnemy").Take(2).ToArray();
        Vector3[] parking = enemies.Select(e => e.transform.position).ToArray();
        foreach (MissileBehaviour_Enemy enemy in enemies)
        {
            // Both start at y 2.27, just above the click point, and head straight down, so the
            // single blast at (3,2) catches both of them.
            enemy.ActivateMissile(new Vector3(3, 2.27f, 0), new Vector3(3, -6, 0));
        }
        Commands.Execute("click 3 2");
        Commands.Execute("wait 0.3");
        WaveController wave = Find<WaveController>("WaveController");
        Assert.Equal(2, wave.currentNumberOfLiveEnemies);

        Commands.Execute("wait 0.5");
        ExplosionBehaviour blast = All<ExplosionBehaviour>("explosion").Single(e => e.explosionActive);
        Assert.All(enemies, e => Assert.False(e.missileActive));
        Assert.Equal(parking, enemies.Select(e => e.transform.position));
        Assert.Equal(0, wave.currentNumberOfLiveEnemies);
        // Kills in one blast pay rising amounts, 10 then 20, so the total is 3 ×
        // scoreForEnemyKill.
        Assert.Equal(3 * game.scoreForEnemyKill, game.gameScore_Current);
        Transform canvas = GameObject.Find("Canvas").transform;
        // Popups are read from the canvas's direct children in order, with the text on each
        // clone's first child.
        string[] risen = Enumerable.Range(0, canvas.childCount).Select(canvas.GetChild)
            .Where(t => t.gameObject.name == "RisingScore(Clone)")
            .Select(t => t.GetChild(0).GetComponent<Text>().text).ToArray();
        Assert.Equal(new[] { "+10", "+20" }, risen);
        Assert.True(Find<HUD_Manager>("HUDManager").isHUDshaking);

        Commands.Execute("wait 1.5");
        Assert.False(blast.explosionActive);
    }

    [Fact]
    public void BlastingThePlanetCostsFiveShotsDownToMinusOneAndWarns()
    {
        GameplayManager game = Play();
        Text warning = Find<Text>("FriendlyFireText");
        Commands.Execute("click 0 0");
        // Clicking the planet at the origin drops the count by six, from 10 to 4.
        Assert.Equal(4, game.shotsRemaining);
        Engine.RunFrame();
        Assert.True(warning.enabled);
        // The warning is still on at 1.5 s and is off by 2.1 s.
        Commands.Execute("wait 1.5");
        Assert.True(warning.enabled);
        Commands.Execute("wait 0.6");
        Assert.False(warning.enabled);

        // From 3, the same click would give -3, but the count stops at -1.
        game.shotsRemaining = 3;
        Commands.Execute("click 0 0");
        Assert.Equal(-1, game.shotsRemaining);
    }

    [Fact]
    public void AnEnemyOnAMoonDestroysItAndIsReset()
    {
        GameplayManager game = Play();
        MissileBehaviour_Enemy enemy = All<MissileBehaviour_Enemy>("missileEnemy")[0];
        Vector3 parking = enemy.transform.position;
        Assert.Equal(4, GameObject.FindGameObjectsWithTag("moon").Length);
        // The enemy is launched just outside Moon1, at its position scaled by 1.1, toward the
        // centre, so it reaches the moon within a frame.
        enemy.ActivateMissile(GameObject.Find("Moon1").transform.position * 1.1f, new Vector3(0, 0, 0));
        Engine.RunFrame();
        Assert.Equal(3, GameObject.FindGameObjectsWithTag("moon").Length);
        Assert.Equal(3, game.moonsRemaining);
        Assert.False(enemy.missileActive);
        Assert.Equal(parking, enemy.transform.position);
        Assert.True(Find<HUD_Manager>("HUDManager").isHUDshaking);
    }

    [Fact]
    public void RecordTextBlinksOnlyOnceTheScorePassesTen()
    {
        GameplayManager game = Play();
        Text record = Find<Text>("RecordText");
        // A score of exactly 10 starts no blink. At 11 the text is off, turns on between 0.2 and
        // 0.3 s, and is off again by 0.55 s.
        game.gameScore_Current = 10;
        Commands.Execute("wait 1");
        Assert.False(record.enabled);
        game.gameScore_Current = 11;
        Commands.Execute("wait 0.2");
        Assert.False(record.enabled);
        Commands.Execute("wait 0.1");
        Assert.True(record.enabled);
        Commands.Execute("wait 0.25");
        Assert.False(record.enabled);
    }
}
