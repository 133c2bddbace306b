/*
 * Makes a camera bob up and down along its local Y axis in a triangle wave for a set number of
 * cycles, advanced by calls to Update each frame. StartEffect sets up the state. Update moves it
 * forward through PlayOnce, writes the height to the camera and counts down the cycles, then calls
 * StopEffect to put the camera back at zero. Refresh decides when a run of hits close together in
 * time should start the effect.
 */
using UnityEngine;
using UTools;

[System.Serializable]
//允许编辑器修改的镜震动效果
public class CameraUpDownEffect
{
    [UniName("目标相机")]
    public Camera camera;
    [UniName("初始往上")]
    public bool isMoveUp = true;
    [UniName("振幅")]
    public float amplitude;
    [UniName("频率")]
    public float frequency;
    [UniName("循环次数")]
    public int loop;
    [UniName("划怪时间间隔")]
    public float slideEnemyInterval = 0.1f;
    [UniName("最大受伤数")]
    public float maxHurtCount = 3;
    bool showEffect;
    /// <summary>
    /// Current local Y offset, always kept between -amplitude and +amplitude.
    /// </summary>
    float curHeight;
    float speed;
    bool moveUp;
    float preHeight;
    /// <summary>
    /// 剩余循环次数
    /// </summary>
    int curLoopCount;

    public void StartEffect()
    {
        // A call while the effect is already running is ignored, so the shake never restarts
        // halfway through.
        if(!showEffect)
        {
            curHeight = 0;
            moveUp = isMoveUp;
            // The effect stays off if loop, frequency or amplitude is zero or negative, so a speed
            // worked out from a zero frequency is never used.
            showEffect = loop > 0 && frequency > 0 && amplitude > 0;
            curLoopCount = loop;
            // One cycle covers 4 × amplitude (0 up to +A, down to -A, back to 0), so frequency
            // acts as the cycle length in seconds; for example, amplitude 0.5 and frequency 0.2
            // give a speed of 10 units/s and 0.2 s per cycle.
            speed = amplitude*4 / frequency;
        }
    }

    public void Update()
    {
        if (showEffect)
        {
            if (curLoopCount > 0)
            {
                if (PlayOnce())
                {
                    if ((--curLoopCount) == 0)
                    {
                        StopEffect();
                    }
                }
            }
            // This also sets local x and z to zero. It still runs on the frame StopEffect was
            // called, writing the 0 that PlayOnce snapped to.
            camera.transform.localPosition = new Vector3(0, curHeight, 0);
        }
    }

    /// <summary>
    /// 播放一次
    /// 后台循环用
    /// </summary>
    /// <returns></returns>
    public bool PlayOnce()
    {
        // A cycle ends when the height crosses zero again in the starting direction. The value is
        // then snapped to 0 and true is returned. On the very first step preHeight is exactly 0,
        // not past it, so the start is not counted as a crossing.
        preHeight = curHeight;
        if (moveUp)
        {
            if (curHeight < amplitude)
            {
                curHeight += speed * Time.deltaTime;
                if (curHeight >= amplitude)
                {
                    curHeight = amplitude;
                    moveUp = false;
                }
                if (preHeight < 0 && curHeight >= 0 && isMoveUp)
                {
                    curHeight = 0;
                    return true;
                }
            }
        }
        else
        {
            if (curHeight > -amplitude)
            {
                curHeight -= speed * Time.deltaTime;
                if (curHeight <= -amplitude)
                {
                    curHeight = -amplitude;
                    moveUp = true;
                }
                if (preHeight > 0 && curHeight <= 0 && !isMoveUp)
                {
                    curHeight = 0;
                    return true;
                }
            }
        }
        return false;
    }

    /// <summary>
    /// Time.time of the previous Refresh call, used to tell whether hits belong to the same streak.
    /// </summary>
    float curTime;
    int hurtCount = 0;

    /// <summary>
    /// A call within slideEnemyInterval seconds of the previous call extends the streak, and every
    /// maxHurtCount-th hit in it starts the effect. With 3, for example, hits 3, 6 and 9 trigger
    /// it. A longer gap starts a new streak at 1.
    /// </summary>
    public void Refresh()
    {
        //普通一次性震动
        if (maxHurtCount <= 0)
            return;
        //划怪震动
        if (Time.time - curTime <= slideEnemyInterval)
        {
            hurtCount++;
            if (hurtCount % maxHurtCount == 0)
                StartEffect();
        }
        else
        {
            // A new streak triggers at once only when maxHurtCount is 1.
            hurtCount = 1;
            if (maxHurtCount == 1)
                StartEffect();
        }
        curTime = Time.time;
    }

    /// <summary>
    /// Snaps the camera back to local zero at once; a later StartEffect starts again from height 0.
    /// </summary>
    public void StopEffect()
    {
        showEffect = false;
        camera.transform.localPosition = Vector3.zero;
    }
}
