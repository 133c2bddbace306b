using UnityEngine;

/// <summary>
/// A level's boss: its group calls Init on every show; its record keeps its name and pose.
/// </summary>
public class BossControl : MonoBehaviour
{
    public void Init()
    {
    }

    public BossControlData Serialize()
    {
        BossControlData data = new BossControlData();
        ObstacleGroupTransition.TransZoneData(data, this);
        return data;
    }

    public void Deserialize(BossControlData data)
    {
        ObstacleGroupTransition.TransZone(this, data, null);
    }
}
