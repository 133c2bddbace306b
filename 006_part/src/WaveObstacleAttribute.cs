using System;
using UnityEngine;

/// <summary>
/// Rocks an obstacle on the waves.
/// </summary>
[Serializable]
public class WaveObstacleAttribute
{
    public void Init(Transform tr)
    {
    }

    public void Update()
    {
    }
}
