/// <summary>
/// Looks up pool entries.
/// </summary>
public static class UResourceItemExtension
{
    /// <summary>The entry with the key, or null.</summary>
    public static UResourceItem FindByKey(this UResourceItem[] items, string key)
    {
        foreach (UResourceItem item in items)
        {
            if (item.key == key) return item;
        }
        return null;
    }
}
