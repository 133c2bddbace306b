/// <summary>
/// The same inspector attribute as HowinInspectorLabel under the framework's other name.
/// </summary>
public class DortanorInspectorLabelAttribute : HowinInspectorLabelAttribute { public DortanorInspectorLabelAttribute(string label) : base(label) { } }
