using System;
using UnityEngine;

/// <summary>
/// Cubic (Hermite) spline through a chunk's waypoints: each span leaves and reaches its waypoints
/// along their forward, scaled by the span's chord, so chained chunks join without a kink.
/// </summary>
public class WaypointInterpolator
{
    /// <summary>
    /// resolution points per span (shared ends kept once). Fills the path distances on the result
    /// and, on the given waypoints, the distance at each and the index its span starts at.
    /// With isForceY every point stands upright; otherwise the waypoints' normals are blended.
    /// </summary>
    public TrackWaypoint[] Generate(TrackWaypoint[] waypoints, int resolution, bool isForceY)
    {
        resolution = Math.Max(resolution, 1);
        int spans = waypoints.Length - 1;
        TrackWaypoint[] result = new TrackWaypoint[Math.Max(spans * resolution + 1, 0)];
        float distance = 0f;
        for (int s = 0; s < spans; s++)
        {
            TrackWaypoint a = waypoints[s], b = waypoints[s + 1];
            waypoints[s].interpolatedStartAt = s * resolution;
            waypoints[s].trackDistanceAbsolute = distance;
            float chord = (b.position - a.position).magnitude;
            Vector3 ta = a.forward * chord, tb = b.forward * chord;
            for (int k = s == 0 ? 0 : 1; k <= resolution; k++)
            {
                float t = k / (float)resolution, t2 = t * t, t3 = t2 * t;
                int index = s * resolution + k;
                TrackWaypoint w = Lerp(a, b, t);
                w.position = (2 * t3 - 3 * t2 + 1) * a.position + (t3 - 2 * t2 + t) * ta + (-2 * t3 + 3 * t2) * b.position + (t3 - t2) * tb;
                Vector3 forward = (6 * t2 - 6 * t) * a.position + (3 * t2 - 4 * t + 1) * ta + (6 * t - 6 * t2) * b.position + (3 * t2 - 2 * t) * tb;
                w.rotation = Quaternion.LookRotation(forward, isForceY ? Vector3.up : a.normal * (1 - t) + b.normal * t);
                if (index > 0)
                    distance += (w.position - result[index - 1].position).magnitude;
                w.trackDistanceAbsolute = distance;
                result[index] = w;
            }
        }
        if (spans >= 0)
        {
            waypoints[spans].interpolatedStartAt = spans * resolution;
            waypoints[spans].trackDistanceAbsolute = distance;
        }
        for (int i = 0; i < result.Length; i++)
            result[i].trackDistanceNormalized = distance > 0f ? result[i].trackDistanceAbsolute / distance : 0f;
        return result;
    }

    public static TrackWaypoint Interpolate(TrackWaypoint[] waypoints, Vector3 pos)
    {
        float tangentDistance;
        return Interpolate(waypoints, pos, out tangentDistance, 0);
    }

    /// <summary>
    /// The path point nearest to pos seen from above, searched from index startAt on.
    /// tangentDistance is pos's sideways offset from it in half widths: -1 and 1 are the road's edges.
    /// </summary>
    public static TrackWaypoint Interpolate(TrackWaypoint[] waypoints, Vector3 pos, out float tangentDistance, int startAt)
    {
        TrackWaypoint result = waypoints[waypoints.Length - 1];
        float best = float.MaxValue;
        for (int i = Math.Max(startAt, 0); i < waypoints.Length - 1; i++)
        {
            float t = Math.Clamp(RoadSystemMathUtils.ProjectPointToLineSegmentIgnoringYAndReturnT(waypoints[i].position, waypoints[i + 1].position, pos), 0f, 1f);
            Vector3 d = waypoints[i].position + (waypoints[i + 1].position - waypoints[i].position) * t - pos;
            if (d.x * d.x + d.z * d.z < best)
            {
                best = d.x * d.x + d.z * d.z;
                result = Lerp(waypoints[i], waypoints[i + 1], t);
            }
        }
        tangentDistance = RoadSystemMathUtils.PointPlaneDistance(pos, result.tangent, result.position) / result.halfWidth;
        return result;
    }

    /// <summary>The path point at a 0..1 fraction of the path's length.</summary>
    public static TrackWaypoint InterpolateFromTrackDistance(TrackWaypoint[] waypoints, float distanceNormalized)
    {
        for (int i = 0; i < waypoints.Length - 1; i++)
        {
            if (distanceNormalized <= waypoints[i + 1].trackDistanceNormalized || i == waypoints.Length - 2)
            {
                float span = waypoints[i + 1].trackDistanceNormalized - waypoints[i].trackDistanceNormalized;
                return Lerp(waypoints[i], waypoints[i + 1], span > 0f ? Math.Clamp((distanceNormalized - waypoints[i].trackDistanceNormalized) / span, 0f, 1f) : 0f);
            }
        }
        return waypoints[0];
    }

    static TrackWaypoint Lerp(TrackWaypoint a, TrackWaypoint b, float t)
    {
        TrackWaypoint w = a;
        w.position = a.position + (b.position - a.position) * t;
        w.rotation = Quaternion.LookRotation(a.forward * (1 - t) + b.forward * t, a.normal * (1 - t) + b.normal * t);
        w.halfWidth = a.halfWidth + (b.halfWidth - a.halfWidth) * t;
        w.height = a.height + (b.height - a.height) * t;
        w.leftSegment = a.leftSegment + (b.leftSegment - a.leftSegment) * t;
        w.rightSegment = a.rightSegment + (b.rightSegment - a.rightSegment) * t;
        w.trackColor = Lerp(a.trackColor, b.trackColor, t);
        w.sidewallColor = Lerp(a.sidewallColor, b.sidewallColor, t);
        w.trackDistanceAbsolute = a.trackDistanceAbsolute + (b.trackDistanceAbsolute - a.trackDistanceAbsolute) * t;
        w.trackDistanceNormalized = a.trackDistanceNormalized + (b.trackDistanceNormalized - a.trackDistanceNormalized) * t;
        return w;
    }

    static Color32 Lerp(Color32 a, Color32 b, float t)
    {
        return new Color32((byte)(a.r + (b.r - a.r) * t + 0.5f), (byte)(a.g + (b.g - a.g) * t + 0.5f), (byte)(a.b + (b.b - a.b) * t + 0.5f), (byte)(a.a + (b.a - a.a) * t + 0.5f));
    }
}
