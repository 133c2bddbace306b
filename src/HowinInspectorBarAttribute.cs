using System;

/// <summary>
/// Inspector: a separator bar above the field; no runtime behaviour.
/// </summary>
public class HowinInspectorBarAttribute : Attribute { }
