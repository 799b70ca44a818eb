using System;
using System.IO;
using System.Threading;
using LuaFramework;
using UnityEngine;
using Xunit;

// The scripts share static state (the scene, the Lua state, the SDK singletons): one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the game as the example does, on the example's scene, with a test's own Main.lua.
/// </summary>
static class TestGame
{
    public static void Start(string mainLua)
    {
        string dir = Path.Combine(Path.GetTempPath(), "game-tests", Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(Path.Combine(dir, "Lua"));
        File.WriteAllText(Path.Combine(dir, "Lua", "Main.lua"), mainLua);
        ExampleScene.Build(dir);
        Frames(2);
    }

    public static T Get<T>() where T : Component
    {
        return ExampleScene.Game.GetComponent<T>();
    }

    /// <summary>Calls the Lua function Test.name and gives its first result, if any.</summary>
    public static object Lua(string name, params object[] args)
    {
        object[] r = Util.CallMethod("Test", name, args);
        return r.Length > 0 ? r[0] : null;
    }

    public static void Frames(int n)
    {
        for (int i = 0; i < n; i++)
            ExampleScene.Step();
        Assert.Empty(EngineLoop.errors);
    }

    /// <summary>Steps frames until done holds, for at most five seconds.</summary>
    public static void Until(Func<bool> done)
    {
        DateTime end = DateTime.Now.AddSeconds(5);
        while (!done())
        {
            Assert.True(DateTime.Now < end, "timed out");
            Frames(1);
            Thread.Sleep(2);
        }
    }
}
