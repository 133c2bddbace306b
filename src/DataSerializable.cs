using System;

/// <summary>
/// Marks a saved field of a record: its editor name, whether it is shown or edited inline, the
/// factory that makes nested records, and the defaults a factory gives a new struct record.
/// </summary>
[AttributeUsage(AttributeTargets.Field)]
public class DataSerializable : Attribute
{
    public int defaultValueInt;
    public float defaultValueFloat;
    public string defaultValueString;
    public float defaultValueV1;
    public float defaultValueV2;
    public float defaultValueV3;
    public string editorName;
    public Type factory;
    public bool inlineEditing = true;
    public bool visible = true;
}
