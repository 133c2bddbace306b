/// <summary>
/// Record of a group of buildings: the scenery objects, death zones, ground boxes and road forks of one level part.
/// </summary>
public class BuildGroupData : IDataSerializable
{
    [DataSerializable(factory = typeof(BuildInfoFactory))]
    public BuildInfoData[] builds;

    [DataSerializable(factory = typeof(DeadTriggerFactory))]
    public DeadTriggerData[] deadTriggers;

    [DataSerializable(factory = typeof(BoxColliderFactory))]
    public BoxColliderData[] boxColliders;

    [DataSerializable(factory = typeof(RoadChangeFactory))]
    public RoadChangeData[] roadChanges;

    public void Serialize(DataSerializer dataSerializer)
    {
        dataSerializer.Serialize("builds", ref builds, BuildInfoFactory.Instance);
        dataSerializer.Serialize("deadTriggers", ref deadTriggers, DeadTriggerFactory.Instance);
        dataSerializer.Serialize("boxColliders", ref boxColliders, BoxColliderFactory.Instance);
        dataSerializer.Serialize("roadChanges", ref roadChanges, RoadChangeFactory.Instance);
    }
}
