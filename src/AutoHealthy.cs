using UnityEngine;

/// <summary>
/// The road's own bleeding of the player's health; an obstacle's StopBleed result tells it whether the road skips it
/// (autoBleed off).
/// </summary>
public class AutoHealthy : MonoBehaviour
{
    public static AutoHealthy instance;

    private bool isRoadSkip;

    void Awake()
    {
        instance = this;
    }

    /// <summary>True: the road's bleeding is skipped.</summary>
    public void SetRoadSkip(bool isSkip)
    {
        isRoadSkip = isSkip;
    }
}
