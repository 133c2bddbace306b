using UnityEngine;

/// <summary>
/// A level's boss.
/// </summary>
public class BossControl : MonoBehaviour
{
    public void Init()
    {
    }

    public BossControlData Serialize()
    {
        return null;
    }

    public void Deserialize(BossControlData data)
    {
    }
}
