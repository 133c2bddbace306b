/// <summary>
/// Turns a chunk's interpolated waypoints into the cross-sections its meshes are built from.
/// </summary>
public class TrackPointGenerator
{
    public TrackPoint[] GeneratePoints(TrackWaypoint[] waypoints)
    {
        TrackPoint[] points = new TrackPoint[waypoints.Length];
        for (int i = 0; i < waypoints.Length; i++)
        {
            points[i].normal = waypoints[i].normal;
            points[i].left = waypoints[i].positionLeft;
            points[i].leftSegment = waypoints[i].positionSegmentLeft;
            points[i].rightSegment = waypoints[i].positionSegmentRight;
            points[i].right = waypoints[i].positionRight;
            points[i].distance = waypoints[i].trackDistanceAbsolute;
            points[i].height = waypoints[i].height;
        }
        return points;
    }
}
