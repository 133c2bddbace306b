using System;
using UnityEngine;

/// <summary>
/// A prop's place in an obstacle group's data: which prop, how often it shows, and its pose in the group.
/// </summary>
[Serializable]
public class PropSpawnInfo
{
    public int spawnID;
    public float showRate = 1f;
    public Vector3 localPosition;
    public Quaternion localRotation = Quaternion.identity;
}
