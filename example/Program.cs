using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// The start: does what the Unity player would. It starts the player loop, builds the lobby
/// scene's root objects (and the HTTP test screen), the play scene's when the game goes there,
/// runs frames and passes on what the player
/// does, read a line at a time from standard input:
///   tap PATH        taps an object (SendMessage "OnClick"), e.g. tap Lobby/CatcherButton
///   press CAPTION   presses a GUI button       wait SECONDS   lets game time pass
///   show            prints what the screens show                quit   stops
///   console LINE    types a line into the developers' console, e.g. console dmgrate 50
/// Everything the scripts log is printed. The game server is the one the setting names
/// (src/Resources/ServerSetting.json).
/// </summary>
public static class Program
{
    public static int Main(string[] args)
    {
        Dictionary<string, string> options = Options(args);
        Application.logMessageReceived += (message, stack, type) => Console.WriteLine("[" + type + "] " + message);

        string address = Get(options, "--address", Delta.Net.Connection.Servers["Game"].TrimEnd('/') + "/");
        Scene.BuildHttpTestScreen(address, Get(options, "--urls", "login,userinfo,iteminfo").Split(','), Get(options, "--web-test", address));
        Scene.BuildLobby();
        UnityEngine.SceneManagement.SceneManager.sceneLoaded += (scene, mode) =>
        {
            Console.WriteLine("[Scene] " + scene.name + ", stage " + Global.playStageIndex);
            if (scene.name == "GamePlay")
                Scene.BuildPlay();
        };
        Settle();

        string line;
        while ((line = Console.ReadLine()) != null)
        {
            line = line.Trim();
            Console.WriteLine("> " + line);
            if (line == "quit")
                break;
            if (line == "show")
                Show();
            else if (line.StartsWith("tap "))
                Tap(line.Substring(4));
            else if (line.StartsWith("press "))
                GUI.Press(line.Substring(6));
            else if (line.StartsWith("console "))
            {
                // As in the player, what a command throws is logged and the game goes on.
                try
                {
                    Console.WriteLine(Wenzil.Console.ConsoleCommands.Execute(line.Substring(8)));
                }
                catch (Exception e)
                {
                    Debug.LogException(e);
                }
            }
            else if (line.StartsWith("wait "))
                Wait(float.Parse(line.Substring(5)));
            else if (line.Length > 0)
                Console.WriteLine("unknown command: " + line);
            Settle();
        }
        return 0;
    }

    /// <summary>Runs a second of frames at the player's pace, so answers from the network arrive.</summary>
    static void Settle()
    {
        for (int i = 0; i < 30; i++)
        {
            PlayerLoop.Frame();
            System.Threading.Thread.Sleep(33);
        }
    }

    static void Wait(float seconds)
    {
        float until = Time.time + seconds;
        PlayerLoop.RunUntil(() => Time.time >= until, 60f);
    }

    static void Tap(string path)
    {
        GameObject go = GameObject.Find(path);
        if (go == null)
            Console.WriteLine("nothing to tap at " + path);
        else
            go.SendMessage("OnClick");
    }

    /// <summary>Prints the active objects, each with the text, sprite or picture it shows.</summary>
    static void Show()
    {
        foreach (GameObject root in Roots())
            Show(root.transform, "");
    }

    static IEnumerable<GameObject> Roots()
    {
        return UnityEngine.Object.FindObjectsOfType<Transform>().Where(t => t.parent == null).Select(t => t.gameObject);
    }

    static void Show(Transform t, string indent)
    {
        if (!t.gameObject.activeSelf)
            return;
        string shown = "";
        UILabel label = t.GetComponent<UILabel>();
        if (label != null)
            shown += " \"" + label.text + "\"";
        UISprite sprite = t.GetComponent<UISprite>();
        if (sprite != null)
            shown += " sprite:" + sprite.spriteName;
        UITexture texture = t.GetComponent<UITexture>();
        if (texture != null && texture.mainTexture != null)
            shown += " picture:" + texture.mainTexture.name;
        AudioSource audio = t.GetComponent<AudioSource>();
        if (audio != null && audio.isPlaying)
            shown += " playing:" + audio.clip.name + (audio.mute ? " (muted)" : "");
        Console.WriteLine(indent + t.gameObject.name + shown);
        for (int i = 0; i < t.childCount; i++)
            Show(t.GetChild(i), indent + "  ");
    }

    static Dictionary<string, string> Options(string[] args)
    {
        Dictionary<string, string> options = new Dictionary<string, string>();
        for (int i = 0; i + 1 < args.Length; i += 2)
            options[args[i]] = args[i + 1];
        return options;
    }

    static string Get(Dictionary<string, string> options, string key, string fallback)
    {
        return options.TryGetValue(key, out string value) ? value : fallback;
    }
}
