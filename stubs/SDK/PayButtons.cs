// Stand-in for the pay SDK's UI: the pay button that shows a price and a label, the SDK's other
// pay button and pay config names, and its page ids.
using System;
using UnityEngine;

public class PayButtonConfig : MonoBehaviour
{
    public UPayItem payItem;
    public string label;

    /// <summary>Shows the item's price with the label.</summary>
    public void init(UPayItem item, Func<bool> isActive, string label, object extra = null, Enum type = null)
    {
        payItem = item;
        this.label = label;
    }
}

public class ButtonPayConfig : MonoBehaviour { }

public class PayConfigItem { }

public static class PagesId
{
    public const int 失败界面 = 24;
}
