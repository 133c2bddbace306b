using System;
using UnityEngine;

/// <summary>
/// A skill preview beside a video panel: its lead-in and the animations it plays on the model.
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

    /// <summary>False once the preview has ended.</summary>
    public bool OnUpdate()
    {
        return false;
    }
}
