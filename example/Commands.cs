using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// The player's side of the example: each command is one line of standard input.
/// wait S, click X Y (a world point), press NAME (a UI button), show.
/// </summary>
public static class Commands
{
    public static void Execute(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        float x, y;
        if (words.Length == 0)
        {
            return;
        }
        if (words[0] == "wait" && words.Length == 2 && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out x) && x >= 0)
        {
            Engine.RunSeconds(x);
        }
        else if (words[0] == "click" && words.Length == 3 && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out x)
            && float.TryParse(words[2], NumberStyles.Float, CultureInfo.InvariantCulture, out y))
        {
            Click(x, y);
        }
        else if (words[0] == "press" && words.Length == 2)
        {
            Press(words[1]);
        }
        else if (words[0] == "show" && words.Length == 1)
        {
            Show();
        }
        else
        {
            Console.WriteLine("unknown command: " + line);
        }
    }

    /// <summary>
    /// A left click at a world point, turned into the screen's pixels, then one frame to read it.
    /// </summary>
    private static void Click(float x, float y)
    {
        Camera camera = Camera.main;
        Vector3 viewport = camera.WorldToViewportPoint(new Vector3(x, y, 0));
        Engine.Click(new Vector3(viewport.x * camera.pixelWidth, viewport.y * camera.pixelHeight, 0));
        Engine.RunFrame();
    }

    /// <summary>
    /// A button whose image is hidden can't be clicked, as in Unity.
    /// </summary>
    private static void Press(string name)
    {
        GameObject buttonObject = GameObject.Find(name);
        if (buttonObject == null || buttonObject.GetComponent<Button>() == null)
        {
            Console.WriteLine("no button: " + name);
        }
        else if (buttonObject.GetComponent<Image>().enabled)
        {
            buttonObject.GetComponent<Button>().onClick.Invoke();
            Engine.RunFrame();
        }
    }

    /// <summary>
    /// Prints the scene's name, each visible sprite on camera, each shown text and each UI image.
    /// </summary>
    private static void Show()
    {
        Console.WriteLine("scene " + SceneManager.GetActiveScene().name);
        foreach (GameObject root in SceneManager.GetActiveScene().GetRootGameObjects())
        {
            ShowObject(root);
        }
    }

    private static void ShowObject(GameObject shown)
    {
        SpriteRenderer sprite = shown.GetComponent<SpriteRenderer>();
        Text text = shown.GetComponent<Text>();
        Image image = shown.GetComponent<Image>();
        if (sprite != null && sprite.color.a > 0)
        {
            Vector3 viewport = Camera.main.WorldToViewportPoint(shown.transform.position);
            if (viewport.x >= 0 && viewport.x <= 1 && viewport.y >= 0 && viewport.y <= 1)
            {
                Console.WriteLine("sprite " + shown.name + " [" + shown.tag + "] " + shown.transform.position);
            }
        }
        if (text != null && text.enabled && text.color.a > 0)
        {
            Console.WriteLine("text " + shown.name + ": " + text.text);
        }
        if (image != null && image.enabled)
        {
            Console.WriteLine("image " + shown.name + " " + image.color);
        }
        for (int i = 0; i < shown.transform.childCount; i++)
        {
            ShowObject(shown.transform.GetChild(i).gameObject);
        }
    }
}
