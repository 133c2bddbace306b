using UnityEngine;

/// <summary>
/// A prop (item box) placed on the road; touching it gives its prop.
/// </summary>
public class PropSpawn : SpawnBase
{
    public void DeSerialize(PropSpawnInfo info)
    {
    }

    public PropSpawnInfo Serialize()
    {
        return null;
    }

    public void GetProp(CharacterControl ctrl)
    {
    }
}
