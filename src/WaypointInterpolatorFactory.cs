using RoadSystemEnum;

public static class WaypointInterpolatorFactory
{
    static WaypointInterpolator spline = new WaypointInterpolator();

    /// <summary>The cubic spline is the one interpolator there is.</summary>
    public static WaypointInterpolator GetInterpolator(WaypointInterpolatorType type)
    {
        return spline;
    }
}
