/*
 * The start screen. It switches between a New Game and a Continue button using the "hasSave"
 * PlayerPrefs flag, and opens the game, the shop or the system panel.
 */
using UnityEngine;
using UnityEngine.UI;

public class StartPanel : BasePanel
{
    public GameObject newGameButton;
    public GameObject continueGameButton;

    void Awake()
    {
        Load();
        
    }
   
    public void StartNewGame()
    {
        ScenesManager.Instance.OpenGameScene();
		AudioManager.Instance.GetPlayByName("click");
        // Marks that a save exists, so the next Awake shows Continue instead of New Game.
        PlayerPrefs.SetInt("hasSave", 1);
        SwitchStartAndContinue();
        // Looks the animation up by path under the root, so the game object must be named "Game".
        transform.root.Find("Game/StartAnimation").GetComponent<StartAnimation>().ShowStartAnimation();
        UIManager.Instance.HideAll();
        
    }

    public void ContinueGame()
    {
        ScenesManager.Instance.OpenGameScene();
		AudioManager.Instance.GetPlayByName("click");
        UIManager.Instance.HideAll();
    }

    public void SwitchStartAndContinue()
    {
        // Swaps whichever button is showing, so calling it twice restores the first state.
        if (newGameButton.activeSelf)
        {
            newGameButton.SetActive(false);
            continueGameButton.SetActive(true);
        }
        else
        {
            newGameButton.SetActive(true);
            continueGameButton.SetActive(false);
        }
    }

    public void ShowShop()
    {
		AudioManager.Instance.GetPlayByName("click");
		UIManager.Instance.ShowPanelByName (UIManager.ShopPanelName);
    }

    public void ShowSystem()
    {
		AudioManager.Instance.GetPlayByName("click");
		UIManager.Instance.ShowPanelByName (UIManager.SystemPanelName);
    }

    public void Load()
    {
        int hasSave = PlayerPrefs.GetInt("hasSave");
        if (hasSave == 1)
        {
            SwitchStartAndContinue();
        }
    }
}
