/*
 * Opens once on the first click; Load restores the tip, the open state and the flag when the saved
 * value is 1.
 */
using UnityEngine;
public class PoolTrigger : SimpleTrigger
{
    private bool isOpen = false;
    protected override void OnClick()
    {
        if(!isOpen)
        {
            OnOpen();
            isOpen = true;
        }
    }
    protected override void Load()
    {
        int result = PlayerPrefs.GetInt("Trigger"+gameObject.name+ID);
        if(result == 1)
        {
            TipsManager.Instance.SetTipsById(tipsID);
            BaseOpen();
            isOpen = true;
        }

    }
}
