/// <summary>
/// Record of an obstacle group: what ObstacleGroup keeps of its obstacles, containers, pickups,
/// enemies and triggers, one array per kind.
/// </summary>
public class ObstacleGroupData : IDataSerializable
{
    /// <summary>
    /// canUseDriver and obstacleTag are single values. Every field after them is one array per kind
    /// of part, and each element is a record filled by the matching Trans…Data method in
    /// ObstacleGroupTransition.
    /// </summary>
    [DataSerializable]
    public bool canUseDriver;

    [DataSerializable]
    public string obstacleTag;

    /// <summary>
    /// Each factory type named in an attribute is also passed to the matching Serialize call below;
    /// when an element type changes, both places need the new type.
    /// </summary>
    [DataSerializable(factory = typeof(DefaultDataSerializableFactory<ObstacleComponentFieldInfoData>))]
    public ObstacleComponentFieldInfoData[] obstacleInfoList;

    /// <summary>
    /// Container records carry containerId, which obstacle, pickup group, shake camera and obstacle
    /// trigger records also store to point at their container.
    /// </summary>
    [DataSerializable(factory = typeof(DefaultDataSerializableFactory<ObstacleContainerFieldInfoData>))]
    public ObstacleContainerFieldInfoData[] obstacleContainerList;

    [DataSerializable(factory = typeof(DefaultDataSerializableFactory<PropSpawnInfoData>))]
    public PropSpawnInfoData[] propSpawnInfos;

    [DataSerializable(factory = typeof(DefaultDataSerializableFactory<PickupSpawnGroupData>))]
    public PickupSpawnGroupData[] pickupGroups;

    /// <summary>
    /// Camera recorder records hold the pose, the settings and the spline node poses written by
    /// TransCameraParamRecordData.
    /// </summary>
    [DataSerializable(factory = typeof(DefaultDataSerializableFactory<CameraParameterRecorderData>))]
    public CameraParameterRecorderData[] cameraParameterRecord;

    /// <summary>
    /// Enemy records store the enemy's local pose plus the local poses of its start and end
    /// children; loading builds new start and end objects under the enemy.
    /// </summary>
    [DataSerializable(factory = typeof(DefaultDataSerializableFactory<EnemyControlData>))]
    public EnemyControlData[] enemys;

    [DataSerializable(factory = typeof(DefaultDataSerializableFactory<BossControlData>))]
    public BossControlData[] bossList;

    /// <summary>
    /// Pleb records hold only name, pose and any zone collider values; TransPlebData creates each
    /// one rather than filling a record it is given.
    /// </summary>
    [DataSerializable(factory = typeof(DefaultDataSerializableFactory<PlebData>))]
    public PlebData[] plebs;

    [DataSerializable(factory = typeof(DefaultDataSerializableFactory<SwitchRoadModeData>))]
    public SwitchRoadModeData[] roadModes;

    [DataSerializable(factory = typeof(DefaultDataSerializableFactory<StoryControlData>))]
    public StoryControlData[] storyControl;

    [DataSerializable(factory = typeof(DefaultDataSerializableFactory<TutorialShowData>))]
    public TutorialShowData[] tutorialShow;

    [DataSerializable(factory = typeof(DefaultDataSerializableFactory<ShakeCameraTriggerData>))]
    public ShakeCameraTriggerData[] shakeCameraTriggers;

    [DataSerializable(factory = typeof(DefaultDataSerializableFactory<DefendEnemyStopData>))]
    public DefendEnemyStopData[] defendEnemyStop;

    [DataSerializable(factory = typeof(DefaultDataSerializableFactory<DefendEnemyObstacleData>))]
    public DefendEnemyObstacleData[] defendEnemyObstacle;

    [DataSerializable(factory = typeof(DefaultDataSerializableFactory<GamePushItemData>))]
    public GamePushItemData[] gamePushItem;

    [DataSerializable(factory = typeof(DefaultDataSerializableFactory<CameraBlurTriggerData>))]
    public CameraBlurTriggerData[] cameraBlurTriggers;

    [DataSerializable(factory = typeof(DefaultDataSerializableFactory<ForceRollTriggerData>))]
    public ForceRollTriggerData[] forceRollTriggers;

    /// <summary>
    /// An obstacle trigger record takes its containerId from the nearest ObstacleContainer at or
    /// above the trigger, or 0 when there is none.
    /// </summary>
    [DataSerializable(factory = typeof(DefaultDataSerializableFactory<ObstacleTriggerData>))]
    public ObstacleTriggerData[] obstacleTriggers;

    /// <summary>
    /// Keys match the field names and follow the declaration order; ref lets each call both hand
    /// the field's value to the serializer and take a new one back.
    /// </summary>
    public void Serialize(DataSerializer dataSerializer)
    {
        dataSerializer.Serialize("canUseDriver", ref canUseDriver);
        dataSerializer.Serialize("obstacleTag", ref obstacleTag);
        // Each array call gets its factory's shared Instance, so the serializer has something that
        // builds elements of the right record type.
        dataSerializer.Serialize("obstacleInfoList", ref obstacleInfoList, DefaultDataSerializableFactory<ObstacleComponentFieldInfoData>.Instance);
        dataSerializer.Serialize("obstacleContainerList", ref obstacleContainerList, DefaultDataSerializableFactory<ObstacleContainerFieldInfoData>.Instance);
        dataSerializer.Serialize("propSpawnInfos", ref propSpawnInfos, DefaultDataSerializableFactory<PropSpawnInfoData>.Instance);
        dataSerializer.Serialize("pickupGroups", ref pickupGroups, DefaultDataSerializableFactory<PickupSpawnGroupData>.Instance);
        dataSerializer.Serialize("cameraParameterRecord", ref cameraParameterRecord, DefaultDataSerializableFactory<CameraParameterRecorderData>.Instance);
        dataSerializer.Serialize("enemys", ref enemys, DefaultDataSerializableFactory<EnemyControlData>.Instance);
        dataSerializer.Serialize("bossList", ref bossList, DefaultDataSerializableFactory<BossControlData>.Instance);
        dataSerializer.Serialize("plebs", ref plebs, DefaultDataSerializableFactory<PlebData>.Instance);
        dataSerializer.Serialize("roadModes", ref roadModes, DefaultDataSerializableFactory<SwitchRoadModeData>.Instance);
        dataSerializer.Serialize("storyControl", ref storyControl, DefaultDataSerializableFactory<StoryControlData>.Instance);
        dataSerializer.Serialize("tutorialShow", ref tutorialShow, DefaultDataSerializableFactory<TutorialShowData>.Instance);
        dataSerializer.Serialize("shakeCameraTriggers", ref shakeCameraTriggers, DefaultDataSerializableFactory<ShakeCameraTriggerData>.Instance);
        dataSerializer.Serialize("defendEnemyStop", ref defendEnemyStop, DefaultDataSerializableFactory<DefendEnemyStopData>.Instance);
        dataSerializer.Serialize("defendEnemyObstacle", ref defendEnemyObstacle, DefaultDataSerializableFactory<DefendEnemyObstacleData>.Instance);
        dataSerializer.Serialize("gamePushItem", ref gamePushItem, DefaultDataSerializableFactory<GamePushItemData>.Instance);
        dataSerializer.Serialize("cameraBlurTriggers", ref cameraBlurTriggers, DefaultDataSerializableFactory<CameraBlurTriggerData>.Instance);
        dataSerializer.Serialize("forceRollTriggers", ref forceRollTriggers, DefaultDataSerializableFactory<ForceRollTriggerData>.Instance);
        dataSerializer.Serialize("obstacleTriggers", ref obstacleTriggers, DefaultDataSerializableFactory<ObstacleTriggerData>.Instance);
    }
}
