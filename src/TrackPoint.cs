using UnityEngine;

/// <summary>
/// One cross-section of a chunk's mesh: the road's edge and segment points, its normal, and the
/// distance along the chunk and roof height of the waypoint it came from.
/// </summary>
public struct TrackPoint
{
    public Vector3 normal;
    public Vector3 left;
    public Vector3 leftSegment;
    public Vector3 rightSegment;
    public Vector3 right;
    public float distance;
    public float height;
}
