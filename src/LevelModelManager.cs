using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The run's level (not the map's ModelLevelManager): its row of UDataLevelConfig (type, target, obstacle damage,
/// camera), the target's progress, and the run's end: the stars the result earns against the level's star
/// conditions, saved as KaiJiaCurStar, and the result screen through ModelLevelManager.
/// </summary>
public class LevelModelManager : MonoBehaviour
{
    public static LevelModelManager Instance;

    public LevelType type;
    public bool isLevelFinish;
    public bool isComplete;
    public UDataLevelConfig level;
    public int targetID;
    public int cameraID;
    /// <summary>What the run has of the level's target (AddLevelTargetProgress).</summary>
    public float progress;

    void Awake()
    {
        Instance = this;
    }

    /// <summary>The level the map points at.</summary>
    public void Init(UDataLevelConfig level)
    {
        this.level = level;
        ModelLevelGameMessage message = new ModelLevelGameMessage(level);
        type = message.levelType;
        targetID = message.targetID;
        cameraID = level.cameraID;
        progress = 0;
        isLevelFinish = isComplete = false;
    }

    void Update()
    {
        if (isLevelFinish && !isComplete && Master.GameState == GameState.Running)
            OnLevelOver(true);
    }

    /// <summary>True when the level's goal is of this type and counts this id.</summary>
    public bool CompareTarget(LevelType targetType, int id)
    {
        return type == targetType && targetID == id;
    }

    public void AddLevelTargetProgress(float value)
    {
        progress += value;
    }

    public float GetObstacleDamage()
    {
        return level.obstacleDamage;
    }

    /// <summary>None of this game's level types is an enemy level.</summary>
    public bool IsEnemyLevel()
    {
        return false;
    }

    public bool IsRunAfterLevel()
    {
        return false;
    }

    /// <summary>
    /// Puts the level's own camera parameters back on the follow camera: the preset cameraID of the camera config
    /// (cameraCfg, CameraParam by id); the camera eases to them at the preset's damping.
    /// </summary>
    public void AdjustCameraAuto()
    {
        CameraParam param = CfgManager.Load<Dictionary<int, CameraParam>>("cameraCfg")[cameraID];
        CameraFollow follow = CameraFollow.Instance;
        follow.isFollowTarget = param.isFollowTarget;
        follow.isAutoRotate = param.isAutoRotate;
        follow.distance = param.distance;
        follow.distanceDamping = param.distanceDamping;
        follow.height = param.height;
        follow.heightDamping = param.heightDamping;
        follow.shiftAngle = param.shiftAngle;
        follow.shiftDamping = param.shiftDamping;
        follow.targetPos = param.targetPos;
        follow.targetPosDamping = param.targetPosDamping;
        follow.targetRot = param.targetRot;
        follow.targetRotDamping = param.targetRotDamping;
        follow.fieldOfView = param.fieldOfView;
        follow.fieldOfViewDamping = param.fieldOfViewDamping;
        follow.farClipPlane = param.farClipPlane;
        follow.farDamping = param.farDamping;
    }

    /// <summary>
    /// The number the stars count: the run's time on a level whose conditions fall (a time limit), the
    /// distance on a 平推距离 level, the coins picked up on a 吃金币 level, else the target's progress.
    /// </summary>
    int GetResultNum()
    {
        if (DataManagerLevel.isTimeLimit(level))
            return (int)DynamicData.RunTime;
        if (type == LevelType.平推距离)
            return (int)DynamicData.RunDistance;
        if (type == LevelType.吃金币)
            return UGameDataManager.getVali(GameData.PickUp_Id);
        return (int)progress;
    }

    /// <summary>
    /// The run ends (reachedEnd: at the level's end, else dead): it stops, the stars a finished run earns are
    /// saved as KaiJiaCurStar, and with a star the win screen opens, else the failure screen.
    /// </summary>
    public void OnLevelOver(bool reachedEnd)
    {
        isComplete = true;
        Master.GameState = GameState.LevelComplete;
        PlayerControl.Instance.StopRun();
        ModelLevelManager map = ModelLevelManager.instance;
        int result = GetResultNum();
        int stars = reachedEnd ? DataManagerLevel.getResultStarNum(level, result) : 0;
        if (reachedEnd)
            CameraFollow.Instance.GetComponent<WinCamera>().PlayAnimation(stars > 0);
        UPlayerUtils.Save("KaiJiaCurStar", stars);
        if (stars > 0)
            UIGameResult.Show(map.gameOverAndGetReward(result, map.IsNormalLevel), true);
        else
            UIGameResult.Show(map.challengeFailed(result), false);
    }
}
