using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The engine stand-in holds one scene at a time, so the tests run one after another.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from the example's scenes, with its own saved records, and reads what the game
/// prints (sounds, analytics, leaderboard, scene loads).
/// </summary>
public abstract class GameTest : IDisposable
{
    protected StringWriter output = new StringWriter();
    private TextWriter console = Console.Out;

    protected GameTest()
    {
        PlayerPrefs.filePath = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".prefs");
        Console.SetOut(output);
        Scenes.Register();
    }

    public void Dispose()
    {
        Console.SetOut(console);
        File.Delete(PlayerPrefs.filePath);
    }

    /// <summary>
    /// Loads the scene; its objects start on the next frame, so a test may set inspector values
    /// first.
    /// </summary>
    protected static void Load(string scene)
    {
        SceneManager.LoadScene(scene);
        Engine.RunFrame();
    }

    protected static T Find<T>(string name)
    {
        return GameObject.Find(name).GetComponent<T>();
    }
}
