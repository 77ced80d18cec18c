/*
 * Turns a clickable image into a lock for one inventory item. Using item ID hands over item 1015,
 * applies a tip, and shrinks the image away before opening it. Any other click toggles between two
 * sprites and shows the dialog for key. Awake reloads the opened state when saving is on.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine.EventSystems;
public class HandleTrigger : BaseTrigger
{
    public Sprite[] spriteArray;
    public AudioClip clickClip;
    private Image image;
    public string key;
    private void Awake()
    {
        if (GameManager.save)
        {
            Load();
        }
    }

    private void Start()
    {
        image = GetComponent<Image>();
    }
    protected override void OnClick()
    {
        if (Knapsack.Instance.UserAndDestory(ID))
        {
            AudioManager.Instance.GetPlay(Clip, transform.position, 0.5f, 1f, false);
            Knapsack.Instance.GetItemByID(1015);
            TipsManager.Instance.SetTipsById(tipsID);
            GetComponent<Image>().raycastTarget = false;
            // Raycasts stay off during the 0.5-second shrink so the image takes no clicks; when it
            // ends, BaseOpen runs and the scale returns to 1.
            transform.DOScale(0, 0.5f).OnComplete(() =>
            {
                GetComponent<Image>().raycastTarget = true;
                BaseOpen();
                transform.localScale = new Vector3(1, 1, 1);
            });
            Save();
        }
        else
        {
            if (image.sprite == spriteArray[0])
            {
                image.sprite = spriteArray[1];
            }
            else
            {
                image.sprite = spriteArray[0];
            }
            AudioManager.Instance.GetPlayByAudioClip(clickClip);
            Dialog.Instance.ShowDialogByKey(key);
        }
    }

    protected override void OnOpen()
    {
    }

    protected override void Load()
    {
        int result = PlayerPrefs.GetInt("Trigger" + gameObject.name + ID);
        if (result == 1)
        {
            TipsManager.Instance.SetTipsById(tipsID);
            BaseOpen();
        }
    }
}
