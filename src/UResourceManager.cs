using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The resource pools: one pool per (group, key). A pool nobody registered is made on first use from the view
/// Resources/&lt;group&gt;/&lt;key&gt;. Spawn hands out an active copy, a free one if the pool has it; ReSpawn hides a
/// copy and gives it back to its pool (an object of no pool is only hidden).
/// </summary>
public static class UResourceManager
{
    static readonly Dictionary<string, UResourceItem> items = new Dictionary<string, UResourceItem>();
    static readonly Dictionary<GameObject, UResourceItem> spawned = new Dictionary<GameObject, UResourceItem>(ReferenceEqualityComparer.Instance);

    public static GameObject Spawn(string group, string key)
    {
        string path = group + "/" + key;
        UResourceItem item;
        if (!items.TryGetValue(path, out item))
        {
            item = new UResourceItem(group, key, Resources.Load<GameObject>(path), 0, true);
            AddPoolItem(item);
        }
        if (item.prefab == null)
            return null;
        GameObject obj = null;
        // Copies the scene lost (a scene reset) are dropped on the way, and from the spawned map before a new one is made.
        while (obj == null && item.free.Count > 0)
        {
            obj = item.free[item.free.Count - 1];
            item.free.RemoveAt(item.free.Count - 1);
        }
        if (obj == null)
        {
            foreach (GameObject lost in new List<GameObject>(spawned.Keys))
                if (lost == null) spawned.Remove(lost);
            obj = Object.Instantiate(item.prefab);
            spawned[obj] = item;
        }
        obj.SetActive(true);
        return obj;
    }

    public static void ReSpawn(GameObject obj)
    {
        if (obj == null)
            return;
        obj.SetActive(false);
        UResourceItem item;
        if (spawned.TryGetValue(obj, out item) && !item.free.Contains(obj))
        {
            obj.transform.parent = null;
            item.free.Add(obj);
        }
    }

    /// <summary>The run is left: its pooled copies go with its other objects (the pools fill anew on the next run).</summary>
    public static void Clear()
    {
        foreach (GameObject obj in spawned.Keys)
            Object.Destroy(obj);
        items.Clear();
        spawned.Clear();
    }

    /// <summary>Registers a pool; one already under the same group and key is replaced.</summary>
    public static void AddPoolItem(UResourceItem item)
    {
        items[item.group + "/" + item.key] = item;
    }
}
