using System;
using System.IO;
using UnityEngine;
using UnityEngine.Analytics;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// The engine stand-in is static, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts each test from a clean engine and save, and drives the game with the start's own
/// scenes and typed commands.
/// </summary>
public abstract class GameTest
{
    readonly StringWriter output = new StringWriter();

    protected GameTest()
    {
        EngineLoop.Reset();
        PlayerPrefs.DeleteAll();
        Console.SetOut(output);
    }

    // As the start does: scene 0 and its first frame.
    protected static void Boot()
    {
        Scenes.Register();
        SceneManager.LoadScene(0);
        EngineLoop.Run(EngineLoop.frameLength);
    }

    protected static void Menu()
    {
        Boot();
        Play("wait 2.2");
    }

    // Level number in mission 0, its description closed.
    protected static void Level(int number)
    {
        Menu();
        Play("MainMenu Play", "MissionsScreen SelectedMission 0", "LevelsScreen SelectedLevel " + number, "LevelsScreen LoadLevel", "wait 2.2", "LevelDescription ClosePanel");
    }

    protected static void Play(params string[] commands)
    {
        foreach (var command in commands)
        {
            Session.Execute(command);
        }
    }

    /// <summary>What was printed since the last call.</summary>
    protected string Printed()
    {
        string printed = output.ToString();
        output.GetStringBuilder().Clear();
        return printed;
    }

    protected static T Get<T>(string name)
    {
        return GameObject.Find(name).GetComponent<T>();
    }

    protected static string TextOf(string name)
    {
        return Get<Text>(name).text;
    }

    protected static bool Shown(string name)
    {
        return GameObject.Find(name) != null;
    }

    protected static bool Logged(string customEvent)
    {
        return Analytics.events.Contains(customEvent);
    }
}
