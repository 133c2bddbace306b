/// <summary>
/// The same inspector attribute as HowinInspectorHide under the framework's other name.
/// </summary>
public class DortanorInspectorHideAttribute : HowinInspectorHideAttribute { }
