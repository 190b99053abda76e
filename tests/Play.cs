using System;
using System.IO;
using UnityEngine;

/// <summary>Opens a scene through the host's scene table, with clean preferences and a fixed sequence.</summary>
public static class Play
{
    public static T Open<T>(string scene, string lang = "EN") where T : MonoBehaviour
    {
        PlayerPrefs.DeleteAll();
        PlayerPrefs.SetString("LangID", lang);
        UnityEngine.Random.InitState(7);
        Time.timeScale = 1f;
        Host.Load(scene);
        Host.Run();
        return Host.Script<T>();
    }

    /// <summary>A tap, then the frames until no coroutine waits.</summary>
    public static void Tap(Action tap)
    {
        tap();
        Host.Run();
    }

    public static bool Playing(GameObject sound)
    {
        return sound.GetComponent<AudioSource>().isPlaying;
    }

    /// <summary>What the console shows while the commands run.</summary>
    public static string Console(params string[] commands)
    {
        TextWriter screen = System.Console.Out;
        StringWriter output = new StringWriter();
        System.Console.SetOut(output);
        try
        {
            foreach (string command in commands)
                Host.Do(command);
        }
        finally
        {
            System.Console.SetOut(screen);
        }
        return output.ToString();
    }
}
