/// <summary>
/// Record of an obstacle group (the arrays ObstacleGroup fills and rebuilds from come with its records).
/// </summary>
public class ObstacleGroupData : IDataSerializable
{
    [DataSerializable]
    public bool canUseDriver;

    [DataSerializable]
    public string obstacleTag;

    public void Serialize(DataSerializer dataSerializer)
    {
        dataSerializer.Serialize("canUseDriver", ref canUseDriver);
        dataSerializer.Serialize("obstacleTag", ref obstacleTag);
    }
}
