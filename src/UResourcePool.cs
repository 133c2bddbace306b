using System;
using UnityEngine;

/// <summary>
/// The scene's pool list as the inspector shows it: the editor commands look prefabs up in it by group.
/// </summary>
public class UResourcePool : MonoBehaviour
{
    public UResourceItem[] items;

    public UResourceItem[] GetInspectorItemsByGroup(string group)
    {
        return Array.FindAll(items, item => item.group == group);
    }
}
