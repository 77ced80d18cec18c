/*
 * Shows or hides a panel by switching its GameObject's activity.
 */
using UnityEngine;

public class BasePanel : MonoBehaviour
{
    public void Show()
    {
        gameObject.SetActive(true);
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }
}
