using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Base of every test: a fresh player (no objects, clock at zero), its own persistent-data
/// folder, and the log lines the scripts write.
/// </summary>
public abstract class EngineTest : IDisposable
{
    protected readonly List<string> Logs = new List<string>();
    protected readonly string DataPath = Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid().ToString("N"));

    /// <summary>The clock in Unix seconds, as the server's catcher times are.</summary>
    protected static int Now { get { return (int)DateTimeOffset.UtcNow.ToUnixTimeSeconds(); } }

    protected EngineTest()
    {
        PlayerLoop.Reset();
        Global.account = new Account();
        Global.myInventory = new Inventory();
        Global.fishingSlot = new FishingSlot();
        Global.accountPrefs = new AccountPrefs();
        Global.LastContestKey = null;
        ValuePotionManager.trackedEvents.Clear();
        NewPlayerSession();
        Environment.SetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH", DataPath);
        Application.logMessageReceived += OnLog;
    }

    void OnLog(string message, string stack, LogType type)
    {
        lock (Logs)
            Logs.Add(type + ": " + message);
    }

    /// <summary>Forgets the plain singletons, as a restarted game would.</summary>
    protected static void NewPlayerSession()
    {
        typeof(kSingleton<LobbyNewActiveDataManager>).GetField("instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
    }

    protected bool Logged(string text)
    {
        lock (Logs)
            return Logs.Exists(l => l.Contains(text));
    }

    protected static void Until(Func<bool> condition)
    {
        Assert.True(PlayerLoop.RunUntil(condition, 10f), "timed out");
    }

    public virtual void Dispose()
    {
        Application.logMessageReceived -= OnLog;
        PlayerLoop.Reset();
    }
}
