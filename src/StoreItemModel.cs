/*
 * Holds the display data for one store entry and fetches its confirm icon name from StoreManager
 * on first access.
 */
using UnityEngine;

public class StoreItemModel
{
    public string iconName = "";
    public string price = "";
    public int count = 100;
    public int itemId = 1;
    public bool fish = false;
    public bool isConfirm = false;
    public bool discounts;
    public string desc;

    private string _iconConfirm;
    public string iconConfirm
    {
        get
        {
            // A null lookup result is not cached and repeats on each read; later changes to itemId
            // don't refresh a cached value.
            if (_iconConfirm == null)
            {
                _iconConfirm = StoreManager.instance.getStoreConfirmByItemID(itemId);
            }

            return _iconConfirm;
        }
    }
}
