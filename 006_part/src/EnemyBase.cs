using UnityEngine;

/// <summary>
/// An enemy the player slashes.
/// </summary>
public class EnemyBase : MonoBehaviour
{
    /// <summary>True when the hit registered.</summary>
    public bool OnHurt(float damage, bool isLeft)
    {
        return false;
    }

    public bool isDead()
    {
        return false;
    }
}
