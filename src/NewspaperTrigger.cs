/*
 * Collects pictures with items. A click uses and destroys the first item from idArray that the
 * knapsack holds and shows the picture with the same index. Once every picture is shown, it plays
 * the clip again, adds SimpleDrag, opens and shows an interstitial ad. Progress is saved as one
 * digit per picture.
 */
using UnityEngine;
using UnityEngine.UI;
public class NewspaperTrigger : BaseTrigger
{

    public GameObject[] pictureArray;
    public int[] idArray;

    private void Awake()
    {
        if(GameManager.save)
        {
           Load();
        }
    }

    protected override void OnClick()
    {
        for(int i = 0; i < idArray.Length;i++)
        {
            if(Knapsack.Instance.UserAndDestory(idArray[i]))
            {
                pictureArray[i].SetActive(true);
                AudioManager.Instance.GetPlayByAudioClip(Clip);
                Check();
                break;
            }
        }
        
    }
    private void Check()
    {
        // Saves before the completeness test so partial progress survives a reload.
        Save();
        foreach (var item in pictureArray)
        {
            if(!item.activeSelf)
            {
                return;
            }
        }
        OnOpen();
    }

    protected override void OnOpen()
    {
        AudioManager.Instance.GetPlayByAudioClip(Clip);
        gameObject.AddComponent<SimpleDrag>();
        BaseOpen();
        AdmobInterface.instance.ShowInterstitialIE();
    }

    protected override void Save()
    {
        string str = string.Empty;
        for(int i = 0;i<pictureArray.Length;i++)
        {
            if(pictureArray[i].activeSelf)
            {
                // Shown pictures write 1 and others 0, so showing the first and third of four
                // gives "1010".
                str += 1;
            }else
            {
                str += 0;
            }
        }
        PlayerPrefs.SetString("Trigger"+gameObject.name+ID,str);
    }

    protected override void Load()
    {
        string result = PlayerPrefs.GetString("Trigger"+gameObject.name+ID);
        if(result == string.Empty)
        {
            return;
        }
        for (int i = 0; i < result.Length; i++)
        {
            if(int.Parse(result[i].ToString()) == 1)
            {
                pictureArray[i].SetActive(true);
            }
            
        }
        // Only the exact string 1111, meaning four pictures shown, restores dragging on load.
        if(result == "1111")
        {
            gameObject.AddComponent<SimpleDrag>();
        }
    }
}
