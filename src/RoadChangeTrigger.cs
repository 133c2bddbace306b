using UnityEngine;

/// <summary>
/// A zone where the road forks: the swipe that takes the player onto the other road.
/// </summary>
public class RoadChangeTrigger : MonoBehaviour
{
    public SwipeDir swipeDir;
}
