using UnityEngine;

/// <summary>
/// A pickup's shape effect, made per pickup.
/// </summary>
public class CoinShapeEffect
{
    Transform trans;
    PickupSpawn pickup;

    public CoinShapeEffect(Transform trans, PickupSpawn pickup)
    {
        this.trans = trans;
        this.pickup = pickup;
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
