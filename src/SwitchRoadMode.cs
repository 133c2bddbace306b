/*
 * Unity trigger component that stores a selected road type and watches for the player entering.
 */
using UnityEngine;

public class SwitchRoadMode : MonoBehaviour
{
    public SwitchRoadMode.RoadType roadType;

    private void OnTriggerEnter(Collider collider)
    {
        // Requires both the object name and the tag to equal Player.
        if (collider.name == "Player" && collider.CompareTag("Player"))
        {
        }
    }

    public enum RoadType
    {
        街道模式,
        河流模式,
        射击模式
    }
}
