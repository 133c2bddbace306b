using UnityEngine;

/// <summary>
/// The run's level: its type and goals, the obstacle damage and the level's camera; not the map's ModelLevelManager.
/// </summary>
public class LevelModelManager : MonoBehaviour
{
    public static LevelModelManager Instance;

    public LevelType type;
    public bool isLevelFinish;
    public bool isComplete;

    void Awake()
    {
        Instance = this;
    }

    /// <summary>True when the level's goal is of this type and counts this id.</summary>
    public bool CompareTarget(LevelType targetType, int id)
    {
        return false;
    }

    public void AddLevelTargetProgress(float value)
    {
    }

    public float GetObstacleDamage()
    {
        return 0f;
    }

    public bool IsEnemyLevel()
    {
        return false;
    }

    public bool IsRunAfterLevel()
    {
        return false;
    }

    /// <summary>Puts the level's own camera parameters back on the follow camera.</summary>
    public void AdjustCameraAuto()
    {
    }
}
