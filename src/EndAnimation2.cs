/*
 * Plays a knife ending under a masked screen with interaction stopped. It shows a black backdrop
 * and a background image, then the knife-light animation and blood with their clips, before
 * returning to the start panel with an interstitial ad. Awake caches the children black, bg,
 * kniftlight and blood by name, so all four must exist under this object.
 */
using System.Collections;
using UnityEngine;
public class EndAnimation2 : MonoBehaviour
{
    public AudioClip clipk;
    public AudioClip clipb;
    public AudioClip clipj;
    public static EndAnimation2 Instance;
    private GameObject black;
    private GameObject bg;
    private UGUIAnimation kniftlight;
    private GameObject blood;
    private void Awake()
    {
        Instance = this;
        black = transform.Find("black").gameObject;
        bg = transform.Find("bg").gameObject;
        kniftlight = transform.Find("kniftlight").GetComponent<UGUIAnimation>();
        blood = transform.Find("blood").gameObject;
    }

    public void ShowEndAnimation()
    {
        StartCoroutine(Show());
    }
    private void Update() 
    {
        // Pressing Z also starts the sequence from any frame.
        if(Input.GetKeyDown(KeyCode.Z))
        {
            ShowEndAnimation();
        }
    }
    IEnumerator Show()
    {
        // Music mute is set false here and true at the end; the blood stays visible for 1.3
        // seconds after it appears.
        AudioManager.Instance.SetMuteMusic(false);
        BlackMask.Instance.StopInteractable();
        BlackMask.Instance.Show();
        black.SetActive(true);
        bg.SetActive(true);
        AudioManager.Instance.GetPlayByAudioClip(clipj);
        yield return new WaitForSeconds(2f);
        bg.SetActive(false);
        kniftlight.DoAnim();
        AudioManager.Instance.GetPlayByAudioClip(clipk);
        yield return new WaitForSeconds(0.3f);
        blood.SetActive(true);
        AudioManager.Instance.GetPlayByAudioClip(clipb);
        yield return new WaitForSeconds(0.3f);
        yield return new WaitForSeconds(1f);
        blood.SetActive(false);
        black.SetActive(false);

        UIManager.Instance.ChangeShowPanel(UIManager.StartPanelName);
        AdmobInterface.instance.ShowInterstitialIE();
        AudioManager.Instance.SetMuteMusic(true);
        BlackMask.Instance.RestoreInteractable();
    }
}
