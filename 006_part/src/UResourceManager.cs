using UnityEngine;

/// <summary>
/// The resource pools: one pool per (group, key).
/// </summary>
public static class UResourceManager
{
    public static GameObject Spawn(string group, string key)
    {
        return null;
    }

    public static void ReSpawn(GameObject obj)
    {
    }

    public static void AddPoolItem(UResourceItem item)
    {
    }
}
