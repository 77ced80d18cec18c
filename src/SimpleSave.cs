/*
 * Stores whether each object in goArray is active as a string of 1s and 0s under saveIdString in
 * PlayerPrefs. It loads in Awake and saves on quit, but only when GameManager.save is set.
 */
using UnityEngine;

public class SimpleSave : MonoBehaviour {
    public GameObject[] goArray;
    public string saveIdString;
	// Use this for initialization
	void Awake () {
        if (GameManager.save)
        {
            Load();
        }
	}

    void OnApplicationQuit()
    {
        if (GameManager.save)
        {
            Save();
        }
        
    }

    public void Save()
    {
        string savestring = string.Empty;
        for (int i = 0; i < goArray.Length; i++)
        {
            if (goArray[i].activeSelf)
            {
                // Appending an int adds its digit, so three objects that are active, inactive and
                // active give "101".
                savestring+=1;
            }
            else
            {
                savestring+=0;
            }
        }
        PlayerPrefs.SetString(saveIdString , savestring);
    }

    void Load()
    {
        string saveString = PlayerPrefs.GetString(saveIdString);
        if (saveString == string.Empty)
        {
            return;
        }
        for (int i = 0; i < goArray.Length; i++)
        {
            // Reads one character per object, so the stored string needs at least goArray.Length
            // characters.
            if (int.Parse(saveString[i].ToString()) == 1)
            {
                goArray[i].SetActive(true);
            }
            else
            {
                goArray[i].SetActive(false);
            }
        }
    }
}
