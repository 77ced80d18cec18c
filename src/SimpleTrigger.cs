/*
 * A clickable trigger that opens only when the knapsack's selected item matches its ID; otherwise
 * it plays a mistake sound and a message. Opening can consume the selected item, grant a new one,
 * show a dialog and save the trigger's state.
 */
using UnityEngine;

public class SimpleTrigger : BaseTrigger {

    public bool needToDestroyItem;
    public bool needSave = true;
    public AudioClip mistkeClip;
    public string falseDialogKey;
    public string openDialogKey;
    public int IdGet;
	
    void Awake()
    {
        if (GameManager.save && needSave)
        {
            Load();
        }
        
    }

    protected override void OnOpen()
    {
        BaseOpen();
        AudioManager.Instance.GetPlay(Clip, this.transform.position, 1.0f, 1.0f , false);
        // The selected item is destroyed before the new one is added, because GetItemByID makes
        // the added item current and it would otherwise be the one destroyed.
        if (needToDestroyItem)
        {
            Knapsack.Instance.DestoryCurItem();
        }
        // An IdGet of 0 means no item is given.
        if (IdGet != 0)
        {
            Knapsack.Instance.GetItemByID(IdGet);
        }
        if (openDialogKey != string.Empty)
        {
            Dialog.Instance.ShowDialogByKey(openDialogKey);
        }


        if (needSave)
        {
            Save();
        }
         
    }

    protected override void OnClick()
    {
        if (Knapsack.Instance.UserItem(this.ID))
        {
            OnOpen();
        }
        else
        {
            if (mistkeClip !=null )
            {
                AudioManager.Instance.GetPlay(mistkeClip, this.transform.position, 1.0f, 1.0f, false);
            }
            if (falseDialogKey != string.Empty)
            {
                Dialog.Instance.ShowDialogByKey(falseDialogKey);
            }
            
        }
    }
}
