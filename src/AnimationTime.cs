/*
 * Watches the clips of a legacy Animation component and fires camera shakes and sounds at set
 * points in each clip's playback. Awake binds each entry to its AnimationState by key and re-arms
 * its hits. Update polls each state's time every frame and fires each hit once. A state time of
 * zero counts as stopped, and SetAnimStop then re-arms that entry's hits.
 */
using UnityEngine;
using Howin;

[System.Serializable]
public class AnimationTimeHitVO
{
    /// <summary>
    /// Marks a hit as already fired in the current play. SetAnimStop clears it.
    /// </summary>
    [HowinInspectorHide]
    public bool isOut;
    [HowinInspectorLabel("动画时间")]
    public float time;

    [HowinInspectorLabel("震屏", keySet = "isShake,True")]
    [HowinInspectorBar]
    public bool isShake = false;
    [HowinInspectorLabel("震屏幅度", keyGet = "isShake")]
    public float shakeIntensity = 0.2f;
    [HowinInspectorLabel("震屏时间", keyGet = "isShake")]
    public float shakeTime = 0.7f;

    [HowinInspectorLabel("声音", keySet = "isSound,True")]
    [HowinInspectorBar]
    public bool isSound = false;
    [HowinInspectorLabel("声音名字", keyGet = "isSound")]
    public string soundName = "";
}

[System.Serializable]
public class AnimationTimeVO
{
    [HowinInspectorLabel("动画名字")]
    public string key;

    [Header("数据")]
    public AnimationTimeHitVO[] data;

    [HowinInspectorHide]
    public AnimationState animState;
    [HowinInspectorHide]
    public bool isPlaying;
}

/// <summary>
/// 检查动画的时间，触发震屏和声音
/// </summary>
public class AnimationTime : MonoBehaviour {

    private Animation anim;
    public AnimationTimeVO[] data;

    private void Awake()
    {
        anim = GetComponent<Animation>();
        // With no Animation or no entries, the component disables itself, so Update never runs.
        if (anim == null || data == null || data.Length == 0)
        {
            enabled = false;
            return;
        }
        int i = 0;
        while (i < data.Length)
        {
            AnimationTimeVO vo = data[i];
            vo.animState = anim[vo.key]; SetAnimStop(vo);
            i++;
        }
    }

    private void Update()
    {
        if (data == null) return;
        int i = 0;
        while (i < data.Length)
        {
            AnimationTimeVO vo = data[i];
            AnimationTimeHitVO[] hitVOs = vo.data;
            // A time of exactly zero is treated as not playing. The first such frame after playing
            // re-arms every hit.
            if (vo.animState.time == 0)
            {
                if (vo.isPlaying) SetAnimStop(vo);
            }
            else
            {
                if (vo.isPlaying == false) vo.isPlaying = true;
                float t = vo.animState.time;
                int j = 0;
                while (j < hitVOs.Length)
                {
                    AnimationTimeHitVO hitVO = hitVOs[j];
                    // Fires 0.1 seconds early: a hit at 1.0 fires on the first frame with time 0.9
                    // or later. If a frame lands past several marks, all of them fire together.
                    if (!hitVO.isOut && t >= (hitVO.time - 0.1f))
                    {
                        hitVO.isOut = true;
                        HitTime(hitVO);
                    }
                    j++;
                }
            }
            i++;
        }
    }

    private void SetAnimStop(AnimationTimeVO vo)
    {
        vo.isPlaying = false;
        AnimationTimeHitVO[] hitVOs = vo.data;
        int i = 0;
        while (i < hitVOs.Length)
        {
            hitVOs[i].isOut = false;
            i++;
        }
    }

    /// <summary>
    /// Shake and sound are independent, so a hit with both flags off does nothing.
    /// </summary>
    private void HitTime(AnimationTimeHitVO vo)
    {
        if (vo.isShake)
        {
            CameraFollow.Instance.ShakeCamera(vo.shakeIntensity, vo.shakeTime);
        }
        if (vo.isSound)
        {
            USoundManager.Play(vo.soundName);
        }
    }
}
