using System.Collections.Generic;

/// <summary>
/// The store's confirm icons by item id, read once from the named config StoreConfirm.
/// </summary>
public class StoreManager
{
    static StoreManager s_instance;
    public static StoreManager instance
    {
        get
        {
            if (s_instance == null)
            {
                s_instance = new StoreManager();
            }
            return s_instance;
        }
    }

    Dictionary<int, string> m_dictConfirm = CfgManager.Load<Dictionary<int, string>>("StoreConfirm");

    /// <summary>
    /// Null for an item the store has no confirm icon for.
    /// </summary>
    public string getStoreConfirmByItemID(int itemId)
    {
        string icon;
        m_dictConfirm.TryGetValue(itemId, out icon);
        return icon;
    }
}
