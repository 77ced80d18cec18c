/*
 * Switches which one of a list of scene GameObjects is active, looking each up by GameObject name.
 * Start fills the name dictionary and deactivates every listed scene. The change methods hide the
 * current scene, show the requested one and remember it in _curScenes, so CloseGameScene and
 * OpenGameScene can later hide and restore that same scene.
 */
using UnityEngine;
using System.Collections.Generic;

public class ScenesManager : MonoBehaviour {

    [SerializeField]
    private GameObject _curScenes;
    public static ScenesManager Instance;
    public List<GameObject> _sceneList = new List<GameObject>();
    Dictionary<string, GameObject> sceneDic = new Dictionary<string, GameObject>();
    void Start()
    {
        Instance = this;
        foreach (var scene in _sceneList)
        {
            // Dictionary.Add throws on a repeated key, so each listed scene needs a unique name.
            sceneDic.Add(scene.name, scene);
            scene.SetActive(false);
        }
    }

    public void ReSetScenes()
    {
        // Only the list is cleared; the dictionary filled in Start keeps its entries.
        _sceneList.Clear();
    }


    public void ChangeScene(string name)
    {
        
        if( name == string.Empty)
        {
            return;
        }
        if (_curScenes != null)
        {
            _curScenes.SetActive(false);
        }
        BlackMask.Instance.Show();
        GameObject go = sceneDic.GetValue(name);
        _curScenes = go;
        go.SetActive(true);
    }
    public void ChangeSceneNoMask(string name)
    {

        if (name == string.Empty)
        {
            return;
        }
        if (_curScenes != null)
        {
            _curScenes.SetActive(false);
        }
        GameObject go = sceneDic.GetValue(name);
        _curScenes = go;
        go.SetActive(true);
    }

    public void CloseGameScene()
    {
        
        if (_curScenes != null)
        {
            _curScenes.SetActive(false);
        }
    }

    public void OpenGameScene()
    {
        BlackMask.Instance.Show();
        if (_curScenes != null)
        {
            _curScenes.SetActive(true);
 
        }
        else
        {
            // With no scene shown yet, opening the game starts at the scene named "s1".
            ChangeScene("s1");
        }
    }

    public void ShowSystemButton()
    {
		AudioManager.Instance.GetPlayByName("click");
		UIManager.Instance.ShowPanelByName (UIManager.SystemPanelName);
        CloseGameScene();

    }
}
