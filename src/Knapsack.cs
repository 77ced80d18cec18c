/*
 * Holds the player's collected items as icons under ItemBg, with only the current item visible.
 * GetItemByID adds an icon, makes it current and saves. The top and bottom buttons cycle the
 * current item with wrap-around. EquipItem toggles isClick, which UserItem checks along with the
 * current item's id. The ids are kept in PlayerPrefs as a comma-terminated string, loaded at Start
 * when GameManager.save is set, and saved after each gain or destruction, on pause and on quit.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using DG.Tweening;
using System.Collections.Generic;

/// <summary>
/// One inventory icon: the id it was built from, the Item record fetched for it, and the Image that
/// shows its sprite.
/// </summary>
public class ItemUI : MonoBehaviour
{
    public Item item;
    public int id;
    Image image;

    Image ItemImage
    {
        get
        {
            if (image == null)
            {
                image = GetComponent<Image>();
            }
            return image;
        }
    }

    public void SetId(int id)
    {
        this.item = ItemManager._instance.GetItem(id);
        this.id = id;
        // The sprite is loaded by Resources path, so the item's Icon must name a sprite under
        // Resources/Sprites.
        this.ItemImage.sprite = Resources.Load<Sprite>("Sprites/" + item.Icon);
    }

    public void ShowOutLine()
    {
        // Darkening the icon marks it as selected; it reads the cached image, so SetId must have
        // run first.
        image.color = new Color(0.2f, 0.2f, 0.2f, 1);
    }

    public void HideOutLine()
    {
        image.color = Color.white;
    }
}

public class Knapsack : MonoBehaviour
{
    Transform itemBg;

    ItemUI curItem;

    public GameObject itemUIPrefab;

    List<ItemUI> itemList = new List<ItemUI>();

    /// <summary>
    /// True while the current item is selected; every change of current item resets it to false.
    /// </summary>
    bool isClick = false;
    Text nameText;

    public static Knapsack Instance;

    Color textColor;

    /// <summary>
    /// Set at the end of Start so that a pause before loading does not save an empty list over the
    /// stored one.
    /// </summary>
    bool isStart;
    // Use this for initialization
    void Awake()
    {
        Instance = this;
        itemBg = transform.Find("ItemBg");
        nameText = transform.Find("NameText").GetComponent<Text>();
        textColor = nameText.color;
    }

    void Start()
    {
        if (GameManager.save)
        {
            LoadItemlist();
        }

        LocalizationManager.Instance.SetFont(nameText);
        isStart = true;
    }



    // Update is called once per frame
    void Update()
    {
        if (Debug.isDebugBuild && Input.GetKeyDown(KeyCode.K))
        {
            PlayerPrefs.DeleteAll();
        }
    }

    void OnApplicationPause()
    {
        if (isStart)
        {
            SaveItemlist();
        }
    }

    void OnApplicationQuit()
    {
        SaveItemlist();
    }

    //查找物品
    public bool FindItemById(int id)
    {
        foreach (var item in itemList)
        {
            if (item.id == id)
            {
                return true;
            }
        }
        return false;
    }

    public void Clear()
    {
        curItem = null;
        isClick = false;
        // Destroys the icons but does not save, so the stored list stays as it was until the next
        // save.
        foreach (var item in itemList)
        {
            Destroy(item.gameObject);
        }
        itemList.Clear();
    }

    public void EquipItem()
    {
        AudioManager.Instance.GetPlayByName("click2");
        if (curItem == null)
        {
            return;
        }
        isClick = !isClick;
        if (isClick)
        {
            curItem.ShowOutLine();
            StopAllCoroutines();
            StartCoroutine(ShowNameText(curItem.item.nameKey));
        }
        else
        {
            curItem.HideOutLine();
        }
    }
    /// <summary>
    /// 获得物品
    /// </summary>
    /// <param name="id"></param>
    public void GetItemByID(int id)
    {
        GameObject itemUIGo = Instantiate(itemUIPrefab, itemBg, false);
        ItemUI itemUI = itemUIGo.GetComponent<ItemUI>();
        itemUI.SetId(id);
        itemList.Add(itemUI);
        if (curItem != null)
        {
            curItem.HideOutLine();
            curItem.gameObject.SetActive(false);
        }

        curItem = itemUI;

        isClick = false;

        // With Yoyo and four loops, the icon scales toward 0.75 and back twice, ending at its
        // starting scale.
        itemUIGo.transform.DOScale(0.75f, 0.2f).SetLoops(4, LoopType.Yoyo);
        StopAllCoroutines();
        StartCoroutine(ShowNameText(itemUI.item.nameKey));
        // Each gain is saved at once, so during LoadItemlist the stored string is rewritten with
        // the list built so far.
        SaveItemlist();

    }

    IEnumerator ShowNameText(string key)
    {
        string context = LocalizationManager.Instance.GetValue(key);
        nameText.text = context;
        nameText.color = textColor;
        nameText.gameObject.SetActive(true);
        // The name shows for 1 s, then its alpha drops 0.04 per frame, which takes about 25 frames
        // from full opacity.
        yield return new WaitForSeconds(1);
        while (nameText.color.a > 0)
        {
            nameText.color -= new Color(0, 0, 0, 0.04f);
            yield return new WaitForEndOfFrame();
        }
        nameText.gameObject.SetActive(false);
    }

    /// <summary>
    /// 销毁当前指针指着的物品
    /// </summary>
    public void DestoryCurItem()
    {
        ItemUI itemUI = curItem;
        isClick = false;
        // Picks the next item to show before removing the current one, wrapping from the last to
        // index 0. Example: in list A,B,C with C current, the index becomes 3, which equals Count,
        // so A becomes current.
        int i = itemList.IndexOf(curItem);
        i++;
        if (i == itemList.Count)
        {
            i = 0;
        }

        if (itemList.Count !=0 )
        {
            curItem = itemList[i];
            curItem.gameObject.SetActive(true);
        }

    
        itemList.Remove(itemUI);
        Destroy(itemUI.gameObject);
        SaveItemlist();
    }
    /// <summary>
    /// 检测是否点击了相应的物品
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    public bool UserItem(int id)
    {
        if (isClick)
        {
            if (id == curItem.id)
            {
                return true;
            }
            return false;
        }
        return false;
    }
    /// <summary>
    /// 检测是否点击了相应的物品,并销毁物品
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    public bool UserAndDestory(int id)
    {
        if (UserItem(id))
        {
            DestoryCurItem();
            return true;
        }
        return false;
    }
    /// <summary>
    /// 保存物品
    /// </summary>
    void SaveItemlist()
    {
        string saveStr = string.Empty;
        foreach (var item in itemList)
        {
            saveStr += item.id;
            saveStr += ",";
        }
        PlayerPrefs.SetString("Itemlist", saveStr);
    }
    /// <summary>
    /// 加载物品
    /// </summary>
    void LoadItemlist()
    {
        string loadStr = PlayerPrefs.GetString("Itemlist");
        if (loadStr == string.Empty)
        {
            return;
        }
        string[] strArray = loadStr.Split(',');
        // Ids 3 and 7 are stored as "3,7,", which splits into three parts with an empty last one,
        // so the loop stops before it.
        for (int i = 0; i < strArray.Length - 1; i++)
        {
            int id = int.Parse(strArray[i]);
            // Each id goes through GetItemByID, so the last id loaded ends up as the current item.
            GetItemByID(id);
        }
    }


    public void OnClickTopButton()
    {
        AudioManager.Instance.GetPlayByName("click2");
        if (itemList.Count <= 0)
        {
            return;
        }
        curItem.HideOutLine();
        isClick = false;
        int index = itemList.IndexOf(curItem);
        curItem.gameObject.SetActive(false);
        // Steps back with wrap-around: from index 0 it moves to the last item.
        index--;
        if (index == -1)
        {
            index = itemList.Count - 1;
        }
        curItem = itemList[index];
        curItem.gameObject.SetActive(true);
    }

    public void OnClickBottomButton()
    {
        AudioManager.Instance.GetPlayByName("click2");
        if (itemList.Count <= 0)
        {
            return;
        }
        curItem.HideOutLine();
        isClick = false;
        int index = itemList.IndexOf(curItem);
        curItem.gameObject.SetActive(false);
        index++;
        if (index == itemList.Count)
        {
            index = 0;
        }
        curItem = itemList[index];
        curItem.gameObject.SetActive(true);
    }


}
