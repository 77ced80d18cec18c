// The start: does the engine's part for the game. It loads the main scene, runs its frames and hands on
// the player's input, one command a line from standard input:
//   click PATH                 a left click on the object at PATH (from the canvas, as Game/s1/door)
//   press PATH METHOD [ARG]    what a UI button does: calls that public method of the object's script
//   key K                      that key down for one frame
//   wait SECONDS               runs the frames of that time
// Started with --development, it plays a development build.
// After each it prints what the player sees; at the end of its input it quits, as the engine does.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

// Set before the first frame, so Start already sees the build type.
Engine.DevelopmentBuild = args.Contains("--development");
GameObject canvas = MainScene.Load();
// One frame runs first, so every script has had Start before the first Show.
Engine.Frame();
Show();
string line;
while ((line = Console.ReadLine()) != null)
{
    string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    if (words.Length == 0)
        continue;
    Console.WriteLine("> " + line);
    // Paths are taken from the canvas; an unknown path leaves target null, and click or press then
    // print the usage line.
    GameObject target = words.Length > 1 ? canvas.transform.Find(words[1])?.gameObject : null;
    bool known = true;
    // Key names ignore case, so key k works; a bad key name or number throws and ends the run.
    // Wait rounds to 1/30 s frames: wait 0.1 runs 3.
    if (words[0] == "click" && target != null)
        Engine.Click(target);
    else if (words[0] == "press" && target != null && words.Length > 2)
        known = Press(target, words[2], words.Skip(3).FirstOrDefault());
    else if (words[0] == "key" && words.Length > 1)
        Engine.Press(Enum.Parse<KeyCode>(words[1], true));
    else if (words[0] == "wait" && words.Length > 1)
        Engine.Run(float.Parse(words[1], CultureInfo.InvariantCulture));
    else
        known = false;
    if (!known)
    {
        Console.WriteLine("?  click PATH | press PATH METHOD [ARG] | key K | wait SECONDS");
        continue;
    }
    // The extra frame lets Update answer the command; key has already run a frame of its own.
    Engine.Frame();
    Show();
}
Engine.Quit();

// False when the object has no such method; a button under a blocked raycast does nothing.
bool Press(GameObject go, string method, string arg)
{
    var script = go.GetComponent<MonoBehaviour>();
    // The first public method with that name and argument count wins; ARG is converted to its
    // parameter type, and a bad one throws.
    var call = script?.GetType().GetMethods().FirstOrDefault(m => m.Name == method && m.GetParameters().Length == (arg == null ? 0 : 1));
    // A blocked button still counts as known, so the frame still runs and prints.
    if (call != null && Engine.Hit(go))
        call.Invoke(script, arg == null ? null : new[] { Convert.ChangeType(arg, call.GetParameters()[0].ParameterType, CultureInfo.InvariantCulture) });
    return call != null;
}

IEnumerable<GameObject> Shown(GameObject go) =>
    Enumerable.Range(0, go.transform.childCount).Select(i => go.transform.GetChild(i).gameObject).Where(child => child.activeSelf);

string Describe(GameObject go) =>
    go.name + (Shown(go).Any() ? " (" + string.Join(", ", Shown(go).Select(Describe)) + ")" : "");

void Show()
{
    var seen = new List<string>();
    foreach (var go in Shown(canvas).Where(go => go.GetComponent<BasePanel>() != null))
        seen.Add("panel: " + Describe(go));
    foreach (var go in Shown(canvas.transform.Find("Game").gameObject))
        seen.Add("room: " + Describe(go));
    GameObject dialog = canvas.transform.Find("Dialog").gameObject;
    if (dialog.activeSelf)
        seen.Add("dialog: " + dialog.GetComponent<Text>().text);
    foreach (var go in Shown(canvas.transform.Find("Knapsack/ItemBg").gameObject))
    {
        var item = go.GetComponent<ItemUI>();
        // A tint below full red marks the selected item.
        bool selected = go.GetComponent<Image>().color.r < 1;
        seen.Add("item: " + LocalizationManager.Instance.GetValue(item.item.nameKey) + (selected ? " (selected)" : ""));
    }
    Console.WriteLine("   " + string.Join(" | ", seen));
}
