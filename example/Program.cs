using System;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// The start: builds the scenes, loads TitleScene and plays the commands read from standard input
/// until it ends.
/// </summary>
public static class Program
{
    public static void Main()
    {
        Scenes.Register();
        SceneManager.LoadScene("TitleScene");
        Engine.RunFrame();

        string line;
        while ((line = Console.ReadLine()) != null)
        {
            Commands.Execute(line);
        }
    }
}
