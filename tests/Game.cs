// Test helper: a fresh world and PlayerPrefs file, then the game started through the host's own
// code (its scenes and its commands), as a user starts it.
using System;
using System.IO;
using UnityEngine;

public static class Game
{
    /// <summary>
    /// Clears the engine and the game's plain singletons; with a new prefs file this is a first run.
    /// toMain taps the intro's start button and waits until "main" is up.
    /// </summary>
    public static Shell Start(string prefs = null, bool toMain = true, int seed = 1)
    {
        EngineHost.Reset();
        EngineHost.Seed = seed;
        EngineHost.PrefsPath = prefs ?? NewPrefs();
        foreach (var t in typeof(Main).Assembly.GetTypes())
        {
            if (!t.IsClass || t.IsAbstract || t.ContainsGenericParameters || t.GetConstructor(Type.EmptyTypes) == null)
                continue;
            typeof(Singleton<>).MakeGenericType(t).GetField("instance",
                System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).SetValue(null, null);
        }
        var shell = new Shell();
        shell.Run("step 1");
        if (toMain)
        {
            shell.Run("click StartBtn");
            shell.Run("step 2.5");
        }
        return shell;
    }

    public static string NewPrefs() => Path.Combine(Path.GetTempPath(), "kick-" + Guid.NewGuid().ToString("N") + ".prefs");

    public static T Find<T>(string path) where T : Component => Shell.Find(path).GetComponent<T>();
}
