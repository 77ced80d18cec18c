/*
 * Fades a black layer through the alpha of a CanvasGroup that Awake adds (0 clear, 1 black); the
 * layer never blocks clicks. Show fades from black to clear, Hide fades from the current alpha to
 * black, and ShowAndHide fades to black and back, setting isBlock at full black. Each of these
 * first stops the running fade, so only the latest one drives alpha.
 */
using System.Collections;
using UnityEngine;

public class BlackMask : MonoBehaviour
{
    public static BlackMask Instance;
    //黑屏渐变的时间
    public float fadeTime = 0.5f;
    private CanvasGroup cg;
    private bool isBlock;

    void Awake()
    {
        Instance = this;
        cg = gameObject.AddComponent<CanvasGroup>();
        cg.alpha = 0;
        cg.blocksRaycasts = false;
    }

    /// <summary>
    /// 黑屏后渐隐,切换场景和面板时用
    /// </summary>
    public void Show()
    {
        Show(fadeTime);
    }

    public void Show(float time)
    {
        StopAllCoroutines();
        StartCoroutine(Fade(1, 0, time));
    }

    public void Hide(float time)
    {
        StopAllCoroutines();
        StartCoroutine(Fade(cg.alpha, 1, time));
    }

    /// <summary>
    /// 渐变到黑屏再渐隐,黑屏时IsBlock为true
    /// </summary>
    public void ShowAndHide()
    {
        isBlock = false;
        StopAllCoroutines();
        StartCoroutine(FadeInAndOut());
    }

    public bool IsBlock()
    {
        return isBlock;
    }

    //整个界面不再接收点击
    public void StopInteractable()
    {
        transform.root.GetComponent<CanvasGroup>().blocksRaycasts = false;
    }

    public void RestoreInteractable()
    {
        transform.root.GetComponent<CanvasGroup>().blocksRaycasts = true;
    }

    IEnumerator FadeInAndOut()
    {
        yield return Fade(cg.alpha, 1, fadeTime);
        isBlock = true;
        yield return Fade(1, 0, fadeTime);
    }

    IEnumerator Fade(float from, float to, float time)
    {
        // Alpha moves linearly with elapsed time: Fade(1, 0, 0.5) at t = 0.2 gives 0.6. With time
        // 0 the loop is skipped and alpha jumps straight to the end value.
        for (float t = 0; t < time; t += Time.deltaTime)
        {
            cg.alpha = from + (to - from) * t / time;
            yield return null;
        }
        cg.alpha = to;
    }
}
