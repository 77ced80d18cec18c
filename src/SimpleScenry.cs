/*
 * On each left click, swaps two sets of objects back and forth. The first click hides Close and
 * shows Open, the next click restores them, and the clicks alternate after that. The optional clip
 * plays at the object's position on each click that is not ignored.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class SimpleScenry : MonoBehaviour, IPointerClickHandler  
{

    /// <summary>
    /// 将被关闭的物体
    /// </summary>
    [Tooltip("将被关闭的物体")]
    public GameObject[] Close;
    /// <summary>
    /// 将被设置出现的物体
    /// </summary>
    [Tooltip("将被设置出现的物体")]
    public GameObject[] Open;

    public AudioClip clip;

    /// <summary>
    /// 是否自动消失
    /// </summary>
    public bool isOnce;

    /// <summary>
    /// False before the first click and after each restoring click; true after each opening click.
    /// </summary>
    private bool isOpen;

    protected void OnClick()
    {
        // With isOnce set, every click after the first opening click is ignored, so the change
        // stays.
        if (isOnce && isOpen )
        {
            return;
        }
        if (clip != null)
        {
            AudioManager.Instance.GetPlay(clip, this.transform.position, 1.0f, 1.0f, false);
        }

        if (!isOpen)
        {
            if (Close != null)
            {

                foreach (var g in Close)
                {
                    g.SetActive(false);
                }

            }

            if (Open != null)
            {

                foreach (var g in Open)
                {
                    g.SetActive(true);
                }
            }
        }
        else
        {
            if (Close != null)
            {

                foreach (var g in Close)
                {
                    g.SetActive(true);
                }

            }

            if (Open != null)
            {

                foreach (var g in Open)
                {
                    g.SetActive(false);
                }
            }
        }


        isOpen = !isOpen;
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        if (eventData.button == PointerEventData.InputButton.Left)
        {
            OnClick();
        }
    }

}
