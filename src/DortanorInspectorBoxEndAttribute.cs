/// <summary>
/// The same inspector attribute as HowinInspectorBoxEnd under the framework's other name.
/// </summary>
public class DortanorInspectorBoxEndAttribute : HowinInspectorBoxEndAttribute { }
