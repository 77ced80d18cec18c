/*
 * Serializable record of an inventory item's ID, icon and name fields.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
[Serializable]
public class Item
{
    public int ID;
    public string Icon;
    public string nameKey;
    public string itemName;
}
