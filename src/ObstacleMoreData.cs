using System;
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

    /// <summary>
    /// Takes the step's settings of data. The target stays this step's own: it is an object of the obstacle that
    /// holds the list, and a saved or scene copy's target is another obstacle's.
    /// </summary>
    public void SetData(ObstacleMoreData data)
    {
        state = data.state;
        type = data.type;
        time = data.time;
        gapTime = data.gapTime;
        Vec = data.Vec;
        str = data.str;
    }
}
