/*
 * Plays a one-time overlay effect. On its first appearance it plays a clip, records in PlayerPrefs
 * that it has been shown, waits showLengthTime seconds and then fades out. On later appearances it
 * hides and deactivates at once. Awake adds the CanvasGroup that drives the fade and restores
 * hasShow from the saved key before Start runs, so Start's check already sees the saved state.
 */
using System.Collections;
using UnityEngine;
public class BaseBlackShadow : MonoBehaviour
{
    public float showLengthTime;
    public AudioClip clip;
    public bool hasShow = false;
    //闪烁效果的ID
    public int blackShadowSaveID;

    private CanvasGroup cg;
    
    private void Awake()
    {
        cg = gameObject.AddComponent<CanvasGroup>();
        cg.blocksRaycasts = false;
        if (GameManager.save)
        {
             Load();
        }
    }

    private void Start()
    {
        ShowDarkShadow();
    }

    protected virtual void ShowDarkShadow()
    {
        if (hasShow)
        {
            Hide();
            gameObject.SetActive(false);
        }
        else
        {
            AudioManager.Instance.GetPlayByAudioClip(clip);
            hasShow = true;
            Save();
            StartCoroutine(AutoClose());
        }
    }

    protected IEnumerator AutoClose()
    {
        yield return new WaitForSeconds(showLengthTime);
        // Each frame lowers alpha by 0.05, so a full fade from 1 takes about 20 frames.
        while(cg.alpha > 0)
        {
            cg.alpha -= 0.05f;
            yield return new WaitForEndOfFrame();
        }
        gameObject.SetActive(false);
    }

    protected void Save()
    {
        PlayerPrefs.SetInt("BlackShadow"+blackShadowSaveID,1);
    }

    protected void Load()
    {
        int result = PlayerPrefs.GetInt("BlackShadow"+blackShadowSaveID);
        if(result == 1)
        {
            hasShow = true;
        }
    }

    protected void Show()
    {
        cg.alpha = 1;
    }

    protected void Hide()
    {
        cg.alpha = 0;
    }
}
