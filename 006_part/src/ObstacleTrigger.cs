using UnityEngine;

/// <summary>
/// A zone that activates obstacles.
/// </summary>
public class ObstacleTrigger : MonoBehaviour
{
    public void Init()
    {
    }
}
