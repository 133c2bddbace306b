using System.Text.Json;
using UnityEngine;

/// <summary>
/// The maker's named configs: Resources/Data/&lt;cfgName&gt;.txt holds the config as JSON (a list of
/// rows, or one object), its public fields by name.
/// </summary>
public static class CfgManager
{
    public static T Load<T>(string cfgName)
    {
        return JsonSerializer.Deserialize<T>(Resources.Load<TextAsset>("Data/" + cfgName).text, new JsonSerializerOptions { IncludeFields = true });
    }
}
