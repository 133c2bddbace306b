using System;

namespace UTools
{
    /// <summary>
    /// Inspector display name of a field; no runtime behaviour.
    /// </summary>
    public class UniNameAttribute : Attribute { public UniNameAttribute(string name) { } }
}
