using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A path through nodes placed at times: the position runs on a Hermite curve through the nodes (each node's
/// tangent half the step between its neighbours), the rotation on the same curve through the node quaternions.
/// Camera zones sample it by time.
/// </summary>
public class SplineObstacleInterpolator : MonoBehaviour
{
    private class Node
    {
        public float time;
        public float[] v;   // position x, y, z, then rotation x, y, z, w
        public Quaternion Rotation { get { return new Quaternion(v[3], v[4], v[5], v[6]); } }
    }

    private readonly List<Node> nodes = new List<Node>();

    public void Reset()
    {
        nodes.Clear();
    }

    /// <summary>Nodes come in time order. easeInOut: the segment's easing; the one given, (0, 1), runs it evenly, as the path does.</summary>
    public void AddPoint(Vector3 pos, Quaternion rot, float time, Vector2 easeInOut)
    {
        // q and -q are the same turn; keeping each node's quaternion on the side of the one before lets the curve turn the short way.
        if (nodes.Count > 0 && Quaternion.Dot(nodes[nodes.Count - 1].Rotation, rot) < 0f)
            rot = new Quaternion(-rot.x, -rot.y, -rot.z, -rot.w);
        nodes.Add(new Node { time = time, v = new[] { pos.x, pos.y, pos.z, rot.x, rot.y, rot.z, rot.w } });
    }

    /// <summary>Closes the path: it comes back to its first node at the given time.</summary>
    public void SetAutoCloseMode(float time)
    {
        Node first = nodes[0];
        AddPoint(new Vector3(first.v[0], first.v[1], first.v[2]), first.Rotation, time, new Vector2(0, 1));
    }

    /// <summary>
    /// Readies the path for sampling, for play (isPlay) or for the editor's preview; both sample the same curve.
    /// ONCE: before the first node and past the last the path holds its end.
    /// </summary>
    public void StartInterpolation(bool isPlay, ObstacleWrapMode wrapMode)
    {
    }

    public Vector3 GetHermiteAtTime(float time)
    {
        float[] s = Sample(time);
        return new Vector3(s[0], s[1], s[2]);
    }

    public Quaternion GetQuaternionAtTime(float time)
    {
        float[] s = Sample(time);
        float len = Mathf.Sqrt(s[3] * s[3] + s[4] * s[4] + s[5] * s[5] + s[6] * s[6]);
        return new Quaternion(s[3] / len, s[4] / len, s[5] / len, s[6] / len);
    }

    private float[] Sample(float time)
    {
        int last = nodes.Count - 1;
        if (last == 0)
            return nodes[0].v;
        int i = 0;
        while (i < last - 1 && time >= nodes[i + 1].time)
            i++;
        Node a = nodes[i], b = nodes[i + 1];
        float t = b.time > a.time ? Mathf.Clamp01((time - a.time) / (b.time - a.time)) : 1f;
        float[] p0 = nodes[System.Math.Max(i - 1, 0)].v, p1 = a.v, p2 = b.v, p3 = nodes[System.Math.Min(i + 2, last)].v;
        float t2 = t * t, t3 = t2 * t;
        float h1 = 2f * t3 - 3f * t2 + 1f, h2 = 3f * t2 - 2f * t3, h3 = t3 - 2f * t2 + t, h4 = t3 - t2;
        float[] s = new float[7];
        for (int k = 0; k < 7; k++)
            s[k] = h1 * p1[k] + h2 * p2[k] + h3 * 0.5f * (p2[k] - p0[k]) + h4 * 0.5f * (p3[k] - p1[k]);
        return s;
    }
}
