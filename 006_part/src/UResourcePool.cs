using System;
using UnityEngine;

/// <summary>
/// The scene's pool list as the inspector shows it: its entries register their pools when it wakes, and the editor
/// commands look prefabs up in it by group.
/// </summary>
public class UResourcePool : MonoBehaviour
{
    public UResourceItem[] items;

    void Awake()
    {
        foreach (UResourceItem item in items)
            UResourceManager.AddPoolItem(item);
    }

    public UResourceItem[] GetInspectorItemsByGroup(string group)
    {
        return Array.FindAll(items, item => item.group == group);
    }
}
