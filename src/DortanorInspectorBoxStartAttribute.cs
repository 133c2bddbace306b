/// <summary>
/// The same inspector attribute as HowinInspectorBoxStart under the framework's other name.
/// </summary>
public class DortanorInspectorBoxStartAttribute : HowinInspectorBoxStartAttribute { public DortanorInspectorBoxStartAttribute(bool isFoldout) : base(isFoldout) { } }
