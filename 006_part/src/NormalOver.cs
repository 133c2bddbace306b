using UnityEngine;

/// <summary>
/// The end of a normal level: reaching it completes the run.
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
    }
}
