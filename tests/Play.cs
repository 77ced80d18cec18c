using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test plays the main scene afresh, with a PlayerPrefs file of its own and the console's output kept.
public abstract class Play
{
    /// <summary>
    /// One file serves every test, which works only because the assembly attribute above runs tests
    /// one at a time.
    /// </summary>
    static readonly string prefsFile = Path.Combine(Path.GetTempPath(), "escape-room-tests.json");
    readonly StringWriter log = new StringWriter();
    protected GameObject canvas;

    protected Play()
    {
        File.Delete(prefsFile);
        Engine.DevelopmentBuild = false;
        // Output is captured before the scene loads, so sounds played at start show up in Heard.
        Console.SetOut(log);
        Load();
    }

    // A start of the program: the scene is loaded and the saves read again from their file.
    void Load()
    {
        Engine.Clear();
        // The path is set before the scene loads so its scripts read this test's saves.
        PlayerPrefs.path = prefsFile;
        canvas = MainScene.Load();
        Engine.Frame();
    }

    protected void Restart()
    {
        Engine.Quit();
        Load();
    }

    protected GameObject Find(string path) => canvas.transform.Find(path).gameObject;
    protected T Get<T>(string path) => Find(path).GetComponent<T>();
    protected bool Shown(string path) => Find(path).activeSelf;
    /// <summary>
    /// Null when the dialog is hidden, not its stale text.
    /// </summary>
    protected string DialogText => Shown("Dialog") ? Get<Text>("Dialog").text : null;

    // What was printed (sounds, ads) since the last call.
    protected string Heard()
    {
        string heard = log.ToString();
        log.GetStringBuilder().Clear();
        return heard;
    }

    protected void Click(string path) => Engine.Click(Find(path));

    protected void Equip(int id)
    {
        Knapsack.Instance.GetItemByID(id);
        Knapsack.Instance.EquipItem();
    }

    // A script on a new object of the canvas, its fields set before its Awake, as the scene would have it.
    protected T Add<T>(string name, Action<T> set = null) where T : Component, new()
    {
        GameObject go = Obj(name);
        go.AddComponent<Image>();
        T script = go.AddComponent<T>();
        // Obj leaves the object inactive, so Awake waits until SetActive below.
        set?.Invoke(script);
        go.SetActive(true);
        return script;
    }

    protected GameObject Obj(string name, Transform parent = null, bool active = false) => MainScene.Child(name, parent ?? canvas.transform, active);
    protected static AudioClip Clip(string name) => new AudioClip { name = name };
}
