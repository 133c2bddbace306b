using System;

/// <summary>
/// Inspector: opens a box around the fields up to HowinInspectorBoxEnd; no runtime behaviour.
/// </summary>
public class HowinInspectorBoxStartAttribute : Attribute { public HowinInspectorBoxStartAttribute(bool isFoldout) { } }
