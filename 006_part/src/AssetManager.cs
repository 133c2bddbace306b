using UnityEngine;

/// <summary>
/// The run's assets: pooled prefabs, the background music and the shared pickup spin.
/// </summary>
public class AssetManager : MonoBehaviour
{
    public static AssetManager instance;

    void Awake()
    {
        instance = this;
    }

    public GameObject Spawn(string group, string key)
    {
        return UResourceManager.Spawn(group, key);
    }

    public void PlayBgSound(string soundName)
    {
    }

    public static UResourcePool GetResPool()
    {
        return null;
    }

    /// <summary>One shared spin record per key, turned each frame.</summary>
    public PickupRotVO AddPickupRot(string key, int speed, Vector3 axis)
    {
        PickupRotVO rotVO;
        if (!pickupRots.TryGetValue(key, out rotVO))
        {
            rotVO = new PickupRotVO();
            rotVO.speed = speed;
            rotVO.axis = axis;
            pickupRots.Add(key, rotVO);
            StartCoroutine(TurnPickupRot(rotVO));
        }
        return rotVO;
    }

    System.Collections.Generic.Dictionary<string, PickupRotVO> pickupRots = new System.Collections.Generic.Dictionary<string, PickupRotVO>();

    System.Collections.IEnumerator TurnPickupRot(PickupRotVO rotVO)
    {
        while (true)
        {
            rotVO.angle = (rotVO.angle + rotVO.speed * Time.deltaTime) % 360f;
            rotVO.rot = Quaternion.AngleAxis(rotVO.angle, rotVO.axis);
            yield return null;
        }
    }
}
