using UnityEngine;

/// <summary>
/// A zone that activates obstacles; its group calls Init on every show.
/// </summary>
public class ObstacleTrigger : MonoBehaviour
{
    public void Init()
    {
    }
}
