// Stand-in for the Unity engine's assets and storage (PlayerPrefs, Resources, Sprite, AudioClip, Font,
// TextAsset) and its plain components (AudioSource, CanvasGroup, LineRenderer). The speaker's stand-in:
// an AudioSource that plays prints its clip's name.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;

namespace UnityEngine
{
    // Kept in a JSON file: PlayerPrefs.path, or the environment variable PLAYERPREFS_FILE, or playerprefs.json.
    // As in the engine, the file is written by Save and when the program quits.
    public static class PlayerPrefs
    {
        static string file;
        static Dictionary<string, string> prefs;

        public static string path
        {
            get => file;
            set
            {
                file = value;
                prefs = File.Exists(file) ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(file)) : new Dictionary<string, string>();
            }
        }

        static Dictionary<string, string> Prefs
        {
            get
            {
                if (prefs == null)
                    path = Environment.GetEnvironmentVariable("PLAYERPREFS_FILE") ?? "playerprefs.json";
                return prefs;
            }
        }

        public static int GetInt(string key) => int.TryParse(Prefs.GetValueOrDefault(key), out int value) ? value : 0;
        public static string GetString(string key) => Prefs.GetValueOrDefault(key, "");
        public static void SetInt(string key, int value) => SetString(key, value.ToString());

        public static void SetString(string key, string value) => Prefs[key] = value;
        public static void DeleteAll() => Prefs.Clear();
        public static void Save() => File.WriteAllText(file, JsonSerializer.Serialize(Prefs));
    }

    // Loads from the Resources folder beside the program; a Sprite only where its file exists.
    public static class Resources
    {
        public static T Load<T>(string path) where T : Object
        {
            string dir = Path.Combine(AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(path));
            string found = Directory.Exists(dir) ? Directory.GetFiles(dir, Path.GetFileName(path) + ".*").FirstOrDefault() : null;
            if (found == null)
                return null;
            Object asset = typeof(T) == typeof(TextAsset) ? new TextAsset { text = File.ReadAllText(found) } : new Sprite();
            asset.name = Path.GetFileName(path);
            return asset as T;
        }
    }

    public class TextAsset : Object
    {
        public string text { get; internal set; }
    }

    public class Sprite : Object { }

    public class AudioClip : Object { }

    public class Font : Object { }

    public class AudioSource : Component
    {
        public AudioClip clip;
        public bool mute, loop;
        public float volume = 1, pitch = 1;
        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = true;
            if (!mute)
                Debug.Log("♪ " + clip.name);
        }

        public void Stop() => isPlaying = false;
    }

    public class CanvasGroup : Component
    {
        public float alpha = 1;
        public bool blocksRaycasts = true;
    }

    public class LineRenderer : Component
    {
        internal readonly Vector3[] positions = new Vector3[2];
        public Color startColor, endColor;
        public void SetPosition(int index, Vector3 position) => positions[index] = position;
    }
}
