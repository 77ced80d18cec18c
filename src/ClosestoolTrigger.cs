/*
 * Counts clicks with a 3-second cooldown and plays a named sound on each accepted click. On the
 * third accepted click since the object was enabled, it reveals the ring and slides it to local y
 * 0 over one second, unless item 1016 is in the knapsack.
 */
using DG.Tweening;
using UnityEngine;
public class ClosestoolTrigger : BaseTrigger
{
    float timer = 0;
    private int index = 0 ;
    private GameObject ring;

    private void Start()
    {
        ring = transform.Find("ringmask/ring").gameObject;
    }
    private void Update()
    {
        timer -= Time.deltaTime;
    }

    private void OnEnable() 
    {
        index = 0;    
    }
    protected override void OnClick()
    {
        if(timer < 0)
        {
            timer = 3f;
            AudioManager.Instance.GetPlayByName("马桶冲水");
            index ++;
            // index keeps rising after 3, so only the third click reaches this test.
            if(index == 3)
            {
                if(Knapsack.Instance.FindItemById(1016))
                {
                    return;
                }
                ring.gameObject.SetActive(true);
                ring.transform.DOLocalMoveY(0,1);
            }
        }
    }
}
