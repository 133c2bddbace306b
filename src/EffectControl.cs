using UnityEngine;

/// <summary>
/// A named effect from the pool (group Effect, view Resources/Effect/&lt;name&gt;), placed at a point or under a
/// parent; it goes back to the pool after duration seconds (-1: when hidden).
/// </summary>
public class EffectControl : MonoBehaviour
{
    private const string RES_GROUP_NAME = "Effect";

    /// <summary>Seconds the effect shows; -1 for endless.</summary>
    public float duration = 1;
    private float time;

    public static EffectControl Play(string effectName, Vector3 position)
    {
        EffectControl effect = Spawn(effectName);
        if (effect != null)
            effect.transform.position = position;
        return effect;
    }

    public static EffectControl Play(string effectName, Transform parent)
    {
        EffectControl effect = Spawn(effectName);
        if (effect != null)
        {
            effect.transform.parent = parent;
            effect.transform.localPosition = Vector3.zero;
        }
        return effect;
    }

    public static void Hide(Transform effect)
    {
        UResourceManager.ReSpawn(effect.gameObject);
    }

    /// <summary>An empty name shows nothing.</summary>
    static EffectControl Spawn(string effectName)
    {
        if (string.IsNullOrEmpty(effectName))
            return null;
        GameObject obj = UResourceManager.Spawn(RES_GROUP_NAME, effectName);
        if (obj == null)
            return null;
        Debug.Log("effect: " + effectName);
        EffectControl effect = obj.GetComponent<EffectControl>();
        if (effect == null)
            effect = obj.AddComponent<EffectControl>();
        effect.time = 0;
        return effect;
    }

    void Update()
    {
        time += Time.deltaTime;
        if (duration >= 0 && time >= duration)
            UResourceManager.ReSpawn(gameObject);
    }
}
