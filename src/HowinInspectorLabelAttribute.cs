using System;

/// <summary>
/// Inspector display label for a field; keyGet/keySet name the field shown or set with it. No
/// runtime behaviour.
/// </summary>
public class HowinInspectorLabelAttribute : Attribute
{
    public string keyGet;
    public string keySet;

    public HowinInspectorLabelAttribute(string label)
    {
    }
}
