using UnityEngine;

public static class RoadSystemMathUtils
{
    /// <summary>
    /// Where p falls along a to b seen from above: 0 at a, 1 at b, below 0 before a and above 1 past b.
    /// </summary>
    public static float ProjectPointToLineSegmentIgnoringYAndReturnT(Vector3 a, Vector3 b, Vector3 p)
    {
        float dx = b.x - a.x, dz = b.z - a.z;
        float lengthSq = dx * dx + dz * dz;
        if (lengthSq == 0f)
            return 0f;
        return ((p.x - a.x) * dx + (p.z - a.z) * dz) / lengthSq;
    }

    /// <summary>Signed distance of p from the plane through planePoint with that (unit) normal.</summary>
    public static float PointPlaneDistance(Vector3 p, Vector3 planeNormal, Vector3 planePoint)
    {
        return Vector3.Dot(p - planePoint, planeNormal);
    }
}
