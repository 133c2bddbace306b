using System;

/// <summary>
/// Inspector: closes the box HowinInspectorBoxStart opened; no runtime behaviour.
/// </summary>
public class HowinInspectorBoxEndAttribute : Attribute { }
