using System.Collections;
using UnityEngine;

/// <summary>
/// A prop placed on the road (pool group Prop, keyed by its spawnID, an ItemIDCustom): touching it gives the prop and
/// sends it back to the pool. A magnet pulls pickups in for duration seconds; a coin prop pays num coins.
/// </summary>
public class PropSpawn : SpawnBase
{
    public int num = 1;
    public string sound;

    public void DeSerialize(PropSpawnInfo info)
    {
        spawnID = info.spawnID;
        showRate = info.showRate;
        transform.localPosition = info.localPosition;
        transform.localRotation = info.localRotation;
    }

    public PropSpawnInfo Serialize()
    {
        PropSpawnInfo info = new PropSpawnInfo();
        info.spawnID = spawnID;
        info.showRate = showRate;
        info.localPosition = transform.localPosition;
        info.localRotation = transform.localRotation;
        return info;
    }

    public void GetProp(CharacterControl ctrl)
    {
        switch ((ItemIDCustom)spawnID)
        {
            case ItemIDCustom.Magnet:
                ctrl.character.isMagnet = true;
                ctrl.StartCoroutine(EndMagnet(ctrl.character, duration));
                break;
            case ItemIDCustom.Coin:
                UGameDataManager.addVal(GameData.PickUp_Id, (int)PickUpType.金币, num * (ctrl.character.isDoubleCoin ? 2 : 1));
                break;
        }
        if (!string.IsNullOrEmpty(sound)) USoundManager.Play(sound);
        UResourceManager.ReSpawn(gameObject);
    }

    static IEnumerator EndMagnet(Character character, float time)
    {
        yield return new WaitForSeconds(time);
        character.isMagnet = false;
    }
}
