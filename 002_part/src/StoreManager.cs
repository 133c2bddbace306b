using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The store's confirm icons by item id, read once from Data/StoreConfirm (itemId, iconConfirm).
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

    Dictionary<int, string> m_dictConfirm = new Dictionary<int, string>();

    StoreManager()
    {
        string[] lines = Resources.Load<TextAsset>("Data/StoreConfirm").text.Split('\n');
        for (int i = 1; i < lines.Length; i++)
        {
            string[] cells = lines[i].Trim().Split('\t');
            if (cells.Length >= 2)
            {
                m_dictConfirm[int.Parse(cells[0])] = cells[1];
            }
        }
    }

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
