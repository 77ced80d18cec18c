/*
 * Awake loads the Items text asset into a dictionary of Item by ID, one tab-separated line per
 * item, for GetItem to look up.
 */
using System.Collections.Generic;
using UnityEngine;

public class ItemManager : MonoBehaviour
{
    public static ItemManager _instance;
    Dictionary<int, Item> itemDic = new Dictionary<int, Item>();

    void Awake()
    {
        _instance = this;
        //每行: ID, 图标, 名字的key
        string text = Resources.Load<TextAsset>("Items").text;
        foreach (var line in text.Trim().Split('\n'))
        {
            string[] values = line.Trim().Split('\t');
            Item item = new Item();
            // A non-numeric ID or a line with fewer than three fields throws here, and a repeated
            // ID throws at Add.
            item.ID = int.Parse(values[0]);
            item.Icon = values[1];
            item.nameKey = values[2];
            itemDic.Add(item.ID, item);
        }
    }

    public Item GetItem(int id)
    {
        return itemDic.GetValue(id);
    }
}
