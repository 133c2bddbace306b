using System;
using UnityEngine;

/// <summary>
/// A skill preview beside a video panel: it stands startDistance ahead of the model, and each round it lays out copies
/// of its pickups (handed to the scene, which removes them) and plays for duration seconds.
/// </summary>
public class PreviewSkill : MonoBehaviour
{
    public float startDistance;
    public float waitTime;
    public string defaultAnimatorName;
    public string roleAnimatorName;
    public float duration = 1f;
    public GameObject[] pickups;

    float curTime;

    public void OnStart(Transform model, Action<GameObject> addPickup)
    {
        curTime = 0;
        for (int i = 0; i < pickups.Length; i++)
        {
            GameObject pickup = Instantiate(pickups[i]);
            pickup.SetActive(true);
            addPickup(pickup);
        }
    }

    /// <summary>True once the preview has played its duration.</summary>
    public bool OnUpdate()
    {
        curTime += Time.deltaTime;
        return curTime >= duration;
    }
}
