using System;
using UnityEngine;

/// <summary>
/// Moves an obstacle or a container along its guide points.
/// </summary>
[Serializable]
public class SplineObstacleAttribute
{
    public float ActiveDistance;
    public float speed;
    public ActiveType activeType;
    public bool openDistanceMode;
    public bool isLoop;
    public bool AutoClose;
    public KeyframeAnimAttribute keyframeAttribute;
    public Transform[] mTransforms;
    public Transform triggerTarget;

    public void DrawGizmos(Transform tr)
    {
    }

    public void Init(Transform tr, Transform child)
    {
    }

    public void Reset()
    {
    }

    public void Update()
    {
    }

    public void KeyFrameAnimLogic(Transform tr, Animation anim)
    {
    }

    public void Deserialize(ObstacleComponentFieldInfo obsInfo, Transform parent)
    {
    }

    public void Deserialize(ObstacleContainerFieldInfo obsInfo, Transform parent)
    {
    }
}
