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

    protected static GameObject Find(string name)
    {
        return GameObject.Find(name);
    }

    protected static string Text(string name)
    {
        return Find(name).GetComponent<Text>().text;
    }
}
