/*
 * Holds the player's current hint ID, which BaseTrigger.BaseOpen sets.
 */
using UnityEngine;

public class TipsManager : MonoBehaviour
{
    public static TipsManager Instance;
    //玩家当前到达的提示
    public int curTipsId;

    void Awake()
    {
        Instance = this;
    }

    public void SetTipsById(int id)
    {
        curTipsId = id;
    }
}
