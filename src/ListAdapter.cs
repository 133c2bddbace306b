/*
 * Base for list adapters: subclasses supply the item count, items, objects and per-item binding,
 * and OnNotify flags the list as changed.
 */
using UnityEngine;
using UnityEngine.UI;
using UTools;

public abstract class ListAdapter
{
    public  void OnNotify()
    {
        this.isDirty = true;
    }

    public abstract void OnItem(int index, int viewIndex, GameObject obj);

    public  virtual bool isInitFinish()
    {
        return true;
    }

    public abstract int getCount();

    public abstract object getItem(int index);

    public abstract GameObject getGameObejct(int index);

    /// <summary>
    /// Set by OnNotify; nothing in this class clears it.
    /// </summary>
    public bool isDirty = false;
}
