/*
 * Each enable resets the handle, turns it to -60 degrees over two seconds, then plays a named
 * sound and changes to scene s2.
 */
using DG.Tweening;
using UnityEngine;

public class SceneJ0 : MonoBehaviour
{
    public GameObject handle;

    private void OnEnable() 
    {
        handle.transform.rotation = Quaternion.identity;
        handle.transform.DORotate(new Vector3(0,0,-60),2).OnComplete(() =>
        {
             AudioManager.Instance.GetPlayByName("开门");
             ScenesManager.Instance.ChangeScene("s2");
        });
    }
}
