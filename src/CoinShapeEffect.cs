using UnityEngine;

/// <summary>
/// A pickup's shape effect, made per pickup.
/// </summary>
public class CoinShapeEffect
{
    public CoinShapeEffect(Transform trans, PickupSpawn pickup)
    {
    }

    public void Reset()
    {
    }

    public bool Logic()
    {
        return false;
    }

    public bool ShowEffect()
    {
        return false;
    }
}
