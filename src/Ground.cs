using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// One ground (road piece) of the level: its road as track chunks, its lanes' nodes, start point and the
/// speed on it. The ground's object stands at the road's start, so what the level puts under it sits relative to it.
/// </summary>
public class Ground : MonoBehaviour
{
    [Serializable]
    public class TrackNodes
    {
        public Transform[] nodes;
    }

    /// <summary>
    /// One chunk of the road as the level gives it: its length along the road, how far the road turns over it
    /// (degrees, + to the right) and its track type (常规 the river, Half3D the pipes).
    /// </summary>
    [Serializable]
    public class Piece
    {
        public float length = 50f;
        public float turn;
        public TrackMaterialType.TrackMaterialType trackType;
    }

    public Piece[] road;
    /// <summary>One node list per lane (trackId + 1: left, middle, right) along the road's interpolated waypoints.</summary>
    public TrackNodes[] trackNodes;
    public Ground preGround;
    public float moveSpeed;
    public Transform StartPoint;
    [NonSerialized] public TrackChunk[] chunks;
    /// <summary>The road's distance from the level's start at each node.</summary>
    [NonSerialized] public float[] distances;
    TrackChunkBehavior[] behaviors;
    static TrackPointGenerator pointGenerator = new TrackPointGenerator();

    /// <summary>
    /// Lays the road on from the previous ground's end (the level's origin for the first): chains the chunks,
    /// stands the ground at their start and puts a node per interpolated waypoint on each lane, laneWidth apart.
    /// </summary>
    public void Init(Ground pre, float laneWidth)
    {
        preGround = pre;
        TrackChunk last = pre != null ? pre.chunks[pre.chunks.Length - 1] : null;
        chunks = new TrackChunk[road.Length];
        List<TrackWaypoint> points = new List<TrackWaypoint>();
        List<float> dist = new List<float>();
        for (int i = 0; i < road.Length; i++)
        {
            TrackChunk chunk = chunks[i] = MakeChunk(road[i]);
            chunk.MatchLastChunkLastWaypoint(last);
            chunk.Init(TrackMaterialFactory.Instance.GetMaterial(chunk.trackType).WAYPOINT_INTERPOLATION_RESOLUTION, true);
            chunk.InitPosition(last, transform.parent.position, transform.parent.rotation);
            // Neighbouring chunks share their joint point: it is kept once.
            for (int k = i == 0 ? 0 : 1; k < chunk.interpolatedWaypoints.Length; k++)
            {
                TrackWaypoint w = chunk.interpolatedWaypoints[k];
                dist.Add(chunk.absoluteDistance + w.trackDistanceAbsolute);
                w.position = chunk.TransformLocalPositionToGlobal(w.position);
                w.rotation = chunk.TransformLocalRotationToGlobal(w.rotation);
                points.Add(w);
            }
            last = chunk;
        }
        distances = dist.ToArray();
        transform.position = points[0].position;
        transform.rotation = points[0].rotation;
        StartPoint = new GameObject("StartPoint").transform;
        StartPoint.SetParent(transform, false);
        trackNodes = new TrackNodes[3];
        for (int lane = 0; lane < 3; lane++)
        {
            Transform parent = new GameObject("Lane" + (lane - 1)).transform;
            parent.SetParent(transform, false);
            trackNodes[lane] = new TrackNodes { nodes = new Transform[points.Count] };
            for (int k = 0; k < points.Count; k++)
            {
                Transform node = trackNodes[lane].nodes[k] = new GameObject("Node" + k).transform;
                node.SetParent(parent, false);
                node.position = points[k].position + points[k].tangent * (laneWidth * (lane - 1));
                node.rotation = points[k].rotation;
            }
        }
        GetComponent<ObstacleGroup>().CurrGround = this;
    }

    /// <summary>A chunk of the default road (GetStraightChunk), bent along an arc of waypoints when it turns; pipes get their heads.</summary>
    static TrackChunk MakeChunk(Piece piece)
    {
        TrackChunk chunk = TrackChunk.GetStraightChunk(piece.length);
        chunk.trackType = piece.trackType;
        if (piece.trackType == TrackMaterialType.TrackMaterialType.Half3D)
        {
            TrackMeshGeneratorDefault3D pipes = (TrackMeshGeneratorDefault3D)TrackMeshGeneratorFactory.Instance.GetInstance((int)TrackMeshGeneratorType.Default3D);
            pipes.showLeftTrackStartPipeHead = pipes.showCenterTrackStartPipeHead = pipes.showRightTrackStartPipeHead = true;
            pipes.showLeftTrackEndPipeHead = pipes.showCenterTrackEndPipeHead = pipes.showRightTrackEndPipeHead = true;
            chunk.trackMeshGenerator = pipes;
        }
        if (piece.turn != 0)
        {
            int count = 1 + (int)Math.Ceiling(Mathf.Abs(piece.turn) / 15f);
            float radius = piece.length / (Mathf.Abs(piece.turn) * Mathf.Deg2Rad);
            TrackWaypoint w = chunk.waypoints[0];
            chunk.waypoints = new TrackWaypoint[count + 1];
            for (int k = 0; k <= count; k++)
            {
                float angle = piece.turn * k / count, a = Mathf.Abs(angle) * Mathf.Deg2Rad;
                w.position = new Vector3(Math.Sign(piece.turn) * radius * (1 - Mathf.Cos(a)), 0, radius * Mathf.Sin(a));
                w.rotation = Quaternion.Euler(0, angle, 0);
                chunk.waypoints[k] = w;
            }
        }
        return chunk;
    }

    /// <summary>Builds the road's meshes: a behaviour from TrackChunkBehaviorPool per chunk, placed at the chunk's place.</summary>
    public void ShowRoad()
    {
        if (behaviors != null)
            return;
        behaviors = new TrackChunkBehavior[chunks.Length];
        TrackChunk last = preGround != null ? preGround.chunks[preGround.chunks.Length - 1] : null;
        for (int i = 0; i < chunks.Length; i++)
        {
            TrackChunkBehavior behavior = behaviors[i] = TrackChunkBehaviorPool.Instance.GetInstance();
            behavior.transform.position = chunks[i].position;
            behavior.transform.rotation = chunks[i].rotation;
            behavior.Init(chunks[i], pointGenerator, last);
            last = chunks[i];
        }
    }

    /// <summary>Gives the road's behaviours back to the pool.</summary>
    public void HideRoad()
    {
        if (behaviors == null)
            return;
        foreach (TrackChunkBehavior behavior in behaviors)
            TrackChunkBehaviorPool.Instance.ReturnInstance(behavior);
        behaviors = null;
    }

    public ObstacleGroup obstacleGroup { get { return GetComponent<ObstacleGroup>(); } }

    /// <summary>True once position is past the ground's last node.</summary>
    public bool IsPassed(Vector3 position)
    {
        Transform end = trackNodes[1].nodes[trackNodes[1].nodes.Length - 1];
        return Vector3.Dot(position - end.position, end.forward) > 0;
    }

    /// <summary>
    /// Where position is on this ground: the node it has passed (id), the road's direction there, the point of
    /// lane trackId level with it, and the road's distance there.
    /// </summary>
    public TrackInfo GetTrackInfo(Vector3 position, int trackId)
    {
        Transform[] middle = trackNodes[1].nodes;
        TrackInfo info = new TrackInfo { ground = this };
        float best = float.MaxValue, t = 0;
        for (int i = 0; i < middle.Length - 1; i++)
        {
            Vector3 a = middle[i].position, ab = middle[i + 1].position - a;
            float s = Mathf.Clamp01(Vector3.Dot(position - a, ab) / ab.sqrMagnitude);
            Vector3 d = a + ab * s - position;
            if (d.x * d.x + d.z * d.z < best)
            {
                best = d.x * d.x + d.z * d.z;
                info.id = i;
                t = s;
            }
        }
        Transform[] lane = trackNodes[Mathf.Clamp(trackId, -1, 1) + 1].nodes;
        info.direction = (middle[info.id + 1].position - middle[info.id].position).normalized;
        info.point = Vector3.Lerp(lane[info.id].position, lane[info.id + 1].position, t);
        info.distance = Mathf.Lerp(distances[info.id], distances[info.id + 1], t);
        return info;
    }
}
