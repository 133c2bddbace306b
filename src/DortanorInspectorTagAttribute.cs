/// <summary>
/// The same inspector attribute as HowinInspectorTag under the framework's other name.
/// </summary>
public class DortanorInspectorTagAttribute : HowinInspectorTagAttribute { public DortanorInspectorTagAttribute(string tag) : base(tag) { } }
