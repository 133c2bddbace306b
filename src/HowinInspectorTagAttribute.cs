using System;

/// <summary>
/// Inspector group title over the fields that follow; no runtime behaviour.
/// </summary>
public class HowinInspectorTagAttribute : Attribute { public HowinInspectorTagAttribute(string tag) { } }
