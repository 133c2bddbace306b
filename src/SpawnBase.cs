/*
 * Holds the spawn settings shared by spawned items: type, duration, spawnID and showRate.
 */
using UnityEngine;

public class SpawnBase : MonoBehaviour
{
    [HideInInspector]
    public SpawnType type;
    public float duration;
    public int spawnID = 1;
    public float showRate = 1f;
}
