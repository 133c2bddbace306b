using UnityEngine;

/// <summary>
/// 多段障碍一步的数据: the saved twin of ObstacleMoreData (state and type as their numbers). The
/// target is the obstacle's own object and stays with the prefab, so it is not kept.
/// </summary>
public class ObstacleMoreItemData : IDataSerializable
{
    [DataSerializable] public int state;
    [DataSerializable] public int type;
    [DataSerializable] public float time;
    [DataSerializable] public float gapTime;
    [DataSerializable] public Vector3 Vec;
    [DataSerializable] public string str;

    public void Serialize(DataSerializer dataSerializer)
    {
        dataSerializer.Serialize("state", ref state);
        dataSerializer.Serialize("type", ref type);
        dataSerializer.Serialize("time", ref time);
        dataSerializer.Serialize("gapTime", ref gapTime);
        dataSerializer.Serialize("Vec", ref Vec);
        dataSerializer.Serialize("str", ref str);
    }
}
