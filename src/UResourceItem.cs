using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// One pool: a prefab under a group and key, with the copies that are back and free to spawn again.
/// </summary>
[Serializable]
public class UResourceItem
{
    public string group;
    public string key;
    public GameObject prefab;
    public int preloadCount;
    public bool isDontDestroy;

    [NonSerialized]
    public List<GameObject> free = new List<GameObject>();

    public UResourceItem(string group, string key, GameObject prefab, int preloadCount, bool isDontDestroy)
    {
        this.group = group;
        this.key = key;
        this.prefab = prefab;
        this.preloadCount = preloadCount;
        this.isDontDestroy = isDontDestroy;
    }
}
