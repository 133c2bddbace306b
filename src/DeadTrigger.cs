using UnityEngine;

/// <summary>
/// A scenery group's death zone as its record keeps it (a trigger box on the Obstacle layer) and the resurrect position
/// it carries.
/// </summary>
public class DeadTrigger : MonoBehaviour
{
    public Vector3 resurrectPosition;
}
