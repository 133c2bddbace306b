/// <summary>
/// What the current run has reached so far.
/// </summary>
public static class DynamicData
{
    public static float RunScore;
    public static float RunDistance;
    public static float RunTime;
}
