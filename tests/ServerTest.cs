using System;
using System.Collections;
using System.IO;

/// <summary>
/// A test against the stand-in game server, started in-process on a free port with the sample
/// player; the game's server setting points at it.
/// </summary>
public abstract class ServerTest : EngineTest
{
    protected readonly GameServer Server = new GameServer(Path.Combine(AppContext.BaseDirectory, "sample-player.json"));

    protected ServerTest()
    {
        Server.Start(LocalHttp.FreePort());
        Delta.Net.Connection.Servers["Game"] = Server.Url;
    }

    /// <summary>Runs a routine as a coroutine until it ends.</summary>
    protected static void Run(IEnumerator routine)
    {
        bool finished = false;
        Delta.Net.Connection.Instance.StartCoroutine(Wrap(routine, () => finished = true));
        Until(() => finished);
    }

    static IEnumerator Wrap(IEnumerator routine, Action done)
    {
        yield return routine;
        done();
    }

    public override void Dispose()
    {
        Server.Dispose();
        base.Dispose();
    }
}
