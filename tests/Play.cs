using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;

/// <summary>Drives the example host as a player would, from a new game with nothing saved.</summary>
public abstract class Play
{
    protected Play()
    {
        PlayerPrefs.DeleteAll();
        PlayerPrefs.Save();
        Host.Start();
    }

    protected static void Run(params string[] lines)
    {
        foreach (var line in lines)
        {
            Host.Run(line);
        }
    }

    /// <summary>Runs the lines and returns what they logged, the Android side's calls among it.</summary>
    protected static string Log(params string[] lines)
    {
        var console = Console.Out;
        var log = new StringWriter();
        Console.SetOut(log);
        try
        {
            Run(lines);
        }
        finally
        {
            Console.SetOut(console);
        }
        return log.ToString();
    }

    protected static GameObject Find(string name)
    {
        return GameObject.Find(name);
    }

    protected static string Text(string name)
    {
        return Find(name).GetComponent<Text>().text;
    }

    protected static string Sprite(string name)
    {
        return Find(name).GetComponent<Image>().sprite?.name;
    }
}
