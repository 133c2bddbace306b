using UnityEngine;

/// <summary>
/// Heals the player over time along the road.
/// </summary>
public class AutoHealthy : MonoBehaviour
{
    public static AutoHealthy instance;

    void Awake()
    {
        instance = this;
    }

    /// <summary>True: the road's healing is skipped.</summary>
    public void SetRoadSkip(bool isSkip)
    {
    }
}
