using UnityEngine;

/// <summary>
/// A zone that makes the player roll; its group calls Init on every show.
/// </summary>
public class ForceRollTrigger : MonoBehaviour
{
    public void Init()
    {
    }
}
