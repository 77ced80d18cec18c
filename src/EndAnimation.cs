/*
 * Plays the ending as a timed coroutine that swaps through three sprites between black-mask pulses
 * with named sounds and stops the background music for the sequence. It then restarts the music,
 * returns to the start panel, shows an interstitial ad and deactivates itself. Awake registers the
 * static Instance and hides the object, so ShowEndAnimation must reactivate it before the
 * coroutine can run.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
public class EndAnimation : MonoBehaviour
{
    public static EndAnimation Instance;

    public Sprite[] endSprite;

    private Image image;
    private void Awake()
    {
        image = GetComponent<Image>();
        Instance = this;
        gameObject.SetActive(false);
    }

    public void ShowEndAnimation()
    {
        gameObject.SetActive(true);
        StartCoroutine(Show());
    }

    /// <summary>
    /// Runs about 8 seconds in all (1.5 + 1 + 1.5 + 1 + 3) and reads endSprite[0] to [2], so the
    /// array needs at least three sprites.
    /// </summary>
    IEnumerator Show()
    {
        AudioManager.Instance.GetPlayByName("心跳");
        image.sprite = endSprite[0];
        AudioManager.Instance.StopBG();
        BlackMask.Instance.Show(1f);
        yield return new WaitForSeconds(1.5f);
        BlackMask.Instance.Hide(1f);
        yield return new WaitForSeconds(1f);
        image.sprite = endSprite[1];
        BlackMask.Instance.Show(1f);
        yield return new WaitForSeconds(1.5f);
        BlackMask.Instance.Hide(1f);
        yield return new WaitForSeconds(1f);
        image.sprite = endSprite[2];
        BlackMask.Instance.Show(2f);
        AudioManager.Instance.GetPlayByName("惊悚音效");
        yield return new WaitForSeconds(3f);
        AudioManager.Instance.PlayBG();
        UIManager.Instance.ChangeShowPanel(UIManager.StartPanelName);
        AdmobInterface.instance.ShowInterstitialIE();
        gameObject.SetActive(false);
    }
}
