/*
 * A letter lock in which each button i cycles its text slot through the characters of strArray[i].
 * After every press, the slots are joined and compared with each target string. A match applies a
 * tip, plays the open clip and blocks clicks for one second. It then shows the openArray entry
 * with the same index as the target, hides close and shows an interstitial ad.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class LettersBox : MonoBehaviour
{
    public int tipsID;
    [Tooltip("目标的字符串")]
    public string[] targetStrArray;
    public Text[] textList;
    [Tooltip("按键会顺序显示的字符")]
    public string[] strArray;
    public AudioClip clickClip;
    public AudioClip openClip;
    
    [Tooltip("当通过时去设置显示的物体")]
    public GameObject[] openArray;
    public GameObject close;
    private CanvasGroup cg;
    private int[] numList = new int[4];
    private void Start()
    {
        cg = gameObject.AddComponent<CanvasGroup>();
    }

    public void OnClick(int i)
    {
        AudioManager.Instance.GetPlayByAudioClip(clickClip);
        // The first press shows character 1, not 0: with "ABC", presses show B, C, A, B.
        numList[i]++;
        if(numList[i] == strArray[i].Length)
        {
            numList[i] = 0;
        }
        textList[i].text = (strArray[i])[numList[i]].ToString();
        StartCoroutine(Check());
    }

    IEnumerator Check()
    {
        string str = string.Empty;
        foreach (var item in textList)
        {
            str += item.text;
        }
        for(int i = 0;i<targetStrArray.Length;i++)
        {
            if(str == targetStrArray[i])
            {
                TipsManager.Instance.SetTipsById(tipsID);
                cg.blocksRaycasts = false;
                AudioManager.Instance.GetPlayByAudioClip(openClip);
                yield return new WaitForSeconds(1f);
                cg.blocksRaycasts = true;
                openArray[i].SetActive(true);
                close.SetActive(false);
                AdmobInterface.instance.ShowInterstitialIE();
                break;
            }
        }
    }
}
