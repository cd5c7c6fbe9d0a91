using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The start: does what the Unity player would. It starts the player loop, builds the scene's
/// root objects, runs frames and passes on what the player does, read a line at a time from
/// standard input:
///   press CAPTION   presses a GUI button      wait SECONDS   lets game time pass
///   quit            stops
/// Everything the scripts log is printed.
/// </summary>
public static class Program
{
    public static int Main(string[] args)
    {
        Dictionary<string, string> options = Options(args);
        Application.logMessageReceived += (message, stack, type) => Console.WriteLine("[" + type + "] " + message);

        string address = Get(options, "--address", "http://127.0.0.1:8710/");
        Scene.BuildHttpTestScreen(address, Get(options, "--urls", "login,userinfo,iteminfo").Split(','), Get(options, "--web-test", address));
        PlayerLoop.RunFrames(2);

        string line;
        while ((line = Console.ReadLine()) != null)
        {
            line = line.Trim();
            Console.WriteLine("> " + line);
            if (line == "quit")
                break;
            if (line.StartsWith("press "))
            {
                GUI.Press(line.Substring(6));
                PlayerLoop.RunUntil(() => false, 1f);
            }
            else if (line.StartsWith("wait "))
            {
                float until = Time.time + float.Parse(line.Substring(5));
                PlayerLoop.RunUntil(() => Time.time >= until, 60f);
            }
            else if (line.Length > 0)
            {
                Console.WriteLine("unknown command: " + line);
            }
        }
        return 0;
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
