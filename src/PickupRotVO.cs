using UnityEngine;

/// <summary>
/// A spin that all pickups of one key share: speed degrees a second about axis, turned by AssetManager each frame.
/// </summary>
public class PickupRotVO
{
    public Quaternion rot = Quaternion.identity;
    public int speed;
    public Vector3 axis;
    public float angle;
}
