/*
 * Keeps the hint count: Awake reads it from PlayerPrefs key TipsCount (0 when unset), and
 * SavetTipsCount writes it back.
 */
using UnityEngine;

public class GameManager : MonoBehaviour
{
    //是否开启存档
    public static bool save = true;
    public static GameManager Instance;
    //提示的次数
    public int tipsCount;

    void Awake()
    {
        Instance = this;
        tipsCount = PlayerPrefs.GetInt("TipsCount");
    }

    /// <summary>
    /// 保存提示的次数
    /// </summary>
    public void SavetTipsCount()
    {
        PlayerPrefs.SetInt("TipsCount", tipsCount);
    }
}
