using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The game keeps its state in static fields, so the tests run one after another.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Plays the game as a player does, through the example's scenes and the engine host: each test
/// starts a new game with the game's static fields as they were before any test ran.
/// </summary>
static class Play
{
    public const int Dormitory = 1, Laboratory = 2, Mentor = 3, ExamSpot = 4, SubmitPlace = 5, Signboard = 6;

    static readonly List<(FieldInfo field, object value)> initial = Snapshot();

    static List<(FieldInfo, object)> Snapshot()
    {
        List<(FieldInfo, object)> fields = new List<(FieldInfo, object)>();
        foreach (Type type in typeof(config).Assembly.GetTypes())
        {
            foreach (FieldInfo field in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
            {
                if (!field.IsLiteral && !field.IsInitOnly)
                {
                    fields.Add((field, Copy(field.GetValue(null))));
                }
            }
        }
        return fields;
    }

    static object Copy(object value)
    {
        return value is Array array ? array.Clone() : value;
    }

    /// <summary>
    /// A new game on the menu, with none of the random weekly events.
    /// </summary>
    public static void Menu()
    {
        foreach ((FieldInfo field, object value) in initial)
        {
            field.SetValue(null, Copy(value));
        }
        Time.timeScale = 1;
        config.SickPercentage = 0;
        config.ShowerMaxPercentage = 0;
        config.LabRuinPercentage = 0;
        config.QuarrelPercentage = 0;
        config.ExperimentIdeaPercentage = 0;
        config.LoseGamePercentage = 0;
        Scenes.Start();
    }

    /// <summary>
    /// Play on the menu: the campus is loaded a second later.
    /// </summary>
    public static void ToCampus()
    {
        Click("Play");
        EngineHost.Wait(1.1f);
    }

    /// <summary>
    /// A new game on the campus, the admission text closed.
    /// </summary>
    public static void Campus()
    {
        Menu();
        ToCampus();
        Press(KeyCode.Return);
        Press(KeyCode.Return);
    }

    public static void Press(KeyCode key)
    {
        EngineHost.Press(key);
    }

    public static void Click(string button)
    {
        Assert.True(EngineHost.Click(button), "no active button " + button);
    }

    public static void Type(string field, string text)
    {
        Assert.True(EngineHost.Type(field, text), "no active input field " + field);
    }

    /// <summary>
    /// The text of the active object of that name, or null.
    /// </summary>
    public static string Text(string name)
    {
        GameObject gameObject = GameObject.Find(name);
        return gameObject?.GetComponentInChildren<Text>()?.text;
    }

    public static bool Shown(string name)
    {
        return GameObject.Find(name) != null;
    }

    public static GameObject Player
    {
        get { return GameObject.FindWithTag("Player"); }
    }

    /// <summary>
    /// Walks along the row to the place (0 is the start).
    /// </summary>
    public static void Walk(int place)
    {
        float distance = place * Scenes.PlaceSpacing - Player.transform.position.x;
        if (Math.Abs(distance) > 0.01f)
        {
            EngineHost.Hold(distance > 0 ? KeyCode.D : KeyCode.A, Math.Abs(distance) / Scenes.PlayerSpeed);
        }
    }

    /// <summary>
    /// Walks into the place, opens it with J and shows its whole introduction.
    /// </summary>
    public static void Open(int place)
    {
        Walk(place);
        Press(KeyCode.J);
        Press(KeyCode.Space);
    }

    /// <summary>
    /// Opens the place, spends a week with the button and shows its whole dialog.
    /// </summary>
    public static void Spend(int place, string button)
    {
        Open(place);
        Click(button);
        Press(KeyCode.Space);
    }

    /// <summary>
    /// Reads papers in the laboratory until it yields an idea, and develops it to a major result.
    /// </summary>
    public static void MajorResult()
    {
        config.DevelopIdeaHard = 1e-9;
        config.DevelopPreHard = 1e-9;
        config.GoodIdeaPercentage = 100;
        Spend(Laboratory, "ReadPaper");
        Spend(Laboratory, "DevelopTopic0");
        Spend(Laboratory, "DevelopTopic0");
        Assert.Equal("x1", Text("majorVal"));
    }

    /// <summary>
    /// Closes the message box, whole or typing, with Return.
    /// </summary>
    public static void CloseMessages()
    {
        for (int i = 0; i < 20 && Shown("MessageBox"); i++)
        {
            Press(KeyCode.Return);
        }
    }
}
