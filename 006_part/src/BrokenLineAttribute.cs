using System;
using UnityEngine;

/// <summary>
/// The broken-line (Folt) obstacle: flies an item along its points and catches it.
/// </summary>
[Serializable]
public class BrokenLineAttribute
{
    public ActiveType activeType;
    public bool openDistanceMode;
    public float activeDistance;
    public float startSpeed;
    public float gravity;
    public Transform[] brokenLinePoints;
    public BrokenLineAnimEvent[] brokenLineEvent;
    public Transform catchTrans;
    public Transform triggerTarget;
    public int openType;
    public SpawnType spawnType;
    public int spawnID;
    public int catchAnimID;

    public void DrawGizmos(Transform tr)
    {
    }

    public void Init(ObstacleComponent obstacle)
    {
    }

    public void Reset()
    {
    }

    public void Logic()
    {
    }

    public void RecycleItem()
    {
    }

    public void OnCatchItemTrigger(Collider other)
    {
    }

    public void Deserialize(ObstacleComponentFieldInfo obsInfo, Transform parent, bool isRunning)
    {
    }
}
