using UnityEngine;

/// <summary>
/// A zone that makes the player roll.
/// </summary>
public class ForceRollTrigger : MonoBehaviour
{
    public void Init()
    {
    }
}
