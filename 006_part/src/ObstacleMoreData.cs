using System;
using System.Reflection;
using UnityEngine;

/// <summary>
/// One step of a scripted multi-step obstacle (ObstacleType.MoreData).
/// </summary>
[Serializable]
public class ObstacleMoreData
{
    public ObstacleMoreState state;
    public ObstacleMoreItemType type;
    public GameObject target;
    public float time;
    public float gapTime;
    public Vector3 Vec;
    public string str;

    /// <summary>Takes every value of data.</summary>
    public void SetData(ObstacleMoreData data)
    {
        foreach (FieldInfo f in typeof(ObstacleMoreData).GetFields()) f.SetValue(this, f.GetValue(data));
    }
}
