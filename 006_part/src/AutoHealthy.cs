using UnityEngine;

/// <summary>
/// Heals the player over time along the road: value every interval seconds of the running game, unless the road
/// skips it (an obstacle's StopBleed result).
/// </summary>
public class AutoHealthy : MonoBehaviour
{
    public static AutoHealthy instance;

    public float interval = 1;
    public int value = 1;
    private bool isRoadSkip;
    private float time;

    void Awake()
    {
        instance = this;
    }

    /// <summary>True: the road's healing is skipped.</summary>
    public void SetRoadSkip(bool isSkip)
    {
        isRoadSkip = isSkip;
    }

    void Update()
    {
        if (isRoadSkip || !Master.IsGameRun() || PlayerControl.Instance == null)
            return;
        time += Time.deltaTime;
        if (time >= interval)
        {
            time = 0;
            PlayerControl.Instance.AddHealthy(value);
        }
    }
}
