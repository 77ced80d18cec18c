/*
 * Keeps the UI panels in a dictionary keyed by GameObject name. It hides them all at Awake and
 * then shows the start panel. Panels are shown or hidden by name, so the name constants must match
 * the GameObject names of the panels in panelArray.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIManager : MonoBehaviour
{

    [SerializeField]
    private BasePanel[] panelArray;
    public static UIManager Instance;
    public StartPanel startPanel;

    public const string StartPanelName = "StartPanel";
    public const string SystemPanelName = "SystemPanel";
    public const string ShopPanelName = "ShopPanel";

    Dictionary<string, BasePanel> panelDic = new Dictionary<string, BasePanel>();
    void Awake()
    {
        Instance = this;
        foreach (var panel in panelArray)
        {
            // A repeated panel name makes Dictionary.Add throw during Awake.
            panelDic.Add(panel.gameObject.name, panel);
            panel.Hide();
        }
        ChangeShowPanel(StartPanelName);
    }

    public BasePanel ShowPanelByName(string panelname)
    {
        // The mask is shown even when no panel matches the name; in that case null is returned.
        BlackMask.Instance.Show();
        BasePanel panel;
        panelDic.TryGetValue(panelname, out panel);
        if (panel != null)
        {
            panel.Show();
        }
        return panel;
    }

    public void HidePanelByName(string panelname)
    {

        BasePanel panel;
        panelDic.TryGetValue(panelname, out panel);
        if (panel != null)
        {
            panel.Hide();
        }
    }

    public void ChangeShowPanel(string panelname)
    {
        HideAll();
        ShowPanelByName(panelname);
    }

    public void HideAll()
    {
        foreach (var panel in panelArray)
        {
            panel.Hide();
        }
    }

    public void SwitchStartAndContinue()
    {
        startPanel.SwitchStartAndContinue();
    }

    public void ShowVideoAds()
    {

    }
}
