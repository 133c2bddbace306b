using System;

/// <summary>
/// Inspector: the field is not shown; no runtime behaviour.
/// </summary>
public class HowinInspectorHideAttribute : Attribute { }
