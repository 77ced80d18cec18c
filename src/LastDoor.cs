/*
 * A door that accepts one of three items. The first of idArray[0], [1] and [2] that the knapsack
 * can use opens the matching toOpen entry, closes every toClose object and plays Clip, destroying
 * the used item if needToDestroyItem is set. With no usable item, it plays the mistake clip and
 * shows the dialog when they are set. The choice is saved as its index plus one, so Load can tell
 * it apart from the PlayerPrefs default of 0.
 */
using UnityEngine;
using UnityEngine.UI;
public class LastDoor : SimpleTrigger
{
    public int[] idArray;
    
    private void Awake()
    {
        if(GameManager.save && needSave)
        {
            Load();
        }
    }
    

    protected override void OnClick()
    {
        if(Knapsack.Instance.UserItem(idArray[0]))
        {
            NewOnOpen(0);
            if(needToDestroyItem)
            {
                Knapsack.Instance.DestoryCurItem();
            }
            AudioManager.Instance.GetPlayByAudioClip(Clip);
                   
        }else if(Knapsack.Instance.UserItem(idArray[1]))
        {
            NewOnOpen(1);
            if(needToDestroyItem)
            {
                Knapsack.Instance.DestoryCurItem();   
            }
            AudioManager.Instance.GetPlayByAudioClip(Clip);
            
        }else if(Knapsack.Instance.UserItem(idArray[2]))
        {
            NewOnOpen(2);
             if(needToDestroyItem)
            {
                Knapsack.Instance.DestoryCurItem();   
            }
            AudioManager.Instance.GetPlayByAudioClip(Clip);
            
        }
        else
        {
            if(mistkeClip != null)
            {
                AudioManager.Instance.GetPlayByAudioClip(mistkeClip);    
            }
            if(falseDialogKey != string.Empty)
            {
                Dialog.Instance.ShowDialogByKey(falseDialogKey);
            }
        }
    }

    protected override void OnOpen()
    {
    }

    protected override void Save()
    {
    }

     /// <summary>
     /// Shared by clicks and Load, so a reload repeats the same opening and closing; num must be 0
     /// to 2 and must index toOpen.
     /// </summary>
     private void NewOnOpen(int num)
    {
        toOpen[num].SetActive(true);

        if(toClose != null)
        {
             foreach (var item in toClose)
            {
                item.SetActive(false);
            }
        }
        
        if(needSave)
        {
            // Using idArray[1] saves 2, Load subtracts 1 to reopen toOpen[1], and a stored 0 means
            // nothing was opened.
            num = num + 1;
            NewSave(num);
        } 
    }
      private void NewSave(int num)
    {
        PlayerPrefs.SetInt("Trigger"+gameObject.name+ID,num);
    }
    protected override void Load()
    {
        int result = PlayerPrefs.GetInt("Trigger"+gameObject.name+ID);
        if(result != 0)
        {
            result = result - 1; 
            NewOnOpen(result);
        }
    }
}
