using System.Reflection;

public static class ReflectionUtils
{
    /// <summary>
    /// The value of obj's field of that name when it holds a T, else defaultValue (also for a null obj).
    /// </summary>
    public static T GetFieldValue<T>(object obj, string field, T defaultValue)
    {
        if (obj == null)
            return defaultValue;
        FieldInfo info = obj.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        if (info == null || !typeof(T).IsAssignableFrom(info.FieldType))
            return defaultValue;
        return (T)info.GetValue(obj);
    }
}
