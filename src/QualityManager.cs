/// <summary>
/// The graphics quality.
/// </summary>
public static class QualityManager
{
    /// <summary>True on low quality: pickups play no sound or effect.</summary>
    public static bool isLow;
}
