/*
 * On each left click, plays the optional clip, hides every object in Close and shows every object
 * in Open. This is not a toggle, so repeating the click gives the same result.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class SimpleScenrySingle : MonoBehaviour, IPointerClickHandler   {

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

    protected void OnClick()
    {
        if (clip != null)
        {
            AudioManager.Instance.GetPlay(clip, this.transform.position, 1.0f, 1.0f, false);
        }
       

        // A null array is skipped, so either list can be left unset.
        if(Close != null)
        {

            foreach (var g in Close)
            {
                g.SetActive(false);
            }
           
        }

        if(Open != null)
        {

            foreach (var g in Open)
            {
                g.SetActive(true);
            }
        }

    }

    public void OnPointerClick(PointerEventData eventData)
    {
        if (eventData.button == PointerEventData.InputButton.Left)
        {
            OnClick();
        }
    }
}
