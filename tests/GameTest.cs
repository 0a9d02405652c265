using System;
using System.IO;
using UnityEngine;
using WellaroGames.SaveGameFree;
using WellaroGames.SaveGameFree.Types;
using Xunit;

// The engine stand-in keeps its state in statics.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test builds the example's scenes in a fresh save folder and plays through the example's commands.
/// </summary>
public abstract class GameTest : IDisposable
{
    protected GameTest()
    {
        SaveGame.SavePath = Directory.CreateTempSubdirectory().FullName;
        EngineLoop.Reset();
        Scenes.Register();
    }

    public void Dispose()
    {
        Directory.Delete(SaveGame.SavePath, true);
    }

    protected static void Start(string scene = "GamePlay")
    {
        EngineLoop.LoadScene(scene);
        EngineLoop.Frame(Program.FrameLength);
    }

    /// <summary>
    /// Quits, then starts the game anew on the same saves.
    /// </summary>
    protected static void Restart()
    {
        // Quit is sent before Reset, while the scene still exists. The save folder is kept, so the
        // following Start loads the same saves.
        EngineLoop.Broadcast("OnApplicationQuit");
        EngineLoop.Reset();
        Start();
    }

    protected static void Play(params string[] lines)
    {
        foreach (string line in lines)
        {
            Program.Run(line);
            // One frame after each command lets its effects run before the next command and before
            // any assert.
            EngineLoop.Frame(Program.FrameLength);
        }
    }

    protected static GameObject Find(string name)
    {
        return Scenes.Find(name);
    }

    protected static string Position(string name)
    {
        return Find(name).transform.position.ToString();
    }

    protected static string Scale(string name)
    {
        return Find(name).transform.localScale.ToString();
    }

    protected static string Saved(string identifier)
    {
        // An identifier with nothing saved gives "(-1.00, -1.00, -1.00)", which tests compare
        // against to show that no save exists.
        return ((Vector3)SaveGame.Load<Vector3Save>(identifier, new Vector3Save(-1f, -1f, -1f))).ToString();
    }

    protected static void SaveScale(string identifier, float scale)
    {
        SaveGame.Save(identifier, new Vector3Save(scale, scale, scale));
    }

    protected static string Logged(Action act)
    {
        TextWriter console = Console.Out;
        StringWriter log = new StringWriter();
        Console.SetOut(log);
        try
        {
            act();
        }
        finally
        {
            Console.SetOut(console);
        }
        return log.ToString();
    }
}
