using UnityEngine;

/// <summary>
/// An obstacle's trigger box: the player entering it activates the obstacle.
/// </summary>
public class ActiveTrigger : MonoBehaviour
{

}
