/*
 * Shows one localized message that fades out by itself, or stays until Hide is called. Awake
 * registers Instance, keeps the text's starting color and deactivates the object. The Show methods
 * reactivate it and set the text, and all but ShowDialogByKeyDontHide start AutoHide, which fades
 * the alpha and deactivates the object again.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class Dialog : MonoBehaviour {

    public static Dialog Instance;
    private Color textColor;

    private Text text;

	// Use this for initialization
	void Awake () {
        text = GetComponent<Text>();
        Instance = this;
        textColor = text.color;
        LocalizationManager.Instance.SetFont(text);
        gameObject.SetActive(false);
	}
	
    private void ShowDialog(string str, Color color)
    {
        gameObject.SetActive(true);
        text.text = str;
        // Stopping the old fade first gives a new message its full 1.5 s, so an earlier fade
        // cannot hide it early.
        StopAllCoroutines();
        StartCoroutine(AutoHide(color));
    }


   

   public void ShowDialogByKey(string key)
    {
        text.color = Color.black;
        string value = LocalizationManager.Instance.GetValue(key);
       
         ShowDialog(value , textColor);
       
        

    }

   public void ShowDialogByKey(string key , Color color)
   {
       text.color = color;
       string value = LocalizationManager.Instance.GetValue(key);
      
        ShowDialog(value , color );
     
       

   }

   IEnumerator AutoHide(Color color)
   {
       text.color = color;
       yield return new WaitForSeconds(1.5f);
       while (text.color.a > 0)
       {
           // From full alpha, 0.02 per frame takes about 50 frames to reach zero.
           text.color -= new Color(0, 0, 0, 0.02f);
           yield return new WaitForEndOfFrame();
       }
       gameObject.SetActive(false);
       

   }

   public void ShowDialogByKeyDontHide(string key)
    {
        text.color = Color.black;
        string value = LocalizationManager.Instance.GetValue(key);
        gameObject.SetActive(true);
        text.text = value;


    }

   public void Hide()
   {
       gameObject.SetActive(false);
   }
}
