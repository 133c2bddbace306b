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
    }

    public static void TransPropSpawnInfo(PropSpawnInfo info, PropSpawnInfoData data)
    {
    }

    public static void TransPickupGroupData(PickupSpawnGroupData data, PickupSpawnGroup info)
    {
    }

    public static void TransPickupGroup(PickupSpawnGroup info, PickupSpawnGroupData data, bool isPlaying)
    {
    }

    public static void TransEnemyControlData(EnemyControlData data, EnemyControl info)
    {
    }

    public static void TransEnemyControl(EnemyControl info, EnemyControlData data)
    {
    }

    public static void TransSwitchRoadModeData(SwitchRoadModeData data, SwitchRoadMode info)
    {
    }

    public static void TransSwitchRoadMode(SwitchRoadMode info, SwitchRoadModeData data)
    {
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
