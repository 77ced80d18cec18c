/*
 * A left click calls the subclass's OnClick. BaseOpen activates each toOpen object, then
 * deactivates each toClose object, so an object in both lists ends inactive; it then sets the hint
 * to tipsID. Load repeats BaseOpen when Save has stored 1 for this trigger.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public abstract class BaseTrigger : MonoBehaviour, IPointerClickHandler
{
    //需要使用的物品ID
    public int ID;
    public AudioClip Clip;
    //打开后到达的提示ID
    public int tipsID;
    [Tooltip("打开时显示的物体")]
    public GameObject[] toOpen;
    [Tooltip("打开时关闭的物体")]
    public GameObject[] toClose;

    public void OnPointerClick(PointerEventData eventData)
    {
        if (eventData.button == PointerEventData.InputButton.Left)
        {
            OnClick();
        }
    }

    protected abstract void OnClick();

    protected virtual void OnOpen()
    {
    }

    protected void BaseOpen()
    {
        foreach (var item in toOpen)
        {
            item.SetActive(true);
        }
        foreach (var item in toClose)
        {
            item.SetActive(false);
        }
        TipsManager.Instance.SetTipsById(tipsID);
    }

    protected virtual void Save()
    {
        // For an object named door with ID 1016 the key is Triggerdoor1016, so two triggers with
        // the same name and ID share one flag.
        PlayerPrefs.SetInt("Trigger" + gameObject.name + ID, 1);
    }

    protected virtual void Load()
    {
        int result = PlayerPrefs.GetInt("Trigger" + gameObject.name + ID);
        if (result == 1)
        {
            BaseOpen();
        }
    }
}
