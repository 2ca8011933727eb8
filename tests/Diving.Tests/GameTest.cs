using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts the game as example/ does, on a prefs file of the test's own, and drives it with commands.</summary>
public abstract class GameTest : IDisposable
{
    readonly string prefs = Path.Combine(Path.GetTempPath(), "diving-" + Guid.NewGuid() + ".txt");
    readonly TextWriter console = Console.Out;
    protected readonly StringWriter output = new StringWriter();

    protected GameTest()
    {
        Console.SetOut(output);
        Host.Reset();
        Host.SetPrefsFile(prefs);
    }

    public void Dispose()
    {
        Console.SetOut(console);
        File.Delete(prefs);
    }

    /// <summary>A saved timestamp, in the form GoldAward stores, from some minutes ago.</summary>
    protected static string MinutesAgo(int minutes)
    {
        return DateTime.Now.AddMinutes(-minutes).ToFileTime().ToString();
    }

    protected static Vecter3Position V
    {
        get { return Vecter3Position.Instance; }
    }

    protected static PlayerFlay Diver
    {
        get { return V.OBGmanager[0].GetComponent<PlayerFlay>(); }
    }

    protected void Boot(int seed = 1)
    {
        Game.Boot(seed, prefs);
    }

    /// <summary>Boots, then taps ButtonStart and waits until the race is live.</summary>
    protected void StartRace(int seed = 1)
    {
        Boot(seed);
        Do("wait 0.5", "tap ButtonStart", "wait 2.3");
    }

    protected void Do(params string[] commands)
    {
        foreach (string command in commands)
        {
            Game.Execute(command, output);
        }
    }

    protected static GameObject Find(string path)
    {
        return Host.Objects.Single(go => ("/" + Host.PathOf(go)).EndsWith("/" + path));
    }

    protected static bool Shown(string path)
    {
        return Find(path).activeInHierarchy;
    }

    protected static string Text(string path)
    {
        return Find(path).GetComponent<UILabel>().text;
    }

    protected static string Sprite(string path)
    {
        return Find(path).GetComponent<UISprite>().spriteName;
    }

    /// <summary>Runs until the race is over or the seconds are up.</summary>
    protected static void RaceUntilOver(float seconds = 120)
    {
        for (int i = 0; i < seconds * 60 && Diver.isDead; i++)
        {
            Host.Step();
        }
    }
}
