using UnityEngine;

/// <summary>
/// Where a runner is on the ground (Character.GetMoveDirection): the node of the ground's lanes it has passed
/// (id), the road's direction there, the point of its lane level with it, and the road's distance there.
/// </summary>
public class TrackInfo
{
    public int id;
    public Ground ground;
    public Vector3 direction;
    public Vector3 point;
    public float distance;
}
