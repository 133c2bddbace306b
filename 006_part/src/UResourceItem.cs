using UnityEngine;

/// <summary>
/// One pool entry: a prefab under a group and key.
/// </summary>
public class UResourceItem
{
    public string key;
    public GameObject prefab;

    public UResourceItem(string group, string key, GameObject prefab, int preloadCount, bool isDontDestroy)
    {
        this.key = key;
        this.prefab = prefab;
    }
}
