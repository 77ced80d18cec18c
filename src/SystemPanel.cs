/*
 * An in-game settings panel. It toggles music and sound mute, returns to the start screen, resumes
 * the game, opens the shop, and can reset all progress. The hasAudio and hasMusic flags follow
 * each mute toggle, so the matching close icon shows while that channel is off.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class SystemPanel : BasePanel
{

    public GameObject Gameperfab;

    GameObject audioCloseImage;
    GameObject musicCloseImage;
    /// <summary>
    /// Both start true, so the icons assume sound and music are on when the panel wakes.
    /// </summary>
    bool hasAudio = true;
    bool hasMusic = true;

    void Awake()
    {
        audioCloseImage = transform.Find("audioBg/close").gameObject;
        musicCloseImage = transform.Find("musicBg/close").gameObject;
        Hide();
    }

    public void OnClickMuteMusic()
    {
        AudioManager.Instance.GetPlayByName("click");
		AudioManager.Instance.SetMuteMusic();
        hasMusic = !hasMusic;
        if (hasMusic)
        {
            musicCloseImage.SetActive(false);
        }
        else
        {
            musicCloseImage.SetActive(true);
        }
        
    }

    public void OnClickMuteAudio()
    {
        AudioManager.Instance.GetPlayByName("click");
        AudioManager.Instance.SetAudioMute();
        hasAudio = !hasAudio;
        if (hasAudio)
        {
            audioCloseImage.SetActive(false);
        }
        else
        {
            audioCloseImage.SetActive(true);
        }
    }

    public void BackToStart()
    {
		AudioManager.Instance.GetPlayByName("click");
        UIManager.Instance.ChangeShowPanel(UIManager.StartPanelName);
        ScenesManager.Instance.CloseGameScene();
    }

    public void ShowShop()
    {
		AudioManager.Instance.GetPlayByName("click");
		UIManager.Instance.ShowPanelByName (UIManager.ShopPanelName);
    }

    public void ContinueGame()
    {
		AudioManager.Instance.GetPlayByName("click");
        ScenesManager.Instance.OpenGameScene();
        Hide();
    }

    public void OnClickExit()
    {
        AudioManager.Instance.GetPlayByName("click");
        Hide();
    }

    public void Reset()
    {
        // The old game object is destroyed and the saved data wiped before a fresh copy of
        // Gameperfab replaces it.
        GameObject oldGo = GameObject.FindGameObjectWithTag("MainGame");
        Destroy(oldGo);
        PlayerPrefs.DeleteAll();
        Knapsack.Instance.Clear();
        GameObject game = Instantiate(Gameperfab, this.transform.root, false);
        // Named "Game" and placed first among the root's children, so path lookups such as
        // StartPanel's "Game/StartAnimation" find it.
        game.name = "Game";
        game.transform.SetAsFirstSibling();
        BlackMask.Instance.Show();
        UIManager.Instance.ChangeShowPanel(UIManager.StartPanelName);
        // Flips the start buttons, which shows New Game only if Continue was showing.
        UIManager.Instance.SwitchStartAndContinue();
        GameManager.Instance.SavetTipsCount();
    }

  
}
