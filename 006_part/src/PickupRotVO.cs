using UnityEngine;

/// <summary>
/// A spin that all pickups of one key share.
/// </summary>
public class PickupRotVO
{
    public Quaternion rot = Quaternion.identity;
}
