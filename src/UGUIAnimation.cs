/*
 * Shows each sprite on this object's Image for frameTime seconds, then deactivates itself; three
 * sprites at 0.05 s take about 0.15 s. The Image must already be on the object when Awake runs.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class UGUIAnimation : MonoBehaviour
{
    public Sprite[] sprites;
    //每帧的时间
    public float frameTime = 0.05f;
    private Image image;

    void Awake()
    {
        image = GetComponent<Image>();
    }

    /// <summary>
    /// 播放一次序列帧
    /// </summary>
    public void DoAnim()
    {
        gameObject.SetActive(true);
        StartCoroutine(Play());
    }

    IEnumerator Play()
    {
        foreach (var sprite in sprites)
        {
            image.sprite = sprite;
            yield return new WaitForSeconds(frameTime);
        }
        gameObject.SetActive(false);
    }
}
