/*
 * Steps through mirror images on left clicks. On the first pass, each click swaps the active image
 * for the next one, and leaving image 1 starts Show. Show plays sounds, swaps image 2 for 3,
 * covers the change with the black mask and returns to image 0 while interaction is stopped. After
 * that, clicks only swap image 0 for 1, and they show the dialog for key when image 1 is already
 * active.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
public class Mirror : MonoBehaviour,IPointerClickHandler
{
    public GameObject[] mirrorArray;
    public AudioClip clip;
    public AudioClip mirrorclip;
    public string key;
    private bool isfirst = true;
    public void OnPointerClick(PointerEventData eventData) 
    {
        if(eventData.button == PointerEventData.InputButton.Left)
        {
            if(isfirst)
            {
                for (int i = 0; i < mirrorArray.Length; i++)
                {
                    if(mirrorArray[i].activeSelf)
                    {
                        mirrorArray[i].SetActive(false);
                        mirrorArray[i+1].SetActive(true);
                        if(i == 1)
                        {
                            StartCoroutine(Show());
                        }
                        break;
                    }
                }
                
            }else
            {
                if(mirrorArray[1].activeSelf)
                {
                    Dialog.Instance.ShowDialogByKey(key);
                }
                mirrorArray[0].SetActive(false);
                mirrorArray[1].SetActive(true);
            }
        }
    }

    /// <summary>
    /// Each enable shows image 0 and hides image 1; images 2 and 3 keep their state.
    /// </summary>
    private void OnEnable() 
    {
        mirrorArray[0].SetActive(true);
        mirrorArray[1].SetActive(false);
    }

    IEnumerator Show()
    {   
        // Cleared first so that clicks during the sequence take the second branch.
        isfirst = false;
        BlackMask.Instance.StopInteractable();
        AudioManager.Instance.GetPlayByAudioClip(clip);
        AudioManager.Instance.GetPlayByAudioClip(mirrorclip);
        yield return new WaitForSeconds(1.5f);
        mirrorArray[2].SetActive(false);
        mirrorArray[3].SetActive(true);
        AudioManager.Instance.GetPlayByAudioClip(mirrorclip);
        yield return new WaitForSeconds(1.5f);
        BlackMask.Instance.ShowAndHide();
        yield return new WaitUntil(BlackMask.Instance.IsBlock);
        mirrorArray[0].SetActive(true);
        mirrorArray[3].SetActive(false);
        BlackMask.Instance.RestoreInteractable();
    }
}
