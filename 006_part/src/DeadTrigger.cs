using UnityEngine;

/// <summary>
/// A zone that kills the player; he comes back at its resurrect position.
/// </summary>
public class DeadTrigger : MonoBehaviour
{
    public Vector3 resurrectPosition;
}
