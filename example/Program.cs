using System;
using System.Globalization;
using UnityEngine;

/// <summary>
/// Plays the game in a console, doing Unity's part: it loads the scenes, takes one command a line
/// from standard input and after each prints every active text and the player's position.
/// </summary>
public static class Program
{
    public static void Main()
    {
        Scenes.Start();
        PrintScreen();
        string line;
        // The quit flag is tested before reading, so no further line is read once a command has
        // asked to quit; the end of input also ends the loop.
        while (!EngineHost.QuitRequested && (line = Console.ReadLine()) != null)
        {
            if (line.Trim().Length == 0)
            {
                continue;
            }
            Console.WriteLine("> " + line.Trim());
            string refusal = Run(line.Trim());
            if (refusal != null)
            {
                Console.WriteLine(refusal);
            }
            PrintScreen();
        }
    }

    /// <summary>
    /// Carries out one command; returns what it could not do, or null.
    /// </summary>
    public static string Run(string line)
    {
        // The line arrives trimmed and not empty, so words[0] always exists. The split makes at
        // most three parts, and the last keeps its inner spaces: "type Input_mood 20 more" types
        // "20 more".
        string[] words = line.Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
        string command = words[0];
        string name = words.Length > 1 ? words[1] : "";
        string rest = words.Length > 2 ? words[2] : "";
        KeyCode key;
        float seconds;
        switch (command)
        {
            // A command with the wrong number of words, or a word that does not parse, falls
            // through to the default message.
            case "press" when words.Length == 2 && Key(name, out key):
                EngineHost.Press(key);
                return null;
            case "hold" when words.Length == 3 && Key(name, out key) && Seconds(rest, out seconds):
                EngineHost.Hold(key, seconds);
                return null;
            case "wait" when words.Length == 2 && Seconds(name, out seconds):
                EngineHost.Wait(seconds);
                return null;
            case "click" when words.Length == 2:
                return EngineHost.Click(name) ? null : "There is no active button named " + name + ".";
            // "type NAME" with no text types an empty string.
            case "type" when words.Length >= 2:
                return EngineHost.Type(name, rest) ? null : "There is no active input field named " + name + ".";
            default:
                return "Can't do \"" + line + "\": say press KEY, hold KEY SECONDS, click NAME, type NAME TEXT or wait SECONDS.";
        }
    }

    static bool Key(string word, out KeyCode key)
    {
        // Enum.TryParse also takes numbers and comma lists. IsDefined and the int check together
        // let through only one key name, in any letter case.
        return Enum.TryParse(word, true, out key) && Enum.IsDefined(key) && !int.TryParse(word, out _);
    }

    static bool Seconds(string word, out float seconds)
    {
        // Invariant culture, so "0.5" reads alike on every machine. NaN, infinity, negatives and
        // 100000 or more are refused.
        return float.TryParse(word, NumberStyles.Float, CultureInfo.InvariantCulture, out seconds) && seconds >= 0 && seconds < 100000;
    }

    static void PrintScreen()
    {
        Console.WriteLine("---- screen ----");
        foreach (string text in EngineHost.Screen())
        {
            Console.WriteLine(text);
        }
        GameObject player = GameObject.FindWithTag("Player");
        if (player != null)
        {
            Vector3 position = player.transform.position;
            // Invariant, so the decimal mark is always a dot, with two places.
            Console.WriteLine(FormattableString.Invariant($"Player at ({position.x:0.00}, {position.y:0.00})"));
        }
    }
}
