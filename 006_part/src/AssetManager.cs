using UnityEngine;

/// <summary>
/// The run's assets: pooled prefabs, the background music and the shared pickup spin.
/// </summary>
public class AssetManager : MonoBehaviour
{
    static AssetManager m_instance;
    private string bgSoundName;

    /// <summary>The run's asset manager; one is made on first use when the scene holds none.</summary>
    public static AssetManager instance
    {
        get
        {
            if (m_instance == null)
                new GameObject("AssetManager").AddComponent<AssetManager>();
            return m_instance;
        }
    }

    void Awake()
    {
        m_instance = this;
    }

    public GameObject Spawn(string group, string key)
    {
        return UResourceManager.Spawn(group, key);
    }

    /// <summary>Stops the background music playing and starts this one (the same one goes on playing).</summary>
    public void PlayBgSound(string soundName)
    {
        if (soundName == bgSoundName)
            return;
        if (!string.IsNullOrEmpty(bgSoundName))
            USoundManager.Stop(bgSoundName);
        bgSoundName = soundName;
        USoundManager.Play(soundName);
    }

    /// <summary>The scene's pool list, or null when it has none.</summary>
    public static UResourcePool GetResPool()
    {
        return FindObjectOfType<UResourcePool>();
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
