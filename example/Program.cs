using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The host's part: loads scene 0 as the game starts, then reads one command a line:
/// "Type.Method [int]" presses a button (a public method of the active component of that type),
/// "Name.SetActive 0|1" is a button that shows or hides a panel, "wait SECONDS" lets the game run,
/// "quit" quits. After each command it prints what the player sees.
/// </summary>
public static class Program
{
    public static void Main(string[] args)
    {
        Scenes.Register();
        string seed = Environment.GetEnvironmentVariable("RANDOM_SEED");
        if (seed != null) UnityEngine.Random.InitState(int.Parse(seed));
        Host.LoadScene(0);
        Host.Step(1f / 60f);
        Report("start");
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            line = line.Trim();
            if (line.Length == 0 || line.StartsWith("#")) continue;
            if (line == "quit") break;
            try { Command(line); }
            catch (Exception e) { Console.WriteLine("error: " + e.GetBaseException().Message); }
            Report(line);
        }
        Host.Quit();
        Console.WriteLine("quit: prefs saved");
    }

    public static void Command(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words[0] == "wait")
        {
            Host.Run(float.Parse(words[1], CultureInfo.InvariantCulture));
            return;
        }
        string[] parts = words[0].Split('.');
        object[] arguments = words.Skip(1).Select(w => (object)int.Parse(w)).ToArray();
        if (parts[1] == "SetActive")
        {
            GameObject panel = Scenes.panels.First(p => p != null && p.name == parts[0]);
            panel.SetActive((int)arguments[0] != 0);
        }
        else
        {
            Component target = Host.Find(parts[0]) ?? throw new Exception("no active " + parts[0]);
            MethodInfo method = target.GetType().GetMethod(parts[1], BindingFlags.Public | BindingFlags.Instance);
            object result = method.Invoke(target, arguments);
            if (result is System.Collections.IEnumerator routine) ((MonoBehaviour)target).StartCoroutine(routine);
        }
        Host.Step(1f / 60f);
    }

    static void Report(string command)
    {
        Console.WriteLine("> " + command);
        Console.WriteLine("  scene " + Host.activeScene + ", time " + Time.time.ToString("0.00", CultureInfo.InvariantCulture) + ", timeScale " + Time.timeScale);
        var texts = Host.Live().Where(go => go.activeInHierarchy)
            .SelectMany(go => go.GetComponents<Component>())
            .Select(c => c is Text t ? t.gameObject.name + "=" + t.text : c is TextMesh m ? m.gameObject.name + "=" + m.text : null)
            .Where(s => s != null);
        Console.WriteLine("  texts: " + string.Join(", ", texts));
        Console.WriteLine("  panels: " + string.Join(", ", Scenes.panels.Where(p => p != null && p.activeInHierarchy).Select(p => p.name)));
        Console.WriteLine("  prefs: " + string.Join(", ", PlayerPrefs.All.Select(kv => kv.Key + "=" + kv.Value)));
    }
}
