using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A group of pickups in a level (a coin line, a bubble's release), shown when the player comes near or through its
/// trigger: its pickups of one kind are spawned from the pool at their places and appear in place, falling or on a
/// parabola.
/// </summary>
public class PickupSpawnGroup : MonoBehaviour
{
    /// <summary>Shown only by the pickupBubble obstacle that lists it.</summary>
    public bool isTriggerCreate;
    public bool isSpawned;
    public SpawnGroupTriggerType spawnGroupTriggerType;
    public float distance;
    public int containerId;

    /// <summary>The pickups' pool key (their spawnID) and their local places.</summary>
    public int spawnID = 1;
    public Vector3[] pickupPositions;

    public SpawnGroupEffectType effectType;
    public float startSpeed;
    public float height;
    public float time = 0.5f;
    public float shift;
    public float forward;
    /// <summary>Seconds after showing until the pickups fly to the player; below 0 never.</summary>
    public float autoToPlayerTime = -1;

    List<PickupSpawn> spawnList = new List<PickupSpawn>();

    public void ShowPickup()
    {
        isSpawned = true;
        for (int i = 0; i < pickupPositions.Length; i++)
        {
            GameObject obj = UResourceManager.Spawn(PrefabGroupNameConfig.PickupName, spawnID.ToString());
            obj.transform.parent = transform;
            obj.transform.localPosition = pickupPositions[i];
            obj.transform.localRotation = Quaternion.identity;
            PickupSpawn pickup = obj.GetComponent<PickupSpawn>();
            pickup.Init();
            pickup.SetParabolaAttribute(effectType, startSpeed, height, time, shift, forward);
            if (autoToPlayerTime >= 0) pickup.SetNeedAutoToPlayer(autoToPlayerTime);
            spawnList.Add(pickup);
        }
    }

    /// <summary>Returns the pickups still out under this group to the pool.</summary>
    public void HidePickup()
    {
        for (int i = 0; i < spawnList.Count; i++)
        {
            if (spawnList[i] != null && spawnList[i].gameObject.activeSelf && spawnList[i].Self.parent == transform)
                spawnList[i].DestroyFormGroup();
        }
        spawnList.Clear();
    }

    void OnTriggerEnter(Collider other)
    {
        if (spawnGroupTriggerType == SpawnGroupTriggerType.触发器激活 && !isSpawned && other.CompareTag("Player"))
            ShowPickup();
    }

    /// <summary>Keeps its pickup children as data and removes them (editor).</summary>
    public void Serialize()
    {
        PickupSpawn[] children = GetComponentsInChildren<PickupSpawn>(true);
        if (children.Length == 0) return;
        spawnID = children[0].spawnID;
        pickupPositions = new Vector3[children.Length];
        for (int i = children.Length - 1; i >= 0; i--)
        {
            pickupPositions[i] = transform.InverseTransformPoint(children[i].transform.position);
            DestroyImmediate(children[i].gameObject);
        }
    }

    /// <summary>Builds its pickups back as children from the scene's pool prefabs (editor).</summary>
    public void Deserialize()
    {
        UResourceItem item = AssetManager.GetResPool().GetInspectorItemsByGroup(PrefabGroupNameConfig.PickupName).FindByKey(spawnID.ToString());
        for (int i = 0; i < pickupPositions.Length; i++)
        {
            GameObject obj = Instantiate(item.prefab);
            obj.transform.parent = transform;
            obj.transform.localPosition = pickupPositions[i];
        }
    }

    /// <summary>Where the group starts: its first pickup's place.</summary>
    public Vector3 StartPickupPosition()
    {
        return pickupPositions.Length > 0 ? transform.TransformPoint(pickupPositions[0]) : transform.position;
    }
}
