using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Takes a player's input as typed commands and runs the frames they need.
/// </summary>
public static class Player
{
    static Player()
    {
        Engine.buildScene = Scenes.Build;
    }

    /// <summary>Runs one command line; false when the player quits.</summary>
    public static bool Run(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        try
        {
            switch (words.FirstOrDefault())
            {
                case null:
                    break;
                case "click":
                    Click(words[1]);
                    break;
                case "key":
                    Input.keys.Add(Enum.Parse<KeyCode>(words[1]));
                    Engine.Frame();
                    break;
                case "swipe":
                    Touch(TouchPhase.Began, Number(words[1]), Number(words[2]));
                    Touch(TouchPhase.Ended, Number(words[3]), Number(words[4]));
                    break;
                case "stick":
                    EasyJoystick joystick = (EasyJoystick)UnityEngine.Object.FindObjectOfType(typeof(EasyJoystick));
                    if (joystick == null) Console.WriteLine("No joystick on this screen");
                    else joystick.JoystickValue = new Vector2(Number(words[1]), Number(words[2]));
                    break;
                case "wait":
                    for (int i = 0; i < Math.Round(Number(words[1]) * 60); i++) Engine.Frame();
                    break;
                case "load":
                    Application.LoadLevel(words[1]);
                    Engine.Frame();
                    break;
                case "show":
                    Show();
                    break;
                case "quit":
                    return false;
                default:
                    Console.WriteLine("Unknown command: " + line);
                    break;
            }
        }
        catch (Exception e) when (e is IndexOutOfRangeException || e is FormatException || e is ArgumentException)
        {
            Console.WriteLine("Cannot read: " + line);
        }
        return true;
    }

    static float Number(string word) { return float.Parse(word, CultureInfo.InvariantCulture); }

    static void Click(string name)
    {
        Button button = Engine.Live().Where(g => g.name == name).Select(g => g.GetComponent<Button>()).FirstOrDefault(b => b != null && b.enabled && b.interactable);
        if (button == null)
        {
            Console.WriteLine("No button " + name + " to press");
            return;
        }
        try
        {
            button.onClick();
        }
        catch (Exception e)
        {
            Engine.Report(e.InnerException ?? e, name);
        }
        Engine.Frame();
    }

    static void Touch(TouchPhase phase, float x, float y)
    {
        Input.touches = new[] { new Touch { phase = phase, position = new Vector2(x, y) } };
        Engine.Frame();
    }

    /// <summary>Prints each active object with what a player would see of it.</summary>
    static void Show()
    {
        foreach (GameObject g in Engine.Live())
        {
            Button button = g.GetComponent<Button>();
            Text text = g.GetComponent<Text>();
            Image image = g.GetComponent<Image>();
            string seen = button != null ? (button.interactable ? "button" : "button, cannot be pressed")
                : text != null ? "\"" + text.text + "\""
                : image != null ? (!image.enabled ? "hidden" : image.overrideSprite != null ? "shows " + image.overrideSprite.name : "image")
                : g.components.Count > 1 ? "at " + g.transform.position : "";
            int depth = 0;
            for (Transform t = g.transform.parent; t != null; t = t.parent) depth++;
            Console.WriteLine(new string(' ', 2 * depth) + g.name + (seen == "" ? "" : ": " + seen));
        }
    }
}
