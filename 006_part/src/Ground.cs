using System;
using UnityEngine;

/// <summary>
/// One ground (road piece) of the level: its lanes' nodes, start point and the speed on it.
/// </summary>
public class Ground : MonoBehaviour
{
    [Serializable]
    public class TrackNodes
    {
        public Transform[] nodes;
    }

    public TrackNodes[] trackNodes;
    public Ground preGround;
    public float moveSpeed;
    public Transform StartPoint;
}
