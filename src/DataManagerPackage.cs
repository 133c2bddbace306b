/// <summary>
/// 礼包的管理类
/// </summary>
public static class DataManagerPackage
{
    /// <summary>
    /// A package is got once bought up to its buyCount (at least once); when buyItemCount is set,
    /// owning every item of its "id_count_level,…" list counts too, at the listed level when
    /// buyItemLevel is set.
    /// </summary>
    public static bool isGetPackage(this UDataPackageConfig data)
    {
        if (DataManager.getCount(data) >= System.Math.Max(1, data.buyCount)) return true;
        if (!data.buyItemCount || string.IsNullOrEmpty(data.items)) return false;
        foreach (string text in data.items.Split(','))
        {
            DataBase item = new DataBase(text);
            if (DataManager.getCount(item.id) <= 0) return false;
            if (data.buyItemLevel && DataManager.getLevel(item.id) < item.level) return false;
        }
        return true;
    }
}
