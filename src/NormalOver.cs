using UnityEngine;

/// <summary>
/// The end of a normal level: reaching it completes the run (LevelModelManager ends it).
/// </summary>
public class NormalOver : MonoBehaviour
{
    public static NormalOver Instance;

    void Awake()
    {
        Instance = this;
    }

    public void OverTrigger()
    {
        LevelModelManager.Instance.isLevelFinish = true;
    }
}
