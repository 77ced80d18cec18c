/*
 * Plays an alternate ending that walks through two scenes under the black mask, showing a dialog
 * in each, then returns to the start panel and shows an interstitial ad. BlackMask interaction
 * stays stopped from the first step of the sequence until its last.
 */
using System.Collections;
using UnityEngine;
public class EndAnimation1 : MonoBehaviour
{
    public AudioClip clip;
    public static EndAnimation1 Instance;
    private GameObject ceiling;
    private void Awake()
    {
        Instance = this;
        ceiling = transform.Find("ceiling").gameObject;
    }

    public void ShowEndAnimation1()
    {
        StartCoroutine(Show());
    }

    IEnumerator Show()
    {
        ceiling.SetActive(true);
        BlackMask.Instance.StopInteractable();
        BlackMask.Instance.Show();
        Dialog.Instance.ShowDialogByKey("ZM5");
        yield return new WaitForSeconds(2.5f);
        BlackMask.Instance.ShowAndHide();
        // Each scene change waits until the mask reports IsBlock, so the switch happens while the
        // screen is covered.
        yield return new WaitUntil(BlackMask.Instance.IsBlock);
        ceiling.SetActive(false);
        ScenesManager.Instance.ChangeSceneNoMask("j2-1");
        Dialog.Instance.ShowDialogByKey("ZM4");
        yield return new WaitForSeconds(2.5f);
        BlackMask.Instance.ShowAndHide();
        yield return new WaitUntil(BlackMask.Instance.IsBlock);
        ScenesManager.Instance.ChangeSceneNoMask("s0");
        AudioManager.Instance.GetPlayByAudioClip(clip);
        yield return new WaitForSeconds(2f);
        BlackMask.Instance.ShowAndHide();
        yield return new WaitUntil(BlackMask.Instance.IsBlock);
        UIManager.Instance.ChangeShowPanel(UIManager.StartPanelName);
        AdmobInterface.instance.ShowInterstitialIE();
        BlackMask.Instance.RestoreInteractable();
    }
}
