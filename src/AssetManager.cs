using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The run's assets: pooled prefabs, the background music and the shared pickup spin.
/// </summary>
public class AssetManager : MonoBehaviour
{
    /// <summary>The run's asset manager, on the run scene's root (GameControl.EnterRun).</summary>
    public static AssetManager instance;
    private string bgSoundName;
    Dictionary<string, PickupRotVO> pickupRots = new Dictionary<string, PickupRotVO>();

    void Awake()
    {
        instance = this;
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
