/*
 * Activates itself and drives BlackMask: fades from black to clear over 1 s, back to black from 2
 * s, and clear again from 3 s as the object deactivates itself.
 */
using System.Collections;
using UnityEngine;

public class StartAnimation : MonoBehaviour
{
    public void ShowStartAnimation()
    {
        gameObject.SetActive(true);
        StartCoroutine(Show());
    }

    IEnumerator Show()
    {
        BlackMask.Instance.Show(1f);
        yield return new WaitForSeconds(2f);
        BlackMask.Instance.Hide(1f);
        yield return new WaitForSeconds(1f);
        BlackMask.Instance.Show(1f);
        gameObject.SetActive(false);
    }
}
