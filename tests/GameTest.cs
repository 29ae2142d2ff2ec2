using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts the player afresh from empty PlayerPrefs, with the example's scenes, and drives
/// it with the example's button presses and frames.
/// </summary>
public abstract class GameTest : IDisposable
{
    protected GameTest()
    {
        PlayerPrefs.path = Path.Combine(Path.GetTempPath(), "runner-prefs-" + Guid.NewGuid() + ".txt");
        Debug.quiet = true;
        Screen.width = 1280;
        Screen.height = 720;
        UnityEngine.Random.InitState(7);
        UnityEngine.Advertisements.Advertisement.result = UnityEngine.Advertisements.ShowResult.Finished;
        Scenes.Register();
    }

    public void Dispose()
    {
        File.Delete(PlayerPrefs.path);
    }

    /// <summary>A new start of the game on the same prefs file.</summary>
    protected void Restart()
    {
        Host.Quit();
        Scenes.Register();
    }

    protected void Load(string scene, int seconds = 0)
    {
        Host.LoadScene(Enumerable.Range(0, 5).First(i => Host.SceneName(i) == scene));
        Host.Step(1f / 60f);
        Wait(seconds);
    }

    protected static void Wait(float seconds) { Host.Run(seconds); }
    protected static void Press(string command) { Program.Command(command); }
    protected static void Open(string panel) { Program.Command(panel + ".SetActive 1"); }
    protected static int Pref(string key) { return PlayerPrefs.GetInt(key); }
    protected static T One<T>() where T : UnityEngine.Object { return UnityEngine.Object.FindObjectOfType<T>(); }
    protected static GameObject Named(string name) { return Host.Live().Last(go => go.name == name); }
    protected static string TextOf(string name) { return Named(name).GetComponent<UnityEngine.UI.Text>().text; }

    protected static GameManager Game { get { return GameManager._GameManager; } }
    protected static GameObject Player { get { return GameManager._GameManager.obj; } }

    /// <summary>Moves a thing onto the player and lets a frame pass, as when the player runs into it.</summary>
    protected static void Touch(GameObject thing)
    {
        thing.transform.position = Player.transform.position;
        Host.Step(1f / 60f);
    }

    protected static GameObject Active<T>() where T : Component
    {
        return Host.Live().FirstOrDefault(go => go.activeInHierarchy && go.GetComponent<T>() != null);
    }
}
