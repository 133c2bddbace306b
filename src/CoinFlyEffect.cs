using System;
using UnityEngine;

/// <summary>
/// A pickup's fly-to-the-player effect.
/// </summary>
[Serializable]
public class CoinFlyEffect
{
    public void SetCoinFlyEffect(Transform tr, PickupSpawn pickup)
    {
    }

    public void Reset()
    {
    }

    /// <summary>True while the effect moves the pickup this frame.</summary>
    public bool Logic()
    {
        return false;
    }

    /// <summary>True when the effect takes over the pickup's collection.</summary>
    public bool ShowEffect()
    {
        return false;
    }
}
