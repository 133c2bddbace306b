using UnityEngine;

/// <summary>
/// A level's boss: shown again on every show of its group; its record keeps its name and pose.
/// </summary>
public class BossControl : MonoBehaviour
{
    public void Init()
    {
        gameObject.SetActive(true);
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
