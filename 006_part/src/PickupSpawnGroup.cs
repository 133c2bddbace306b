using UnityEngine;

/// <summary>
/// A group of pickups in a level, shown when the player comes near or through its trigger.
/// </summary>
public class PickupSpawnGroup : MonoBehaviour
{
    public bool isTriggerCreate;
    public bool isSpawned;
    public SpawnGroupTriggerType spawnGroupTriggerType;
    public float distance;
    public int containerId;

    public void ShowPickup()
    {
    }

    public void HidePickup()
    {
    }

    /// <summary>Keeps its pickups as data (editor).</summary>
    public void Serialize()
    {
    }

    /// <summary>Builds its pickups back from the data (editor).</summary>
    public void Deserialize()
    {
    }

    public Vector3 StartPickupPosition()
    {
        return transform.position;
    }
}
