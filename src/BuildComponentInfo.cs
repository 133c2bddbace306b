using System;
using UnityEngine;

/// <summary>
/// How a scenery object moves, rotates and animates.
/// </summary>
[Serializable]
public class BuildComponentInfo
{
    public int moveType;
    public int rotateType;
    public Vector3 target;
    public float speed;
    public float acceration;
    public float activeDis;
    public ObstacleAnimClip animClip;
}
