using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The game keeps statics, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts from an empty engine, with the levels of the example registered.</summary>
public abstract class HostTest
{
    protected HostTest()
    {
        Host.Reset();
        Host.Scene("menu", null);
        Host.Scene("garage", null);
        Host.Scene("buildings", Scenes.Race);
        ScoreSystem.GameEnd = false;
        GUIElements.DisableMe = false;
        Indexer.index = 0;
    }

    protected static GameObject Make(string name, Transform parent = null, string tag = "Untagged") { return Scenes.Make(name, parent, tag); }

    protected static T Add<T>(GameObject go, Action<T> set = null) where T : Component { return Scenes.Add(go, set); }

    protected static WheelCollider[] Wheels(GameObject car)
    {
        return Enumerable.Range(0, 4).Select(i => Add<WheelCollider>(Make("W" + i, car.transform))).ToArray();
    }

    /// <summary>How many live, untagged copies of the named prefab there are.</summary>
    protected static int Clones(string name) { return GameObject.FindGameObjectsWithTag("Untagged").Count(g => g.name == name + "(Clone)"); }

    protected static void Steps(float seconds, float dt = 0.02f)
    {
        for (int i = 0; i < Math.Round(seconds / dt); i++) Host.Step(dt);
    }

    /// <summary>What the game prints while the action runs.</summary>
    protected static string Output(Action action)
    {
        TextWriter old = Console.Out;
        var writer = new StringWriter();
        Console.SetOut(writer);
        try { action(); }
        finally { Console.SetOut(old); }
        return writer.ToString();
    }

    /// <summary>Loads "buildings" and runs its first frame; returns the spawned car.</summary>
    protected static PlayerCar_Script1 LoadRace()
    {
        Host.Load("buildings");
        Host.Step();
        return GameObject.FindWithTag("Player").GetComponent<PlayerCar_Script1>();
    }

    /// <summary>GameData and AdManager as a scene holds them, the manager tagged Admanager.</summary>
    protected static GameObject AdManagerObject()
    {
        GameObject ads = null;
        Host.Build(() =>
        {
            Add<GameData>(Make("GameData"), g => g.NOADS_ID = "no_ads");
            ads = Make("AdManager", null, "Admanager");
            Add<AdManager>(ads);
        });
        return ads;
    }
}
