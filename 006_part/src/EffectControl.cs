using UnityEngine;

/// <summary>
/// A named effect from the pool, placed at a point or under a parent.
/// </summary>
public class EffectControl : MonoBehaviour
{
    /// <summary>Seconds the effect shows; -1 for endless.</summary>
    public float duration = -1;

    public static EffectControl Play(string effectName, Vector3 position)
    {
        return null;
    }

    public static EffectControl Play(string effectName, Transform parent)
    {
        return null;
    }

    public static void Hide(Transform effect)
    {
    }
}
