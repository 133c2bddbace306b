namespace RoadSystemEnum
{
    /// <summary>
    /// How a chunk's path is drawn through its waypoints.
    /// </summary>
    public enum WaypointInterpolatorType
    {
        三次插值样条曲线
    }
}
