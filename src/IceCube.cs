/*
 * Resets the image to the foot sprite each time the object is disabled.
 */
using UnityEngine;
using UnityEngine.UI;
public class IceCube : MonoBehaviour
{
   
    public Sprite foot;
    public Image image;

    private void Awake()
    {
        image = GetComponent<Image>();
    }

    private void OnDisable() 
    {
        image.sprite = foot;
    }
}
