using System;
using UnityEngine;

/// <summary>
/// A skill preview beside a video panel: it stands startDistance ahead of the model; the scene's skill loop reads
/// its timing and animation names.
/// </summary>
public class PreviewSkill : MonoBehaviour
{
    public float startDistance;
    public float waitTime;
    public string defaultAnimatorName;
    public string roleAnimatorName;

    public void OnStart(Transform model, Action<GameObject> addPickup)
    {
    }

    /// <summary>True once the preview has played.</summary>
    public bool OnUpdate()
    {
        return true;
    }
}
