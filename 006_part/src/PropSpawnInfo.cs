using System;
using UnityEngine;

/// <summary>
/// A prop's place in an obstacle group's data.
/// </summary>
[Serializable]
public class PropSpawnInfo
{
    public int spawnID;
    public float showRate;
}
