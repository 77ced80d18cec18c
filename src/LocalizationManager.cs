/*
 * Loads a tab-separated translation table once in Awake, one row per key, and serves the string or
 * font of the selected language by its column index.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class LocalizationManager : MonoBehaviour
{
    public static LocalizationManager Instance;
    public LanguageType languageType;
    [Tooltip("每种语言的字体,按LanguageType的顺序")]
    public Font[] fonts;
    //key对应的一行: key, 中文, English, 日本語
    Dictionary<string, string[]> valueDic = new Dictionary<string, string[]>();

    void Awake()
    {
        Instance = this;
        string text = Resources.Load<TextAsset>("Localization").text;
        foreach (var line in text.Trim().Split('\n'))
        {
            string[] values = line.Trim().Split('\t');
            valueDic.Add(values[0], values);
        }
    }

    public string GetValue(string key)
    {
        // Column 0 holds the key, so language n reads column n+1; a missing key gives a null row,
        // and indexing it throws.
        return valueDic.GetValue(key)[(int)languageType + 1];
    }

    public void SetFont(Text text)
    {
        text.font = fonts[(int)languageType];
    }
}
