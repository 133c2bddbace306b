using UnityEngine;

/// <summary>
/// The pools' inspector view: the entries of a group.
/// </summary>
public class UResourcePool : MonoBehaviour
{
    public UResourceItem[] GetInspectorItemsByGroup(string group)
    {
        return new UResourceItem[0];
    }
}
