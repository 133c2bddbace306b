/// <summary>
/// Copies an obstacle group's parts to their saved records (…Data) and back, as BuildGroupTransition does for the build layer.
/// </summary>
public static class ObstacleGroupTransition
{
    public static void TransCameraParamRecordData(CameraParameterRecorderData data, CameraParameterRecorder info)
    {
    }

    public static void TransCameraParamRecord(CameraParameterRecorder info, CameraParameterRecorderData data)
    {
    }

    public static void TransDefendEnemyObstacleData(DefendEnemyObstacleData data, DefendEnemyObstacle info)
    {
    }

    public static void TransDefendEnemyObstacle(DefendEnemyObstacle info, DefendEnemyObstacleData data)
    {
    }

    public static void TransObstacleComponentFieldInfoData(ObstacleComponentFieldInfoData data, ObstacleComponentFieldInfo info)
    {
    }

    public static void TransObstacleComponentFieldInfo(ObstacleComponentFieldInfo info, ObstacleComponentFieldInfoData data)
    {
    }

    public static void TransObstacleContainerFieldInfoData(ObstacleContainerFieldInfoData data, ObstacleContainerFieldInfo info)
    {
    }

    public static void TransObstacleContainerFieldInfo(ObstacleContainerFieldInfo info, ObstacleContainerFieldInfoData data)
    {
    }

    public static void TransPropSpawnInfoData(PropSpawnInfoData data, PropSpawnInfo info)
    {
        data.spawnID = info.spawnID;
        data.showRate = info.showRate;
        data.localPosition = info.localPosition;
        data.localRotation = info.localRotation;
    }

    public static void TransPropSpawnInfo(PropSpawnInfo info, PropSpawnInfoData data)
    {
        info.spawnID = data.spawnID;
        info.showRate = data.showRate;
        info.localPosition = data.localPosition;
        info.localRotation = data.localRotation;
    }

    public static void TransPickupGroupData(PickupSpawnGroupData data, PickupSpawnGroup info)
    {
        data.name = info.name;
        data.containerId = info.containerId;
        data.localPosition = info.transform.localPosition;
        data.localRotation = info.transform.localRotation;
        data.isTriggerCreate = info.isTriggerCreate;
        data.spawnGroupTriggerType = (int)info.spawnGroupTriggerType;
        data.distance = info.distance;
        data.spawnID = info.spawnID;
        data.pickupPositions = info.pickupPositions;
        data.effectType = (int)info.effectType;
        data.startSpeed = info.startSpeed;
        data.height = info.height;
        data.time = info.time;
        data.shift = info.shift;
        data.forward = info.forward;
        data.autoToPlayerTime = info.autoToPlayerTime;
        UnityEngine.BoxCollider col = info.GetComponent<UnityEngine.BoxCollider>();
        if (col != null)
        {
            data.colliderCenter = col.center;
            data.colliderSize = col.size;
        }
    }

    public static void TransPickupGroup(PickupSpawnGroup info, PickupSpawnGroupData data, bool isPlaying)
    {
        // The group's object is already placed under its container or group; isPlaying chose which.
        info.containerId = data.containerId;
        info.transform.localPosition = data.localPosition;
        info.transform.localRotation = data.localRotation;
        info.isTriggerCreate = data.isTriggerCreate;
        info.spawnGroupTriggerType = (SpawnGroupTriggerType)data.spawnGroupTriggerType;
        info.distance = data.distance;
        info.spawnID = data.spawnID;
        info.pickupPositions = data.pickupPositions ?? new UnityEngine.Vector3[0];
        info.effectType = (SpawnGroupEffectType)data.effectType;
        info.startSpeed = data.startSpeed;
        info.height = data.height;
        info.time = data.time;
        info.shift = data.shift;
        info.forward = data.forward;
        info.autoToPlayerTime = data.autoToPlayerTime;
        if (info.spawnGroupTriggerType == SpawnGroupTriggerType.触发器激活)
        {
            UnityEngine.BoxCollider col = info.gameObject.AddComponent<UnityEngine.BoxCollider>();
            col.isTrigger = true;
            col.center = data.colliderCenter;
            col.size = data.colliderSize;
        }
    }

    public static void TransEnemyControlData(EnemyControlData data, EnemyControl info)
    {
        data.localPosition = info.transform.localPosition;
        data.localRotation = info.transform.localRotation;
        data.startPosition = info.start.localPosition;
        data.startRotation = info.start.localRotation;
        data.endPosition = info.end.localPosition;
        data.endRotation = info.end.localRotation;
    }

    public static void TransEnemyControl(EnemyControl info, EnemyControlData data)
    {
        info.transform.localPosition = data.localPosition;
        info.transform.localRotation = data.localRotation;
        info.start = new UnityEngine.GameObject("start").transform;
        info.start.parent = info.transform;
        info.start.localPosition = data.startPosition;
        info.start.localRotation = data.startRotation;
        info.end = new UnityEngine.GameObject("end").transform;
        info.end.parent = info.transform;
        info.end.localPosition = data.endPosition;
        info.end.localRotation = data.endRotation;
    }

    public static void TransSwitchRoadModeData(SwitchRoadModeData data, SwitchRoadMode info)
    {
        data.roadType = (int)info.roadType;
        data.localPosition = info.transform.localPosition;
        data.localRotation = info.transform.localRotation;
        data.localScale = info.transform.localScale;
        UnityEngine.BoxCollider col = info.GetComponent<UnityEngine.BoxCollider>();
        data.colliderCenter = col.center;
        data.colliderSize = col.size;
    }

    public static void TransSwitchRoadMode(SwitchRoadMode info, SwitchRoadModeData data)
    {
        info.roadType = (SwitchRoadMode.RoadType)data.roadType;
        info.transform.localPosition = data.localPosition;
        info.transform.localRotation = data.localRotation;
        info.transform.localScale = data.localScale;
        UnityEngine.BoxCollider col = info.gameObject.AddComponent<UnityEngine.BoxCollider>();
        col.isTrigger = true;
        col.center = data.colliderCenter;
        col.size = data.colliderSize;
    }

    public static void TransStoryControlData(StoryControlData data, StoryControl info)
    {
    }

    public static void TransStoryControl(StoryControl info, StoryControlData data)
    {
    }

    public static void TransTutorialShowData(TutorialShowData data, TutorialShow info)
    {
    }

    public static void TransTutorialShow(TutorialShow info, TutorialShowData data)
    {
    }

    public static void TransShakeCameraTriggerData(ShakeCameraTriggerData data, ShakeCameraTrigger info)
    {
    }

    public static void TransShakeCameraTrigger(ShakeCameraTrigger info, ShakeCameraTriggerData data)
    {
    }

    public static void TransDefendEnemyStopData(DefendEnemyStopData data, DefendEnemyStop info)
    {
    }

    public static void TransDefendEnemyStop(DefendEnemyStop info, DefendEnemyStopData data)
    {
    }

    public static void TransGamePushItemData(GamePushItemData data, GamePushItem info)
    {
    }

    public static void TransGamePushItem(GamePushItem info, GamePushItemData data)
    {
    }

    public static void TransCameraBlurTriggerData(CameraBlurTriggerData data, CameraBlurTrigger info)
    {
    }

    public static void TransCameraBlurTrigger(CameraBlurTrigger info, CameraBlurTriggerData data)
    {
    }

    public static void TransForceRollTriggerData(ForceRollTriggerData data, ForceRollTrigger info)
    {
    }

    public static void TransForceRollTrigger(ForceRollTrigger info, ForceRollTriggerData data)
    {
    }

    public static void TransObstacleTriggerData(ObstacleTriggerData data, ObstacleTrigger info)
    {
    }

    public static void TransObstalceTrigger(ObstacleTrigger info, ObstacleTriggerData data)
    {
    }

    public static PlebData TransPlebData(PlebObstacle pleb)
    {
        return null;
    }

    public static void TransPlebObstacle(PlebObstacle pleb, PlebData data)
    {
    }
}
