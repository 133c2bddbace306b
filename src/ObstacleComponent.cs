/*
 * Drives one obstacle on the run track: it resets itself for reuse, decides each frame when to
 * start moving, animating, playing particles and sounds, and reacts when a character touches it.
 * Init must run before each use. It restores the pose, clears the trigger flags, precomputes
 * squared activation distances and sets Enabled, which gates the movement work that Update hands
 * to the move, wave, spline or broken-line attribute objects. GetObstacle is the collision entry
 * point and branches on triggerResult; several branches arm isTriggered, which later Update frames
 * read to fly, collect or hide the object. Serialized and Deserialize move the tunable settings to
 * and from ObstacleComponentFieldInfo, and OnDrawGizmos previews paths in the editor.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

/// <summary>
/// ExecuteInEditMode makes Update and the gizmo callbacks run in the editor too, which is why
/// Update first branches on Application.isPlaying and, outside play mode, only previews keyframe
/// motion.
/// </summary>
[ExecuteInEditMode]
public class ObstacleComponent : MonoBehaviour
{
    /// <summary>
    /// Passed to LevelModelManager.CompareTarget to decide whether the "Effect" child is shown, and
    /// to FlowerControl.EatObstacleFood when food is collected.
    /// </summary>
    public int obstacleID = 0;
    //角色位置
    public static Transform playerTrans;
    //障碍物自身变换
    public Transform Self;
    //障碍物实体变换
    public Transform obstacleTrans;
    //障碍物类型
    public ObstacleType type;
    //障碍物碰撞效果类型
    public TriggerType triggerType;
    /// <summary>
    /// Chooses the branch taken in GetObstacle, in the per-frame trigger switch in Update, in
    /// InitTriggerResult preloading and in Deserialize.
    /// </summary>
    public TriggerResult triggerResult;
    /// <summary>
    /// 声音
    /// </summary>
    public ObstacleAudioType audioType;
    //障碍物动画类型
    public ObstacleAnimType animType;
    /// <summary>
    /// Compared with lastIsRender in Init, so the recursive renderer toggle runs only when the
    /// value has changed since the previous Init.
    /// </summary>
    public bool isRender = true;
    //障碍物是否可以随机出现
    public bool random;
    /// <summary>
    /// Only copied in from level data by Deserialize here.
    /// </summary>
    public float randomRate = 0.5f;
    //障碍物随机可出现方向
    public bool up;
    public bool down;
    public bool left;
    public bool right;
    public float colliderRadius = 1f;
    public Vector3 colliderCenter = Vector3.zero;
    public Vector3 colliderSize = new Vector3(3, 3, 1);
    //障碍物复活类型
    public ResurrectionType resurrentType;
    //障碍物复活点
    public Transform resurrectionPoint;
    /// <summary>
    /// 移动障碍物配置
    /// </summary>
    [HideInInspector]
    public MoveObstacleAttribute moveObstacleAttribute;
    /// <summary>
    /// 波浪障碍物配置
    /// </summary>
    [HideInInspector]
    public WaveObstacleAttribute waveObstacleAttribute;
    /// <summary>
    /// 样条曲线障碍物配置
    /// </summary>
    public SplineObstacleAttribute splineObstacleAttribute;
    /// <summary>
    /// 折线障碍物配置
    /// </summary>
    public BrokenLineAttribute brokenLineAttribute;
    /// <summary>
    /// 触发结果数据
    /// </summary>
    public TriggerResultData triggerData;
    /// <summary>
    /// 音乐条控制
    /// </summary>
    public MusicTapeControl musicTapeControl;

    /// <summary>
    /// 收集延时时间
    /// </summary>
    public float collectDelayTime;
    /// <summary>
    /// Seconds elapsed since food was collected; GetObstacle resets it to zero and the FoodCollect
    /// case in Update counts it up against collectDelayTime.
    /// </summary>
    private float collectCurrTime;
    /// <summary>
    /// When above zero, collecting food also calls OnAcc on the character for this many seconds,
    /// using the acceleration settings in obstacleNormal.
    /// </summary>
    public float collectAccTime;
    //追踪触发类型
    public AIType aiType = AIType.直线;

    //随机待机时间间隔
    public float minRandomTime = 2;
    /// <summary>
    /// minRandomTime and maxRandomTime bound the random wait, in seconds, before UpdateLate swaps
    /// in another idle clip for 距离触发加随机动画.
    /// </summary>
    public float maxRandomTime = 6;
    /// <summary>
    /// Countdown toward the next random idle swap; it is re-rolled between minRandomTime and
    /// maxRandomTime each time it runs out.
    /// </summary>
    private float curRandomTime;

    public bool hasAnim;

    //动画组件
    public Animation anim;

    //待机动画
    public ObstacleAnimClip animClip = new ObstacleAnimClip();
    //主动触发动画
    public ObstacleAnimClip activeAnimClip = new ObstacleAnimClip();
    //多个随机待机动画
    public string[] idleAnimNames;
    //主动触发距离
    public float activeAnimDis;
    //切换待机动画延时
    public float standDelay = 1;
    //粒子类型
    public ParticleType particleType;
    //粒子对象
    public GameObject particle;
    //主动式距离
    public float activeParticleDis;

    /// <summary>
    /// 相机设置类型
    /// </summary>
    public CameraParamType cameraParamType;

    //声音预制
    public string soundName;
    //玩家声音
    public PlayerSoundVO[] playerSound;
    //声音触发动画
    public AnimationClip audioAnimClip;

    //被碰撞状态控制
    private bool isHitFly = false;
    //是否暂停
    public bool isPause;
    //是否被回收
    public bool isRecycle;
    /// <summary>
    /// 技能保护
    /// </summary>
    public bool skillProtected;
    /// <summary>
    /// 被技能攻击
    /// </summary>
    public bool isSkillShoot;
    //是否开启自动寻路
    public bool isPointActive;
    //跳起来被碰撞时调节障碍物起始点
    public Vector3 upHitFlyStartPosFix;

    //障碍物回收器
    public ObstacleRecycle obstacleRecycle;

    //多段障碍信息
    public ObstacleMoreData[] moreDataList = new ObstacleMoreData[] { };
    //多段触发激活时间
    public float moreDataActiveTime = 2;
    /// <summary>
    /// Index of the next moreDataList entry to fire; -1 means nothing is pending.
    /// EnableMoreDataList points it at the first 触发激活 entry, and activation in Update restarts it
    /// at zero.
    /// </summary>
    private int moreDataInd = 0;
    /// <summary>
    /// Seconds left before the next moreDataList entry may fire; each fired entry sets it to that
    /// entry's gapTime.
    /// </summary>
    private float moreGapTime = 0;
    /// <summary>
    /// Timed position and rotation changes started by moreDataList entries. UpdateMoreMoveList
    /// advances them each frame and drops each one once it reports completion.
    /// </summary>
    private List<ObstacleMoreMoveVO> moreDataMoveList = new List<ObstacleMoreMoveVO>();

    /// <summary>
    /// Holds the settings used by the many single-purpose trigger results, such as acceleration,
    /// swipe, teaching tips, music, skybox and effect names.
    /// </summary>
    public ObstacleComponentNormalVO obstacleNormal = new ObstacleComponentNormalVO();

    //开启和关闭目标点形象，目前只有终点开启
    public bool isActiveTargetEffect = true;

    //到达动画播放的时间上限
    public bool animStop = true;

    //障碍物发出声音的时间参数
    public float playAudioTime = .1f;
    //障碍物发出声音的范围参数
    public float playAudioDis = 30;
    //障碍物发出声音的概率参数
    public int playAudioRandom = 100;
    //障碍物声音的结束控制
    public bool soundStop = false;

    /// <summary>
    /// Holds the squared ActiveDistance, computed in Init, so CheckActive can compare against
    /// SqrMagnitude without taking a square root; the three fields after it do the same for the
    /// spline, broken-line and animation distances.
    /// </summary>
    private float sqrtMoveActiveDis;

    private float sqrtSplineMoveActiveDis;

    private float sqrtBrokenLineMoveActiveDis;

    private float sqrtActiveAnimDis;

    /// <summary>
    /// Velocity in units per second used by HitFly; SetFlyDirection builds it.
    /// </summary>
    private Vector3 flyDir;
    private float tempDot;

    /// <summary>
    /// Gates movement and the per-frame trigger work. Move, Spline and Folt start false and Update
    /// turns them on once activation conditions hold; OnBecameInvisible turns it off again.
    /// </summary>
    private bool Enabled = true;

    private float dis2Player;
    private float curStandDelay;

    /// <summary>
    /// Set by onGetTargetPos; the 循环抵达目标点触发 and 距离触发加循环抵达目标点静止 animation modes react to it, and
    /// EnableAnim clears it.
    /// </summary>
    private bool isOnTargetPos = false;
    public bool useOwnShowDistance = false;
    public float showDistance = 100;

    public Vector3 bounceStartOff = Vector3.zero;
    /// <summary>
    /// Authored local position of obstacleTrans, captured in Awake before any reset, so Stop
    /// obstacles and AutofindPoint obstacles can return to it on reuse.
    /// </summary>
    private Vector3 localPos = Vector3.zero;
    /// <summary>
    /// Starts true to match the default isRender, so the first Init only walks the renderers when
    /// isRender was set to false.
    /// </summary>
    private bool lastIsRender = true;

    public delegate void ClearDropObsCom(ObstacleComponent obj);
    /// <summary>
    /// One callback slot: SetClearDropObs replaces any earlier callback, and OnDisable invokes
    /// whatever is set with this component.
    /// </summary>
    private ClearDropObsCom _clearDropObs = null;

    public void SetClearDropObs(ClearDropObsCom clearDropObs) {
        _clearDropObs = clearDropObs;
    }

    /// <summary>
    /// One-shot latch for UpdateAudio; once set no further frame plays the sound until Init clears
    /// it.
    /// </summary>
    private bool isPlayAudio = false;

    /// <summary>
    /// The character from the last GetObstacle or DoHitFlyTriggerResult call, used for the combo
    /// notification.
    /// </summary>
    private CharacterControl characterCtrl;

    //音乐桥添加
    private Vector3 moveDirection;
    /// <summary>
    /// Seconds since the current throw, fly or hit started; the fly routines end the effect when it
    /// passes their limit.
    /// </summary>
    private float triggerEndTime;
    /// <summary>
    /// Flight duration for OnTriggerAttack: 2 seconds unless obstacleTrans has an Animation holding
    /// the trigger clip, in which case it is that clip's length.
    /// </summary>
    private float hitFlyTime;

    /// <summary>
    /// Cached on the first 动画触发 audio check and never cleared by Init, so later reuses keep the
    /// first clip name.
    /// </summary>
    private string audioName = null;
    private bool isPlayActiveAnim = false;
    /// <summary>
    /// Only set after an idle clip has started, so OnTapAttack ignores taps until then.
    /// </summary>
    private bool isCanbeTap = false;
    private bool isTriggered = false;
    /// <summary>
    /// These three copy triggerData when a hit starts. The vertical speed is then reduced each
    /// frame by gravity, so triggerData itself is left unchanged for the next reuse.
    /// </summary>
    private float triggerDataUpspeed = 15;
    private float triggerDataFlyspeed = 15;
    private float triggerDataGravity = 15;
    private float tdt;
    /// <summary>
    /// Set only by DoHitFlyTriggerResult; for StepJump obstacles the hit flight in Update runs only
    /// when this is true.
    /// </summary>
    private bool isHitFlyByPlayJump = false;
    /// <summary>
    /// isDrawGizoms turns on the debug cube drawn by DrawGizmosDebug with drawGizomsColor and
    /// drawGizomsSize.
    /// </summary>
    public bool isDrawGizoms;
    public Color drawGizomsSceneColor = Color.green;
    public int drawGizomsSceneSize = 16;
    public Color drawGizomsColor = Color.red;
    public Vector3 drawGizomsSize = new Vector3(2,0.2f,2);
    /// <summary>
    /// Draws editor previews in three passes: the movement path for the obstacle type, then the
    /// bounce or hit-fly flight for the trigger result, then keyframe markers. The more-data and
    /// debug cubes are drawn last.
    /// </summary>
    private void OnDrawGizmos()
    {
        if(type == ObstacleType.Move&& moveObstacleAttribute!=null)
        {
            moveObstacleAttribute.DrawGizmos();
        }
        else if(type==ObstacleType.Spline)
        {
            splineObstacleAttribute.DrawGizmos(transform);
        }
        else if(type==ObstacleType.Folt&& brokenLineAttribute!=null)
        {
            brokenLineAttribute.DrawGizmos(transform);
        }

        //碰撞反弹路径
        if(triggerResult== TriggerResult.Airdrop)
        {
            DrawBounceLine();
        }
        //碰撞击飞路径
        else if(triggerResult==TriggerResult.Hitfly || triggerResult == TriggerResult.StepJump)
        {
            DrawBeHitPath();
        }

        if(type == ObstacleType.Move && moveObstacleAttribute != null)
        {
            if (moveObstacleAttribute.activeType == ActiveType.关键帧激活)
            {
                moveObstacleAttribute.keyframeAttribute.DrawGizmosSelected(this);
            }
        }
        else if(type == ObstacleType.Spline&&splineObstacleAttribute!=null)
        {
            if (splineObstacleAttribute.activeType == ActiveType.关键帧激活)
            {
                splineObstacleAttribute.keyframeAttribute.DrawGizmosSelected(this);
            }
        }
        DrawGizmosMoreDataList();
        DrawGizmosDebug();
    }

    /// <summary>
    /// Marks MoreData obstacles with a fixed flat red box at their position so they can be found in
    /// the scene.
    /// </summary>
    private void DrawGizmosMoreDataList()
    {
        if (type != ObstacleType.MoreData) return;
        Gizmos.color = Color.red;
        Gizmos.DrawCube(transform.position,new Vector3(2,0.2f,2));
    }

    private void OnDrawGizmosSelected()
    {
       
    }

    /// <summary>
    /// Samples the bounce arc in 0.01-second steps using the same start speed as GetBounceSpeedY
    /// and stops once a sample is within 1 unit of the target. Zero gravity draws a straight line
    /// instead.
    /// </summary>
    private void DrawBounceLine()
    {
        if (triggerData.bounceTarget == null || triggerData.bounceStart == null) return;

        float t = 0;
        float speed = triggerData.flySpeed;
        float gravity = triggerData.gravity;
        if (gravity == 0)
        {
            Gizmos.color = Color.red;
            Gizmos.DrawLine(triggerData.bounceStart.position, triggerData.bounceTarget.position);
        }
        else
        {
            // GetBounceSpeedY returns 0 for any speed of 5 or less, so after this clamp a flySpeed
            // of 3 gives a flat arc with no upward speed.
            if (speed < 5) speed = 5;
            Vector3 dir = triggerData.bounceTarget.position - triggerData.bounceStart.position; dir.y = 0; dir.Normalize();

            Vector3 lastPos = triggerData.bounceStart.position;
            Vector3 pos = Vector3.zero;

            float upSpeed = GetBounceSpeedY(triggerData.bounceTarget.position, speed, gravity);

            int iTimes = 0;
            while (Vector3.Distance(pos, triggerData.bounceTarget.position) > 1)
            {
                t += 0.01f;
                // Horizontal motion is dir*speed*t and vertical motion is upSpeed*t minus half
                // gravity times t squared. For example, with speed 10, upSpeed 10 and gravity 10,
                // the sample at t=2 is 20 units across and back at the start height.
                pos = triggerData.bounceStart.position + dir * t * speed + (upSpeed * t - 0.5f * gravity * t * t) * Vector3.up;

                Gizmos.color = Color.red;
                Gizmos.DrawLine(lastPos, pos);
                lastPos = pos;

                iTimes++;
                // The cap of 1000 steps limits the preview to 10 simulated seconds when the arc
                // never comes within 1 unit of the target.
                if (iTimes >= 1000) break;
            }
        }

    }

    /// <summary>
    /// Integrates the struck obstacle's flight in 0.01-second Euler steps for the trigger clip
    /// length, or 2 seconds. The preview pushes along -transform.forward turned by shiftAngle,
    /// while OnTriggerAttack uses the player's forward at the moment of the hit.
    /// </summary>
    private void DrawBeHitPath()
    {
        //预设好东西
        float t = 0;
        Vector3 lastPos = obstacleTrans.position;
        Vector3 pos;
        float time = 2f;
        if (triggerData.triggerAnimClip.name != null && !triggerData.triggerAnimClip.name.Equals(""))
        {
            if (obstacleTrans.GetComponent<Animation>() && obstacleTrans.GetComponent<Animation>().GetClip(triggerData.triggerAnimClip.name) != null)
            {
                time = obstacleTrans.GetComponent<Animation>().GetClip(triggerData.triggerAnimClip.name).length;
            }
        }
        Vector3 dir = Quaternion.AngleAxis(triggerData.shiftAngle, Vector3.up) * -transform.forward;
        //开始计算
        while (t < time)
        {
            t += 0.01f;
            // Vertical velocity is upSpeed minus t times gravity, which mirrors the per-frame
            // decrement in OnTriggerAttack.
            pos = lastPos + (dir * triggerData.flySpeed + Vector3.up * triggerData.upSpeed + Vector3.down * t * triggerData.gravity) * 0.01f;

            Gizmos.color = Color.red;
            Gizmos.DrawLine(lastPos, pos);
            lastPos = pos;
        }
    }

    /// <summary>
    /// Returns the launch vertical speed that lands on the target. The time of flight t is the
    /// horizontal distance divided by speed. Solving sy = vy*t - g*t*t/2 gives vy = g*t/2 + sy/t.
    /// Example: 20 units across at speed 10 gives t=2; with gravity 10 and no height change, vy =
    /// 10.
    /// </summary>
    private float GetBounceSpeedY(Vector3 target, float speed, float gravity)
    {
        if (speed <= 5)
        {
            //黄金速度最低5m/s
            return 0;
        }
        else
        {
            Vector3 start = triggerData.bounceStart.position;
            // Dotting the full offset with its own horizontal unit direction gives the horizontal
            // distance. When start and target share x and z, the normalized vector is zero, t is 0
            // and the early return fires.
            float t = Vector3.Dot(target - start, (new Vector3(target.x, 0, target.z) - new Vector3(start.x, 0, start.z)).normalized) / speed;
            if (t <= 0.3f)
            {
                //离起始点太近，无法逆推速度
                return 0;
            }
            else
            {
                float sy = target.y - start.y;
                return gravity * t * 0.5f + sy / t;
            }
        }
    }

    /// <summary>
    /// Caches the root transform and the authored obstacleTrans position before any Init can move
    /// it, then finds the Animation.
    /// </summary>
    void Awake()
    {
        Self = transform;
        if (obstacleTrans != null)
            localPos = obstacleTrans.localPosition;
        InitAnim();
    }

    void InitAnim()
    {
        // Folt obstacles always look up an Animation even without an animation type, because
        // EnableObstacleTrans hides that Animation's GameObject for Folt.
        if (animType != ObstacleAnimType.无 || type == ObstacleType.Folt)
        {
            if (anim == null)
            {
                anim = GetComponentInChildren<Animation>();
            }
        }
    }

    void Start()
    {
        // Each moving type gives its attribute object the transforms it drives. Stop and MoreData
        // obstacles need no setup here.
        switch (type)
        {
            case ObstacleType.Move:
                moveObstacleAttribute.Init(this,obstacleTrans);
                break;
            case ObstacleType.Wave:
                waveObstacleAttribute.Init(transform);
                break;
            case ObstacleType.Spline:
                splineObstacleAttribute.Init(transform, obstacleTrans);
                break;
            case ObstacleType.Folt:
                brokenLineAttribute.Init(this);
                break;
        }
    }
    /// <summary>
    /// Starts the coroutine by name, so the StopAllCoroutines call in OnDisable also cancels a
    /// pending delayed recycle.
    /// </summary>
    public void RecycleObstacleAtTime(float time)
    {
        StartCoroutine("Recycle", time);
    }
    /// <summary>
    /// After the delay the whole GameObject is handed to UResourceManager.ReSpawn.
    /// </summary>
    IEnumerator Recycle(float time)
    {
        yield return new WaitForSeconds(time);
        UResourceManager.ReSpawn(this.gameObject);
    }

    //递归显示和隐藏
    void activeChildRender(Transform tr, bool isShow)
    {
        // Only the MeshRenderer and SkinnedMeshRenderer enabled flags change, depth first through
        // every child, so colliders and scripts keep working while the obstacle is hidden.
        if (tr.GetComponent<MeshRenderer>() != null) tr.GetComponent<MeshRenderer>().enabled = isShow;
        if (tr.GetComponent<SkinnedMeshRenderer>() != null) tr.GetComponent<SkinnedMeshRenderer>().enabled = isShow;
        for (int i = 0; i < tr.childCount; i++)
        {
            activeChildRender(tr.GetChild(i), isShow);
        }
    }

    /// <summary>
    /// Falls back to the root transform when no separate body transform is assigned.
    /// </summary>
    public Transform ObstacleTrans
    {
        get
        {
            if (obstacleTrans == null) return Self;
            return obstacleTrans;
        }
    }

    //初始化障碍物可见性
    public void Init()
    {
        // Per-reuse reset. The order matters: EnableObstacleTrans sets Enabled by type before
        // EnableAnim, and for MoreData EnableMoreDataList then forces it false again.
        // moveObstacleAttribute, splineObstacleAttribute and brokenLineAttribute are read below
        // for every obstacle, so all three must be assigned.
        if (PlayerControl.Instance != null) //多个模块初始化次序不一，所以只能这样取人物trans
            playerTrans = PlayerControl.Instance.trans;


        //显隐控制
        if (lastIsRender != isRender)
        {
            // Only runs when isRender differs from the last Init, so repeated reuses with the same
            // setting skip the recursive walk.
            activeChildRender(transform, isRender);
        }
        lastIsRender = isRender;

        ///显示和关闭终点的目标动画形象
        checkTargetEffectShow();
        EnableObstacleTrans();
        EnableAnim();
        EnableParticle();

        // Clears the pause, recycle, one-shot audio, skill-hit and auto-find flags left over from
        // the previous use.
        isPause = false;
        isRecycle = false;
        isPlayAudio = false;
        isSkillShoot = false;
        isPointActive = false;

        // Keyframe-driven motion needs target positions resolved against the parent Ground and the
        // child Animation before it can run.
        if (type == ObstacleType.Move && moveObstacleAttribute.activeType == ActiveType.关键帧激活)
        {
            if (anim == null) anim = GetComponentInChildren<Animation>();
            moveObstacleAttribute.keyframeAttribute.InitTargetPos(transform.GetComponentInParent<Ground>(), anim);
        }
        else if(type == ObstacleType.Spline && splineObstacleAttribute.activeType == ActiveType.关键帧激活)
        {
            if (anim == null) anim = GetComponentInChildren<Animation>();
            splineObstacleAttribute.keyframeAttribute.InitTargetPos(transform.GetComponentInParent<Ground>(), anim);
        }

        if (obstacleRecycle == null) obstacleRecycle = GetComponent<ObstacleRecycle>();

        // Squared once here so the per-frame CheckActive calls avoid square roots; for example, an
        // ActiveDistance of 35 is stored as 1225.
        sqrtMoveActiveDis = moveObstacleAttribute.ActiveDistance * moveObstacleAttribute.ActiveDistance;
        sqrtSplineMoveActiveDis = splineObstacleAttribute.ActiveDistance * splineObstacleAttribute.ActiveDistance;
        sqrtBrokenLineMoveActiveDis = brokenLineAttribute.activeDistance * brokenLineAttribute.activeDistance;
        sqrtActiveAnimDis = activeAnimDis * activeAnimDis;
        // Runs last so the music, tape and sound preloads see the final trigger settings.
        InitTriggerResult();
    }


    /// <summary>
    /// The child named "Effect" follows isActiveTargetEffect only in a Diana level with an
    /// AutoForward obstacle, or when CompareTarget(LevelType.Normal, obstacleID) holds. Every other
    /// case, including no LevelModelManager, hides it.
    /// </summary>
    private void checkTargetEffectShow()
    {
        if (LevelModelManager.Instance != null)
        {
            if (LevelModelManager.Instance.type == LevelType.Diana && triggerResult == TriggerResult.AutoForward)
            {
                if (transform.Find("Effect")) transform.Find("Effect").gameObject.SetActive(isActiveTargetEffect);
            }
            else if (LevelModelManager.Instance.CompareTarget(LevelType.Normal, obstacleID))
            {
                if (transform.Find("Effect")) transform.Find("Effect").gameObject.SetActive(isActiveTargetEffect);
            }
            else
            {
                if (transform.Find("Effect")) transform.Find("Effect").gameObject.SetActive(false);
            }
        }
        else
        {
            if (transform.Find("Effect")) transform.Find("Effect").gameObject.SetActive(false);
        }
    }

    //初始化障碍物启用
    void EnableObstacleTrans()
    {
        // Reactivates the body, which the fly, collect and pickup paths deactivate when they
        // finish.
        if (obstacleTrans != null)
        {
            obstacleTrans.gameObject.SetActive(true);
            // Stop obstacles and AutofindPoint obstacles return to their authored local position
            // captured in Awake. All other types snap the body to the root's origin and identity
            // rotation.
            if (type != ObstacleType.Stop && triggerResult != TriggerResult.AutofindPoint)
            {
                //避免跳跃起始点和目标点过近
                obstacleTrans.localPosition = Vector3.zero;
                obstacleTrans.localRotation = Quaternion.identity;
            }
            else
            {
                obstacleTrans.localPosition = localPos;
            }
        }

        // Clears every per-use trigger and animation flag and the trigger timer, so a reused
        // obstacle can be hit again.
        isTriggered = false;
        isCanbeTap = false;
        isHitFlyByPlayJump = false;
        isPlayActiveAnim = false;
        isHitFly = false;
        triggerEndTime = 0;

        // Folt hides its Animation object here. Move and Spline rewind their path attributes.
        if (type == ObstacleType.Spline) splineObstacleAttribute.Reset();
        else if (type == ObstacleType.Move) moveObstacleAttribute.Reset();
        else if (type == ObstacleType.Folt) anim.gameObject.SetActive(false);

        // Moving types start inactive until Update's activation checks pass; every other type,
        // including MoreData until EnableMoreDataList runs, starts enabled.
        if (type == ObstacleType.Move || type == ObstacleType.Spline || type == ObstacleType.Folt)
        {
            Enabled = false;
        }
        else
        {
            Enabled = true;
        }
    }

    void EnableAnim()
    {
        // MoreData obstacles first rebuild their step state, then still fall through to the
        // animation setup below.
        if (type == ObstacleType.MoreData)
        {
            EnableMoreDataList();
        }
        if (anim != null && type != ObstacleType.Folt)
        {
            switch (animType)
            {
                // The idle clip starts at a random point so identical obstacles are out of step.
                // With a 2-second clip and a roll of 0.25 it starts at 0.5 seconds. WrapMode.Once
                // lets it end, and UpdateAnimation replays it after standDelay.
                case ObstacleAnimType.待机循环:
                    if (animClip != null)
                    {
                        anim[animClip.name].speed = animClip.speed;
                        anim[animClip.name].time = UnityEngine.Random.Range(0f, 1f) * anim[animClip.name].length;
                        anim[animClip.name].wrapMode = WrapMode.Once;
                        anim.Play(animClip.name);
                        isCanbeTap = true; curStandDelay = 0;
                    }
                    break;
                // The idle clip is set to loop. The active clip is played, sampled at time 0 and
                // stopped, so the model shows the active clip's first frame until the distance or
                // collision trigger starts it.
                case ObstacleAnimType.待机循环加距离触发:
                case ObstacleAnimType.待机循环加碰撞触发:
                    if (!animClip.name.Equals(""))
                    {
                        anim[animClip.name].speed = animClip.speed;
                        anim[animClip.name].wrapMode = WrapMode.Loop;
                    }
                    if (!activeAnimClip.name.Equals(""))
                    {
                        anim[activeAnimClip.name].speed = activeAnimClip.speed;
                        anim[activeAnimClip.name].time = 0;
                        anim.Play(activeAnimClip.name); anim.Sample(); anim.Stop();
                    }
                    isPlayActiveAnim = false;
                    break;
                case ObstacleAnimType.播放一次加距离触发:
                    if (!activeAnimClip.name.Equals(""))
                    {
                        anim[activeAnimClip.name].speed = activeAnimClip.speed;
                        anim[activeAnimClip.name].time = 0;
                        anim.Play(activeAnimClip.name); anim.Sample(); anim.Stop();
                    }
                    isPlayActiveAnim = false;
                    break;
                case ObstacleAnimType.距离触发加待机循环:
                    // animStop holds the first frame of the active clip, or of animClip when no
                    // active clip is named. When animStop is false, the Animation's default clip
                    // loops from the start.
                    if (animStop)
                    {
                        if (!activeAnimClip.name.Equals(""))
                        {
                            anim[activeAnimClip.name].speed = activeAnimClip.speed;
                            anim[activeAnimClip.name].time = 0;
                            anim.Play(activeAnimClip.name);
                        }
                        else
                        {
                            anim[animClip.name].speed = activeAnimClip.speed;
                            anim[animClip.name].time = 0;
                            anim.Play(animClip.name);
                        }
                        anim.Sample(); anim.Stop();
                    }
                    else
                    {
                        anim[anim.clip.name].speed = 1;
                        anim[anim.clip.name].time = 0;
                        anim[anim.clip.name].wrapMode = WrapMode.Loop;
                        anim.Play(anim.clip.name);
                    }
                    isPlayActiveAnim = false;
                    break;
                // A new idle clip is picked from idleAnimNames on each reuse, so that array must
                // hold at least one entry; the clip starts at a random point and loops.
                case ObstacleAnimType.随机动画:
                    animClip.name = idleAnimNames[UnityEngine.Random.Range(0, idleAnimNames.Length)];
                    if (!animClip.name.Equals(""))
                    {
                        anim[animClip.name].time = UnityEngine.Random.Range(0f, 1f) * anim[animClip.name].length;
                        anim[animClip.name].wrapMode = WrapMode.Loop;
                    }
                    break;
                // Only prepares the looping clip and stops playback; UpdateAnimation starts it
                // when the player comes within range.
                case ObstacleAnimType.距离触发加循环抵达目标点静止:
                    if (!animClip.name.Equals(""))
                    {
                        anim.Stop();
                        anim[animClip.name].speed = animClip.speed;
                        anim[animClip.name].wrapMode = WrapMode.Loop;
                    }
                    isPlayActiveAnim = false;
                    break;
                // Same first-frame hold as above, but the active clip loops once started, and
                // UpdateLate later slips random idle clips in between.
                case ObstacleAnimType.距离触发加随机动画:
                    if (animStop)
                    {
                        if (!activeAnimClip.name.Equals(""))
                        {
                            anim[activeAnimClip.name].speed = activeAnimClip.speed;
                            anim[activeAnimClip.name].time = 0;
                            anim[activeAnimClip.name].wrapMode = WrapMode.Loop;
                            anim.Play(activeAnimClip.name);
                        }
                        anim.Sample(); anim.Stop();
                    }
                    else
                    {
                        anim[anim.clip.name].speed = 1;
                        anim[anim.clip.name].time = 0;
                        anim[anim.clip.name].wrapMode = WrapMode.Loop;
                        anim.Play(anim.clip.name);
                    }
                    isPlayActiveAnim = false;
                    break;
                case ObstacleAnimType.距离触发一个动画:
                    if (animStop)
                    {
                        if (!activeAnimClip.name.Equals(""))
                        {
                            anim[activeAnimClip.name].speed = activeAnimClip.speed;
                            anim[activeAnimClip.name].time = 0;
                            anim[activeAnimClip.name].wrapMode = activeAnimClip.wrapMode;
                            anim.Play(activeAnimClip.name);
                        }
                        anim.Sample(); anim.Stop();
                    }
                    else
                    {
                        anim[anim.clip.name].speed = 1;
                        anim[anim.clip.name].time = 0;
                        anim[anim.clip.name].wrapMode = WrapMode.Loop;
                        anim.Play(anim.clip.name);
                    }
                    isPlayActiveAnim = false;
                    break;
                // The active clip is held on its first frame until Update's 原点激活 branch plays it
                // when the player reaches the obstacle.
                case ObstacleAnimType.原点触发一个动画:
                    if (anim)
                    {
                        if (!string.IsNullOrEmpty(activeAnimClip.name))
                        {
                            anim[activeAnimClip.name].speed = activeAnimClip.speed;
                            anim[activeAnimClip.name].time = 0;
                            anim[activeAnimClip.name].wrapMode = activeAnimClip.wrapMode;
                            anim.Play(activeAnimClip.name);
                        }
                        anim.Sample();
                        anim.Stop();
                    }
                    isPlayActiveAnim = false;
                    break;
            }
            // Clears the reached-target flag so target-position animations can fire again on this
            // use.
            isOnTargetPos = false;
        }
    }

    /// <summary>
    /// Prepares the step list. Entries marked 初始时激活 fire at once, and moreDataInd records the first
    /// 触发激活 entry, or -1 if there is none.
    /// </summary>
    void EnableMoreDataList()
    {
        Enabled = false;
        moreDataMoveList.Clear();
        // Zeroing this means Update activates the list on the next running frame, unless an 初始时激活
        // 激活 entry aimed at this GameObject sets a lead time through UpdateMoreDataItemType.
        moreDataActiveTime = 0;
        moreDataInd = -1;
        if (moreDataList == null || moreDataList.Length == 0) return;
        for (int i = 0; i < moreDataList.Length; i++)
        {
            ObstacleMoreData item = moreDataList[i];
            if (item != null)
            {
                switch (item.state)
                {
                    case ObstacleMoreState.初始时激活:
                        UpdateMoreDataItemType(item);
                        break;
                    case ObstacleMoreState.触发激活:
                        if (moreDataInd < 0)
                        {
                            moreDataInd = i;
                        }
                        break;
                }
            }
        }
    }

    /// <summary>
    /// Hides the particle object so the distance or collision trigger can show and restart it on
    /// this use.
    /// </summary>
    void EnableParticle()
    {
        if (particle != null && particle.activeSelf)
        {
            particle.SetActive(false);
        }
    }

    /// <summary>
    /// Example: forward (0,0,1) and up (0,1,0) give a velocity of (0,60,200) units per second.
    /// </summary>
    void SetFlyDirection(Vector3 forward, Vector3 up)
    {
        flyDir = forward * 200 + up * 60;
    }

    /// <summary>
    /// Moves the whole root along flyDir and deactivates the GameObject once 2 seconds have passed
    /// since OnHitFly.
    /// </summary>
    void HitFly()
    {
        triggerEndTime += Time.deltaTime;
        transform.position += flyDir * Time.deltaTime;
        transform.Rotate(Vector3.zero, 20 * Time.deltaTime, Space.Self);
        if (triggerEndTime > 2f)
        {
            isTriggered = false;
            gameObject.SetActive(false);
        }
    }
    void Update()
    {
        // In the editor, keyframe-activated Move and Spline obstacles are stepped so their motion
        // can be previewed without entering play mode.
        if (!Application.isPlaying)
        {
            if (type == ObstacleType.Move && moveObstacleAttribute.activeType == ActiveType.关键帧激活)
            {
                moveObstacleAttribute.KeyFrameAnimLogic(transform, GetComponentInChildren<Animation>());
            }
            else if(type == ObstacleType.Spline && splineObstacleAttribute.activeType == ActiveType.关键帧激活)
            {
                splineObstacleAttribute.KeyFrameAnimLogic(transform, GetComponentInChildren<Animation>());
            }
        }
        else
        {
            if (isPause) return;
            //准备时暂停起跳点的所有动作
            if (CompareTag("Obstacle_Interective"))
            {
                if (Master.GameState != GameState.Running && Master.GameState != GameState.LevelComplete) return;
            }
            else
            {
                if (!Master.IsGameRun()) return;
            }

            // While flying from OnHitFly, nothing else runs, including UpdateLate's animation,
            // particle and audio work.
            if (isHitFly)
            {
                HitFly();
            }
            else
            {
                if (Enabled)
                {
                    // Of the types, only MoreData has per-frame work here: it advances its timed
                    // moves and then fires due steps.
                    switch (type)
                    {
                        case ObstacleType.Stop:
                            break;
                        case ObstacleType.Move:
                            break;
                        case ObstacleType.Wave:
                            break;
                        case ObstacleType.Spline:
                            break;
                        case ObstacleType.Folt:
                            break;
                        case ObstacleType.MoreData:
                            UpdateMoreMoveList();
                            UpdateMoreDataList();
                            break;
                    }
                    switch (triggerResult)
                    {
                        case TriggerResult.TapHitfly:
                            OnTapAttack();
                            break;
                        case TriggerResult.Hitfly:
                            OnTriggerAttack();
                            break;
                        case TriggerResult.StepJump:
                            if (isHitFlyByPlayJump)
                                OnTriggerAttack();
                            break;
                        // With collectDelayTime 0.5 the object hides on the first frame after 0.5
                        // seconds have passed since the hit; a delay of 0 or less hides it on the
                        // next running frame.
                        case TriggerResult.FoodCollect:
                            if (isTriggered)
                            {
                                if (collectCurrTime < collectDelayTime)
                                {
                                    collectCurrTime += Time.deltaTime;
                                }
                                if (collectDelayTime <= 0 || collectCurrTime > collectDelayTime)
                                {
                                    isTriggered = false;
                                    gameObject.SetActive(false);
                                }
                            }
                            break;
                        case TriggerResult.pickupBubble:
                            OnPickUpAttack();
                            break;
                        case TriggerResult.musicBridge:
                            if (musicTapeControl) musicTapeControl.OnUpdate();
                            break;
                        case TriggerResult.AutoForward:
                            break;
                        case TriggerResult.Airdrop:
                            break;
                    }
                }
                else
                {
                    // While not enabled, each frame re-checks the activation rule for the type.
                    // Once Enabled turns true, these checks stop until something sets it false
                    // again.
                    switch (type)
                    {
                        case ObstacleType.MoreData:
                            // Activates when no lead time is set or the player is closer than the
                            // distance covered at current speed in moreDataActiveTime seconds. At
                            // speed 20 and a time of 2, that is within 40 units.
                            if (moreDataActiveTime <= 0 || Vector3.Distance(PlayerControl.Instance.transform.position, transform.position) < PlayerControl.Instance.currentSpeed * moreDataActiveTime)
                            {
                                Enabled = true;
                                moreDataInd = 0;
                                moreGapTime = 0;
                                UpdateMoreDataItem();
                            }
                            break;
                        case ObstacleType.Move:
                            if (moveObstacleAttribute.activeType == ActiveType.距离激活)
                            {
                                if (moveObstacleAttribute.openDistanceMode == false)
                                {
                                    // Measures how far ahead of the player the obstacle lies along
                                    // the player's forward. With the obstacle 30 units ahead and
                                    // an ActiveDistance of 40, 30 < 40 enables it; a reversed
                                    // ground flips the comparison.
                                    tempDot = Vector3.Dot(playerTrans.forward, obstacleTrans.position - playerTrans.position);
                                    Enabled = GroundManager.instance.isReverse ? tempDot > moveObstacleAttribute.ActiveDistance : tempDot < moveObstacleAttribute.ActiveDistance;
                                }
                                else
                                {
                                    Enabled = CheckActive(sqrtMoveActiveDis, moveObstacleAttribute.ActiveDistance > 0, GroundManager.instance.isReverse);
                                }
                            }
                            else if (moveObstacleAttribute.activeType == ActiveType.关键帧激活)
                            {
                                Enabled = moveObstacleAttribute.keyframeAttribute.Update();
                            }
                            else if (moveObstacleAttribute.activeType == ActiveType.原点激活)
                            {
                                // Fires after GetObstacle set isPointActive and the player has
                                // reached or passed the obstacle along its forward. It snaps the
                                // player onto the obstacle, hands control to auto move and forces
                                // the stand animation; EndAutoMove undoes this.
                                if (isPointActive && Vector3.Dot(playerTrans.forward, obstacleTrans.position - playerTrans.position) <= 0)
                                {
                                    Enabled = true;
                                    playerTrans.position = obstacleTrans.position;
                                    PlayerControl.Instance.character.IsAutoMove = true;
                                    PlayerControl.Instance.character.isFall = false;
                                    if (!isPlayActiveAnim && animType == ObstacleAnimType.原点触发一个动画)
                                    {
                                        isPlayActiveAnim = true;
                                        if (!string.IsNullOrEmpty(activeAnimClip.name) && anim)
                                        {
                                            anim.Play(activeAnimClip.name);
                                        }
                                    }
                                    PlayerControl.Instance.character.isJump = false;
                                    PlayerControl.Instance.character.isRoll = false;
                                    PlayerControl.Instance.OnAnimatorPlay(PlayerControl.Instance, AnimatorEventType.Stand, 0);
                                    PlayerControl.Instance.characterModelCtrl.aniControl.SetBool("isStand", true);
                                }
                            }
                            break;
                        case ObstacleType.Spline:
                            if (splineObstacleAttribute.activeType == ActiveType.距离激活)
                            {
                                if (splineObstacleAttribute.openDistanceMode == false)
                                {
                                    tempDot = Vector3.Dot(playerTrans.forward, obstacleTrans.position - playerTrans.position);
                                    Enabled = GroundManager.instance.isReverse ? tempDot > splineObstacleAttribute.ActiveDistance : tempDot < splineObstacleAttribute.ActiveDistance;
                                }
                                else
                                {
                                    Enabled = CheckActive(sqrtSplineMoveActiveDis, splineObstacleAttribute.ActiveDistance > 0, GroundManager.instance.isReverse);
                                }
                            }
                            else if (splineObstacleAttribute.activeType == ActiveType.关键帧激活)
                            {
                                Enabled = splineObstacleAttribute.keyframeAttribute.Update();
                            }
                            else if(splineObstacleAttribute.activeType==ActiveType.原点激活)
                            {
                                if (isPointActive && Vector3.Dot(playerTrans.forward, obstacleTrans.position - playerTrans.position) <= 0)
                                {
                                    Enabled = true;
                                    playerTrans.position = obstacleTrans.position;
                                    PlayerControl.Instance.character.IsAutoMove = true;
                                    PlayerControl.Instance.character.isFall = false;
                                    if (!isPlayActiveAnim && animType == ObstacleAnimType.原点触发一个动画)
                                    {
                                        isPlayActiveAnim = true;
                                        if (!string.IsNullOrEmpty(activeAnimClip.name) && anim)
                                        {
                                            anim.Play(activeAnimClip.name);
                                        }
                                    }
                                    PlayerControl.Instance.character.isJump = false;
                                    PlayerControl.Instance.character.isRoll = false;
                                    PlayerControl.Instance.OnAnimatorPlay(PlayerControl.Instance, AnimatorEventType.Stand, 0);
                                    PlayerControl.Instance.characterModelCtrl.aniControl.SetBool("isStand", true);
                                }
                            }
                            break;
                        // Unlike Move and Spline, Folt only ever switches Enabled on here and
                        // restarts its broken-line path each time it does.
                        case ObstacleType.Folt:
                            if (brokenLineAttribute.activeType == ActiveType.距离激活)
                            {
                                if (!brokenLineAttribute.openDistanceMode)
                                {
                                    tempDot = Vector3.Dot(playerTrans.forward, obstacleTrans.position - playerTrans.position);
                                    if (GroundManager.instance.isReverse ? tempDot > brokenLineAttribute.activeDistance : tempDot < brokenLineAttribute.activeDistance)
                                    {
                                        Enabled = true;
                                        brokenLineAttribute.Reset();
                                    }
                                }
                                else if (brokenLineAttribute.openDistanceMode)
                                {
                                    if (CheckActive(sqrtBrokenLineMoveActiveDis, brokenLineAttribute.activeDistance > 0, GroundManager.instance.isReverse))
                                    {
                                        Enabled = true;
                                        brokenLineAttribute.Reset();
                                    }
                                }
                            }
                            break;
                    }
                }
                // Runs every frame that is not a hit fly, enabled or not, so distance-triggered
                // animation, particles and audio also work on obstacles that have not started
                // moving.
                UpdateLate();
            }
        }
    }

    /// <summary>
    /// Tests the player-to-obstacle offset on two things: the side, by its sign along the player's
    /// forward, and the size, by its squared 3D length. Normally a positive distance means ahead
    /// and within range, and a non-positive one means behind and beyond it. A reversed ground swaps
    /// to ahead and beyond, or behind and within. Example: distance 35 (1225), obstacle 30 units
    /// straight ahead, not reversed: 900 &lt; 1225 returns true.
    /// </summary>
    bool CheckActive(float sqrtDistance, bool isPositive, bool isReverse)
    {
        if (isReverse)
        {
            if (isPositive)
            {
                if (Vector3.Dot(obstacleTrans.position - playerTrans.position, playerTrans.forward) > 0)
                {
                    if (Vector3.SqrMagnitude(obstacleTrans.position - playerTrans.position) > sqrtDistance)
                    {
                        return true;
                    }
                }
            }
            else
            {
                if (Vector3.Dot(obstacleTrans.position - playerTrans.position, playerTrans.forward) < 0)
                {
                    if (Vector3.SqrMagnitude(obstacleTrans.position - playerTrans.position) < sqrtDistance)
                    {
                        return true;
                    }
                }
            }
        }
        else
        {
            if (isPositive)
            {
                if (Vector3.Dot(obstacleTrans.position - playerTrans.position, playerTrans.forward) > 0)
                {
                    if (Vector3.SqrMagnitude(obstacleTrans.position - playerTrans.position) < sqrtDistance)
                    {
                        return true;
                    }
                }
            }
            else
            {
                if (Vector3.Dot(obstacleTrans.position - playerTrans.position, playerTrans.forward) < 0)
                {
                    if (Vector3.SqrMagnitude(obstacleTrans.position - playerTrans.position) > sqrtDistance)
                    {
                        return true;
                    }
                }
            }
        }
        return false;
    }

    /// <summary>
    /// Ends the 原点激活 auto move once it is done. It realigns the track id and ground path to the
    /// obstacle position, and restores the run animation unless the level is in its run-after
    /// phase.
    /// </summary>
    public void EndAutoMove()
    {
        if (isPointActive)
        {
            isPointActive = false;
            PlayerControl.Instance.character.IsAutoMove = false;
            PlayerControl.Instance.characterState.ResetTrackId(obstacleTrans.position);
            PlayerControl.Instance.characterState.CheckGroundPath(true);
            if (!LevelModelManager.Instance.IsRunAfterLevel())
            {
                PlayerControl.Instance.OnAnimatorPlay(PlayerControl.Instance, AnimatorEventType.Run, 0);
                PlayerControl.Instance.characterModelCtrl.aniControl.SetBool("isStand", false);
            }
        }
    }

    /// <summary>
    /// Only counts down while a triggered step is pending; UpdateMoreDataItem decides whether the
    /// gap has elapsed.
    /// </summary>
    private void UpdateMoreDataList()
    {
        if (moreDataInd < 0) return;
        moreGapTime = moreGapTime - Time.deltaTime;
        UpdateMoreDataItem();
    }

    /// <summary>
    /// Fires the step at moreDataInd once the gap is over, then recurses so that steps with a
    /// gapTime of 0 fire in the same frame. Entries not marked 触发激活 are skipped without touching
    /// the gap. Example: gaps 0, 0 and 1.5 fire all three steps in one frame, then the end of the
    /// list sets the index to -1.
    /// </summary>
    private void UpdateMoreDataItem()
    {
        if (moreDataList == null || moreDataList.Length == 0 || moreDataList.Length <= moreDataInd)
        {
            moreDataInd = -1;
        }
        else if (moreGapTime <= 0)
        {
            ObstacleMoreData item = moreDataList[moreDataInd];
            if (item != null && item.state == ObstacleMoreState.触发激活)
            {
                UpdateMoreDataItemType(item);
                moreGapTime = item.gapTime;
            }
            moreDataInd++;
            UpdateMoreDataItem();
        }
    }

    /// <summary>
    /// A 激活 or 释放 step aimed at this GameObject changes its own activation lead time or disables
    /// it. Aimed at another GameObject, it turns that object on or off. Position and rotation steps
    /// queue timed moves, and animation steps play the named clip if the target has an Animation.
    /// </summary>
    private void UpdateMoreDataItemType(ObstacleMoreData item)
    {
        switch (item.type)
        {
            case ObstacleMoreItemType.激活:
                if (item.target == gameObject)
                {
                    moreDataActiveTime = item.time;
                }
                else
                {
                    item.target.SetActive(true);
                }
                break;
            case ObstacleMoreItemType.释放:
                if (item.target == gameObject)
                {
                    Enabled = false;
                }
                else
                {
                    item.target.SetActive(false);
                }
                break;
            case ObstacleMoreItemType.设置位置:
                moreDataMoveList.Add(new ObstacleMoreMovePosVO(item.target.transform, item.Vec, item.time));
                break;
            case ObstacleMoreItemType.设置方向:
                moreDataMoveList.Add(new ObstacleMoreMoveRotVO(item.target.transform, item.Vec, item.time));
                break;
            case ObstacleMoreItemType.动画:
                Animation animation = item.target.GetComponent<Animation>();
                if (animation != null)
                {
                    animation.Play(item.str);
                }
                break;
        }
    }
    private void UpdateMoreMoveList()
    {
        // Stepping back the index after RemoveAt keeps the next entry from being skipped.
        if (!(moreDataMoveList.Count > 0)) return;
        for (int i = 0; i < moreDataMoveList.Count; i++)
        {
            moreDataMoveList[i].Update(Time.deltaTime);
            if (moreDataMoveList[i].IsComplete())
            {
                moreDataMoveList.RemoveAt(i--);
            }
        }
    }

    /// <summary>
    /// Turns the obstacle on directly, bypassing the distance checks in Update; Folt also restarts
    /// its path.
    /// </summary>
    public void ActiveTriggerResult()
    {
        Enabled = true;
        if(type==ObstacleType.Folt)
        {
            brokenLineAttribute.Reset();
        }
    }

    /// <summary>
    /// Advances movement, then animation, particles and audio. Struck Hitfly and TapHitfly
    /// obstacles skip UpdateMove, because their flight code moves the body instead.
    /// </summary>
    void UpdateLate()
    {
        if (!isHitFly)
        {
            if (Enabled)
            {
                // For 距离触发加随机动画, each time the random wait runs out and the active loop is
                // playing, one random idle clip plays once and the active clip is queued after it.
                // Movement only advances while the active clip is playing.
                if (animType == ObstacleAnimType.距离触发加随机动画)
                {
                    if (curRandomTime > 0)
                    {
                        curRandomTime -= Time.deltaTime;
                    }
                    else
                    {
                        if (anim.IsPlaying(activeAnimClip.name))
                        {
                            animClip.name = idleAnimNames[UnityEngine.Random.Range(0, idleAnimNames.Length)];
                            if (!animClip.name.Equals(""))
                            {
                                anim[animClip.name].time = 0;
                                anim[animClip.name].wrapMode = WrapMode.Once;
                                anim.Play(animClip.name);
                                anim.PlayQueued(activeAnimClip.name);
                            }
                        }
                        curRandomTime = UnityEngine.Random.Range(minRandomTime, maxRandomTime);
                    }
                    if (anim.IsPlaying(activeAnimClip.name))
                    {
                        UpdateMove();
                    }
                }
                else
                {
                    if (!isTriggered || (triggerResult != TriggerResult.Hitfly && triggerResult != TriggerResult.TapHitfly))
                    {
                        UpdateMove();
                    }
                }
            }
            UpdateAnimation();
            UpdateParticle();
            UpdateAudio();
        }
    }


    /// <summary>
    /// Called when the obstacle reaches its target point; the animation modes that wait for arrival
    /// react on the next UpdateAnimation.
    /// </summary>
    public void onGetTargetPos()
    {
        isOnTargetPos = true;
    }

    public void OnHitFly(Vector3 forward, Vector3 up)
    {
        isHitFly = true;
        SetFlyDirection(forward, up);
    }
    public bool CheckHitFly()
    {
        return isHitFly;
    }
    /// <summary>
    /// A skill may target only obstacles that are not skill-protected, that hurt the player, and
    /// that are not already flying away.
    /// </summary>
    public bool CanUseSkill()
    {
        if (skillProtected) return false;
        return CheckPlayerHurt() && !CheckHitFly();
    }

    void UpdateMove()
    {
        switch (type)
        {
            case ObstacleType.Move:
                moveObstacleAttribute.Update();
                break;

            case ObstacleType.Wave:
                waveObstacleAttribute.Update();
                break;

            case ObstacleType.Spline:
                splineObstacleAttribute.Update();
                break;

            case ObstacleType.Folt:
                brokenLineAttribute.Logic();
                break;
        }
    }

    /// <summary>
    /// Plays at most one sound per use. For 动画触发 it plays once the audio clip's normalized time
    /// passes playAudioTime, so 0.1 means 10% through. For 距离触发 the latch is set on entering
    /// playAudioDis even when the random roll fails, so each use rolls only once.
    /// </summary>
    void UpdateAudio()
    {
        if (isPlayAudio) return;
        if (!string.IsNullOrEmpty(soundName) || (playerSound != null && playerSound.Length > 0))
        {
            switch (audioType)
            {
                case ObstacleAudioType.动画触发:
                    if (audioName == null) audioName = audioAnimClip.name;
                    if (!isPlayAudio && anim[audioName].normalizedTime > playAudioTime)
                    {
                        isPlayAudio = true; PlaySound();
                    }
                    break;
                case ObstacleAudioType.距离触发:
                    if (Vector3.Distance(PlayerControl.Instance.trans.position, obstacleTrans.position) < playAudioDis)
                    {
                        isPlayAudio = true;
                        // Random.Range with integers returns 0 to 99, so a playAudioRandom of 100
                        // always plays and 30 plays about 30% of the time.
                        if (UnityEngine.Random.Range(0, 100) < playAudioRandom) PlaySound();
                    }
                    break;
            }
        }
    }

    void UpdateAnimation()
    {
        if (playerTrans == null) playerTrans = PlayerControl.Instance.trans;
        if (anim != null && animClip != null && type != ObstacleType.Folt)
        {
            switch (animType)
            {
                // When the idle clip has finished, this waits standDelay seconds with nothing
                // playing and then replays it; a struck obstacle stops idling.
                case ObstacleAnimType.待机循环:
                    if (!isTriggered)
                    {
                        if (!anim.isPlaying)
                        {
                            curStandDelay += Time.deltaTime;
                            if (curStandDelay >= standDelay)
                            {
                                anim.Play(animClip.name);
                                curStandDelay = 0;
                            }
                        }
                    }
                    break;
                // Until the player is in range, the idle clip is played each frame. On entering
                // range the active clip restarts from 0 once, and isPlayActiveAnim keeps the idle
                // clip from taking over again.
                case ObstacleAnimType.待机循环加距离触发:
                    if (CheckActive(sqrtActiveAnimDis, activeAnimDis > 0, GroundManager.instance.isReverse) && !isPlayActiveAnim)
                    {
                        anim[activeAnimClip.name].time = 0;
                        isPlayActiveAnim = true;
                        anim.Play(activeAnimClip.name);
                    }
                    else if (!isPlayActiveAnim && !animClip.name.Equals(""))
                    {
                        anim.Play(animClip.name);
                    }
                    break;
                case ObstacleAnimType.播放一次加距离触发:
                    if (CheckActive(sqrtActiveAnimDis, activeAnimDis > 0, GroundManager.instance.isReverse) && !isPlayActiveAnim)
                    {
                        anim.Play(activeAnimClip.name);
                        isPlayActiveAnim = true;
                    }
                    break;
                // The active clip plays through once and the coroutine then loops the idle clip. A
                // struck obstacle does not start it.
                case ObstacleAnimType.距离触发加待机循环:
                    if (CheckActive(sqrtActiveAnimDis, activeAnimDis > 0, GroundManager.instance.isReverse) && !isPlayActiveAnim && !isTriggered)
                    {
                        isPlayActiveAnim = true;
                        if (activeAnimClip != null)
                        {
                            StartCoroutine("PlayActive2Idle");
                        }
                        else
                        {
                            if (!animClip.name.Equals(""))
                            {
                                anim[animClip.name].wrapMode = WrapMode.Loop;
                                anim.Play(animClip.name);
                            }
                        }
                    }
                    break;
                case ObstacleAnimType.待机循环加碰撞触发:
                    if (isTriggered)
                    {
                        isPlayActiveAnim = true;
                        if (!activeAnimClip.name.Equals("")) anim.Play(activeAnimClip.name);
                    }
                    else if (!isPlayActiveAnim && !animClip.name.Equals(""))
                    {
                        anim.Play(animClip.name);
                    }
                    break;
                case ObstacleAnimType.随机动画:
                    if (!isTriggered && !animClip.name.Equals(""))
                    {
                        anim.Play(animClip.name);
                    }
                    break;
                case ObstacleAnimType.循环抵达目标点触发:
                    if (isOnTargetPos && !isPlayActiveAnim)
                    {
                        anim[activeAnimClip.name].time = 0;
                        isPlayActiveAnim = true;
                        anim.Play(activeAnimClip.name);
                    }
                    else if (!isPlayActiveAnim && !animClip.name.Equals(""))
                    {
                        anim.Play(animClip.name);
                    }
                    break;
                // The loop starts when the player enters range and is stopped for good once
                // onGetTargetPos has been called.
                case ObstacleAnimType.距离触发加循环抵达目标点静止:
                    if (!isPlayActiveAnim)
                    {
                        if (CheckActive(sqrtActiveAnimDis, activeAnimDis > 0, GroundManager.instance.isReverse))
                        {
                            isPlayActiveAnim = true;
                            anim.Play(animClip.name);
                        }
                    }
                    else if (isOnTargetPos)
                    {
                        if (anim.isPlaying)
                        {
                            anim.Stop();
                        }
                    }
                    break;
                case ObstacleAnimType.距离触发加随机动画:
                    if (!isPlayActiveAnim)
                    {
                        if (CheckActive(sqrtActiveAnimDis, activeAnimDis > 0, GroundManager.instance.isReverse))
                        {
                            isPlayActiveAnim = true;
                            if (!activeAnimClip.name.Equals(""))
                            {
                                anim.Play(activeAnimClip.name);
                                curRandomTime = UnityEngine.Random.Range(minRandomTime, maxRandomTime);
                            }
                        }
                    }
                    break;
                case ObstacleAnimType.距离触发一个动画:
                    if (!isPlayActiveAnim)
                    {
                        if (CheckActive(sqrtActiveAnimDis, activeAnimDis > 0, GroundManager.instance.isReverse))
                        {
                            isPlayActiveAnim = true;
                            if (!activeAnimClip.name.Equals(""))
                            {
                                anim.Play(activeAnimClip.name);
                            }
                        }
                    }
                    break;
            }
        }
    }

    /// <summary>
    /// Shows the particle once per use when the player enters activeParticleDis; the activeSelf
    /// check prevents a restart every frame.
    /// </summary>
    void UpdateParticle()
    {
        if (particle != null && particleType == ParticleType.距离触发)
        {
            if (CheckActive(activeParticleDis * activeParticleDis, activeParticleDis > 0, GroundManager.instance.isReverse) && !particle.activeSelf)
            {
                PlayEffect(particle);
            }
        }
    }

    /// <summary>
    /// Any system still playing is stopped and cleared first, so a reused particle object starts
    /// from an empty state.
    /// </summary>
    private void PlayEffect(GameObject particle)
    {
        particle.SetActive(true);
        ParticleSystem[] pss = particle.GetComponentsInChildren<ParticleSystem>();
        if (pss != null)
        {
            for (int i = 0; i < pss.Length; i++)
            {
                if (pss[i] != null)
                {
                    if (pss[i].isPlaying)
                    {
                        pss[i].Stop();
                        pss[i].Clear();
                    }
                    pss[i].Play();
                }
            }
        }
    }

    /// <summary>
    /// Waits the active clip's length before looping the idle clip, and only then allows tapping.
    /// </summary>
    IEnumerator PlayActive2Idle()
    {
        anim.Play(activeAnimClip.name);
        yield return new WaitForSeconds(anim[activeAnimClip.name].length);
        anim[animClip.name].wrapMode = WrapMode.Loop;
        anim.Play(animClip.name);
        isCanbeTap = true;
    }

    /// <summary>
    /// Stops pending coroutines such as Recycle and PlayActive2Idle, releases broken-line items and
    /// notifies the drop-clear callback whenever the obstacle is deactivated.
    /// </summary>
    void OnDisable()
    {
        StopAllCoroutines();
        if (type == ObstacleType.Folt)
        {
            brokenLineAttribute.RecycleItem();
        }
        if (_clearDropObs != null)
        {
            _clearDropObs(this);
        }
        if (musicTapeControl != null) musicTapeControl.Hide();
    }

    void OnBecameVisible()
    {
        switch (type)
        {
            case ObstacleType.Move:
                moveObstacleAttribute.OnBecameVisible();
                break;
        }
    }

    void OnBecameInvisible()
    {
        // Stops updates while the renderer is off screen; the activation checks in Update can turn
        // it back on.
        Enabled = false;
    }

    /// <summary>
    /// These trigger results are the ones that harm the player; the skill and drop-clear paths use
    /// this to pick targets.
    /// </summary>
    public bool CheckPlayerHurt()
    {
        return triggerResult == TriggerResult.None || triggerResult == TriggerResult.Hurt ||
            triggerResult == TriggerResult.DropCamera;
    }

    /// <summary>
    /// 预加载声音
    /// </summary>
    void InitTriggerResult()
    {
        // Prepares the music road, the music tape or the background music asynchronously ahead of
        // the hit, and preloads soundName whenever any audio trigger is set.
        switch (triggerResult)
        {
            case TriggerResult.FlodTrackMusicDown:
                if (obstacleNormal.musicOpen)
                {
                    GameControl.instance.SetMusicRoad(true);
                    if(GameHelper.isGame)
                    {
                        GameRunUI.Instance.ReadyMusicUI();
                    }
                }
                break;
            case TriggerResult.musicBridge:
                if (musicTapeControl) musicTapeControl.Init();
                break;
            case TriggerResult.ChangeBgMusic:
                USoundManager.LoadSoundAsync(obstacleNormal.bgMusicName);
                break;
        }
        if (audioType != ObstacleAudioType.无)
        {
            USoundManager.LoadSoundAsync(soundName);
        }
    }

    /// <summary>
    /// Collision entry point from a character. Branches that set isTriggered react once per use.
    /// None, StepJump, EnterWater, AutoForward, MaxSpeedForward, musicBridge and AutofindPoint, and
    /// Airdrop with a character other than the player, react on every call. The codes 0, 1 and 2
    /// passed to OnGetObstacle tell the character which kind of contact happened.
    /// </summary>
    public void GetObstacle(CharacterControl playerControl)
    {
        characterCtrl = playerControl;
        if (!isTriggered)
        {

            if (triggerResult == TriggerResult.None || triggerResult == TriggerResult.StepJump)
            {
                playerControl.OnGetObstacle(this, 0, 0);
            }
            else if(triggerResult==TriggerResult.EnterWater)
            {
                CameraFollow.Instance.ShowWaterEffect();
            }
            else if (triggerResult == TriggerResult.Hurt)
            {
                isTriggered = true;
                playerControl.OnGetObstacle(this, 1, 0);
            }
            else if (triggerResult == TriggerResult.DropCamera)
            {
                isTriggered = true;
                playerControl.OnGetObstacle(this, 2, 0);
                //掉落不得不马上回收掉所有前方的障碍物
                if (playerControl is PlayerControl)
                {
                    ((PlayerControl)playerControl).resurrectClearObstcleEvent = RecurrentClearObstacleEvent;
                }
            }
            else if (triggerResult == TriggerResult.ReplaceTrap && triggerData.newPrefab != null)
            {
                //根据障碍片obstacle 类型替换
                Instantiate(triggerData.newPrefab, obstacleTrans.position, Quaternion.identity);
                // The replacement is spawned at the body's position with no rotation, and this
                // obstacle is hidden rather than destroyed.
                gameObject.SetActive(false);
            }
            else if (triggerResult == TriggerResult.Hitfly && !isTriggered)
            {
                isTriggered = true;
                triggerEndTime = 0;
                triggerDataUpspeed = triggerData.upSpeed;
                triggerDataFlyspeed = triggerData.flySpeed;
                triggerDataGravity = triggerData.gravity;
                // Pushes the obstacle along the player's forward turned by shiftAngle degrees
                // about the world up axis; for example, 90 turns a push along +z into one along
                // +x.
                moveDirection = Quaternion.AngleAxis(triggerData.shiftAngle, Vector3.up) * playerControl.trans.forward;

                hitFlyTime = 2f;
                //起跳自身时间
                if (triggerData.triggerAnimClip.name != null && !triggerData.triggerAnimClip.name.Equals(""))
                {
                    if (obstacleTrans.GetComponent<Animation>() && obstacleTrans.GetComponent<Animation>().GetClip(triggerData.triggerAnimClip.name) != null)
                    {
                        hitFlyTime = obstacleTrans.GetComponent<Animation>().GetClip(triggerData.triggerAnimClip.name).length;
                    }
                }
                if (!string.IsNullOrEmpty(triggerData.triggerAnimClip.name) && anim != null)
                {
                    StopAllCoroutines();
                    anim.Play(triggerData.triggerAnimClip.name);
                }
                if (characterCtrl.IsPlayer())
                    characterCtrl.characterData.onGotComboObj(ComboType.HitFly);
            }
            else if (triggerResult == TriggerResult.FoodCollect)
            {
                if (!isTriggered)
                {
                    isTriggered = true;
                    collectCurrTime = 0;
                    FlowerControl.Instance.EatObstacleFood(obstacleID);
                    // FlowerControl is told which obstacle was eaten, and the optional speed boost
                    // lasts collectAccTime seconds.
                    if (collectAccTime > 0)
                    {
                        playerControl.OnAcc(collectAccTime, true, obstacleNormal.accTargetSpeed, obstacleNormal.accDampSpeed,obstacleNormal.accType);
                    }
                }
            }
            else if (triggerResult == TriggerResult.pickupBubble)
            {
                if (!isTriggered)
                {
                    isTriggered = true;
                }
            }
            else if (triggerResult == TriggerResult.AutoForward || triggerResult == TriggerResult.MaxSpeedForward)
            {
                // AutoForward passes true as OnAcc's second argument and MaxSpeedForward passes
                // false; both use triggerData.accTime as the duration.
                playerControl.OnAcc(triggerData.accTime, triggerResult == TriggerResult.AutoForward, obstacleNormal.accTargetSpeed, obstacleNormal.accDampSpeed, obstacleNormal.accType);
            }
            else if (triggerResult == TriggerResult.Airdrop)
            {
                // Only the player locks this obstacle after bouncing. Other characters can bounce
                // off it again, and every bounce first cancels any acceleration in progress.
                if (playerControl is PlayerControl) isTriggered = true;
                playerControl.characterState.StopAcc();
                //玩家跳转方向控制
                playerControl.character.isCanShift = triggerData.isCanShift;
                if (characterCtrl.IsPlayer())
                    characterCtrl.characterData.onGotComboObj(ComboType.Bounce);
                playerControl.characterState.BounceToPosition(triggerData.bounceStart.position, triggerData.bounceTarget.position, triggerData.flySpeed, triggerData.gravity, triggerData.animationType, triggerData.distanceClear, obstacleNormal.bounceType);
            }
            else if (triggerResult == TriggerResult.GetChest)
            {
                if (playerControl is PlayerControl)
                {
                    isTriggered = true;
                }
            }
            else if (triggerResult == TriggerResult.ReachEnd)
            {

                OnGameOverTrigger();
            }
            else if (triggerResult == TriggerResult.FlodTrackMusicDown)
            {
                if (!isTriggered)
                {
                    isTriggered = true;
                    if (!obstacleNormal.musicOpen) GameControl.instance.SetMusicRoad(false);
                }
            }
            else if (triggerResult == TriggerResult.addScore)
            {
                if (!isTriggered)
                {
                    isTriggered = true;
                    if (GameHelper.isGame) GameRunUI.Instance.musicUI.ShowAddScoreAnim();
                }
            }
            else if(triggerResult == TriggerResult.StopBleed)
            {
                if(!isTriggered)
                {
                    isTriggered = true;
                    if (AutoHealthy.instance) AutoHealthy.instance.SetRoadSkip(!obstacleNormal.autoBleed);
                }
            }
            else if(triggerResult==TriggerResult.SwipeStop)
            {
                if (!isTriggered)
                {
                    isTriggered = true;
                    // The stored swipeDisable value is reduced by one before the cast to SwipeDir,
                    // while autoSwipe below is cast unchanged.
                    playerControl.SetSwipeDisable((SwipeDir)(obstacleNormal.swipeDisable - 1), obstacleNormal.swipeState);
                }
            }
            else if(triggerResult == TriggerResult.RuntimeStop)
            {
                if (!isTriggered)
                {
                    isTriggered = true;
                    if(playerControl.IsPlayer())
                    {
                        PlayerControl.Instance.StopRunTime(obstacleNormal.stopTime, obstacleNormal.stopNow);
                    }
                }
            }
            else if(triggerResult == TriggerResult.PlayerAnimation)
            {
                if (!isTriggered)
                {
                    isTriggered = true;
                    playerControl.PlayAnim(obstacleNormal.playerAnimName);
                }
            }
            else if(triggerResult == TriggerResult.PlayerAutoSwipe)
            {
                if (!isTriggered)
                {
                    isTriggered = true;
                    playerControl.HandleControl((SwipeDir)obstacleNormal.autoSwipe);
                }
            }
            else if(triggerResult == TriggerResult.PlayEffect)
            {
                if (!isTriggered)
                {
                    isTriggered = true;
                    if (obstacleNormal.effectIsFollow)
                    {
                        EffectControl.Play(obstacleNormal.effectName, playerControl.trans);
                    }
                    else
                    {
                        EffectControl.Play(obstacleNormal.effectName, playerControl.trans.position);
                    }
                }
            }
            else if(triggerResult==TriggerResult.TipTeachWithPlayer)
            {
                if (!isTriggered)
                {
                    isTriggered = true;
                    // Each teachKey is shown once: the stored flag is set before the tip appears,
                    // so later obstacles with the same key skip it. When teachPlayerStop is set,
                    // the run resumes from the speech callback.
                    if (string.IsNullOrEmpty(obstacleNormal.teachKey) || PlayerPrefs.GetInt(obstacleNormal.teachKey, 0) == 0)
                    {
                        PlayerPrefs.SetInt(obstacleNormal.teachKey, 1);
                        if (GameHelper.isGame)
                        {
                            if (obstacleNormal.teachPlayerStop)
                            {
                                PlayerControl.Instance.StopRun(obstacleNormal.teachPlayerStopNow);
                                UISpeak.Show(obstacleNormal.teachTalkId, (bool isOk) =>
                                {
                                    PlayerControl.Instance.RestRun();
                                });
                            }
                            else
                            {
                                UISpeak.Show(obstacleNormal.teachTalkId);
                            }
                        }
                        if (obstacleNormal.effectIsFollow)
                        {
                            EffectControl.Play(obstacleNormal.effectName, playerControl.trans);
                        }
                        else
                        {
                            EffectControl.Play(obstacleNormal.effectName, playerControl.trans.position);
                        }
                    }
                }
            }
            else if(triggerResult == TriggerResult.ChangeBgMusic)
            {
                if (!isTriggered)
                {
                    isTriggered = true;
                    AssetManager.instance.PlayBgSound(obstacleNormal.bgMusicName);
                }
            }
            else if(triggerResult == TriggerResult.SetPlayerInvinvible)
            {
                if (!isTriggered)
                {
                    isTriggered = true;
                    playerControl.character.isInvicinble = obstacleNormal.playerInvicinble;
                }
            }
            else if(triggerResult== TriggerResult.SetShip)
            {
                if (!isTriggered)
                {
                    isTriggered = true;
                    playerControl.shipsContrl.SetModelPos(obstacleNormal.modelPos);
                }
            }
            else if(triggerResult == TriggerResult.LensFlareActive)
            {
                if (!isTriggered)
                {
                    isTriggered = true;
                    CameraFollow.Instance.ShowLensFlare(obstacleNormal.lensFlareActive);
                }
            }
            else if(triggerResult==TriggerResult.FlowerLine)
            {
                if (!isTriggered)
                {
                    isTriggered = true;
                    GameControl.instance.SetFlowerRoad(obstacleNormal.isFlower,obstacleNormal.flowerBigMapID,obstacleNormal.flowerExitMapID);
                }
            }
            else if(triggerResult == TriggerResult.musicBridge)
            {
                if(musicTapeControl) musicTapeControl.Hit();
            }
            else if(triggerResult==TriggerResult.JumpLevel)
            {
                if (!isTriggered)
                {
                    isTriggered = true;
                    GroundManager.instance.FadeInLevel(obstacleNormal.jumpMapID, null, null);
                }
            }
            else if(triggerResult == TriggerResult.ChangeSkyLine)
            {
                if (!isTriggered)
                {
                    isTriggered = true;
                    GameControl.instance.SetSkybox(obstacleNormal.skybox);
                }
            }
            else if (triggerResult == TriggerResult.AutofindPoint)
            {
                isPointActive = true;
                PlayerControl.Instance.running.ResetTrackId(obstacleTrans.position);

            }
            // After the trigger branches, a collision sound plays for the 碰撞触发 audio type, and the
            // 碰撞触发 particle type marks the obstacle triggered and restarts its effect.
            if (audioType == ObstacleAudioType.碰撞触发)
            {
                PlaySound();
            }
            if (particleType == ParticleType.碰撞触发)
            {
                isTriggered = true;
                if (particle) PlayEffect(particle);
            }
        }
    }

    /// <summary>
    /// Guards NormalOver.OverTrigger so reaching the end fires it only once per use.
    /// </summary>
    void OnGameOverTrigger()
    {
        if (isTriggered) return;
        isTriggered = true;
        NormalOver.Instance.OverTrigger();
    }
    /// <summary>
    /// Recycles this obstacle's group, then every Obstacle-tagged harmful, unprotected, non-flying
    /// obstacle whose offset along the player's forward is at most distance. That includes
    /// everything behind the player.
    /// </summary>
    public void RecurrentClearObstacleEvent(float distance)
    {
        RecycleObstalce(this, null);
        //扩圈一定范围的障碍(占位)不得不马上回收基于分割(考虑性能上的优化),立即回收
        ObstacleComponent[] ocs = FindObjectsOfType<ObstacleComponent>();
        if (ocs != null && ocs.Length > 0)
        {
            List<ObstacleComponent> list = new List<ObstacleComponent>();
            for (int i = 0; i < ocs.Length; i++)
            {
                if (ocs[i].CompareTag("Obstacle") && !ocs[i].skillProtected && ocs[i].CheckPlayerHurt() && !ocs[i].CheckHitFly())
                {
                    list.Add(ocs[i]);
                }
            }
            for (int i = 0; i < list.Count; i++)
            {
                if (Vector3.Dot(PlayerControl.Instance.trans.forward, list[i].transform.position - PlayerControl.Instance.trans.position) > distance)
                {
                    list.RemoveAt(i--);
                }
            }
            // Each RecycleObstalce call removes list[0], either directly or as a child of its
            // container, so this loop always shrinks the list and ends.
            while (list.Count > 0)
            {
                RecycleObstalce(list[0], list);
            }
        }
    }

    /// <summary>
    /// When the parent holds an ObstacleContainer, every pickup spawner and obstacle in it,
    /// inactive ones too, is respawned and dropped from the list so none is handled twice.
    /// Otherwise only this obstacle goes. The obstacle must have a parent.
    /// </summary>
    private void RecycleObstalce(ObstacleComponent obstacleComponent, List<ObstacleComponent> list)
    {
        ObstacleContainer obstacleContainer = obstacleComponent.transform.parent.GetComponent<ObstacleContainer>();
        if (obstacleContainer != null)
        {
            PickupSpawn[] pickupSpawns = obstacleContainer.GetComponentsInChildren<PickupSpawn>(true);
            int i;
            if (pickupSpawns != null)
            {
                for (i = 0; i < pickupSpawns.Length; i++)
                {
                    UResourceManager.ReSpawn(pickupSpawns[i].gameObject);
                }
            }
            ObstacleComponent[] ocs = obstacleContainer.GetComponentsInChildren<ObstacleComponent>(true);
            if (ocs != null)
            {
                for (i = 0; i < ocs.Length; i++)
                {
                    UResourceManager.ReSpawn(ocs[i].gameObject);
                    if (list != null) list.Remove(ocs[i]);
                }
            }
        }
        else
        {
            UResourceManager.ReSpawn(obstacleComponent.gameObject);
            if (list != null) list.Remove(obstacleComponent);
        }
    }

    /// <summary>
    /// With soundStop set, the same soundName stops a running sound instead of starting it; the
    /// player's own sounds play either way.
    /// </summary>
    public void PlaySound()
    {
        if (soundStop)
        {
            USoundManager.Stop(soundName);
        }
        else
        {
            USoundManager.Play(soundName);
        }
        PlayerControl.Instance.PlayPlayerSound(playerSound);
    }

    /// <summary>
    /// A click or a multi-touch casts a ray up to 100 units from the main camera through the mouse
    /// position, and only a hit on this root transform triggers. The tap is ignored until an idle
    /// clip has enabled tapping.
    /// </summary>
    void OnTapAttack()
    {
        if (Input.GetMouseButtonDown(0) || Input.touchCount > 1)
        {
            if (!isTriggered)
            {
                if (isCanbeTap)
                {
                    Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
                    RaycastHit hit;
                    if (Physics.Raycast(ray, out hit, 100f))
                    {
                        if (hit.transform == transform)
                        {
                            isTriggered = true;
                            if (!string.IsNullOrEmpty(triggerData.triggerAnimClip.name))
                            {
                                StopAllCoroutines();
                                anim.Play(triggerData.triggerAnimClip.name);
                            }
                        }
                    }
                }
            }
        }
        if (isTriggered)
        {
            triggerEndTime += Time.deltaTime;
            //向上抛投
            obstacleTrans.Translate((obstacleTrans.InverseTransformDirection(-transform.forward).normalized * triggerData.flySpeed + Vector3.up * triggerData.upSpeed + Vector3.down * triggerEndTime * triggerData.gravity) * Time.deltaTime);
            obstacleTrans.Rotate(Vector3.zero, 20 * Time.deltaTime, Space.Self);
            if (triggerEndTime > 2f)
            {
                isTriggered = false;
                gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Explicit Euler flight: vertical speed drops by gravity times the frame time. With upSpeed 15
    /// and gravity 15 it rises for 1 second and then falls. Horizontal motion follows moveDirection
    /// and vertical motion follows the player's up axis.
    /// </summary>
    void OnTriggerAttack()
    {
        if (isTriggered)
        {
            tdt = Time.deltaTime;
            triggerEndTime += tdt;
            triggerDataUpspeed -= triggerDataGravity * tdt;

            Vector3 t = obstacleTrans.position;
            t += triggerDataFlyspeed * moveDirection * tdt;
            t += triggerDataUpspeed * playerTrans.up * tdt;
            obstacleTrans.position = t;
            obstacleTrans.Rotate(Vector3.zero, 20 * Time.deltaTime);
            if (triggerEndTime > hitFlyTime)
            {
                isTriggered = false;
                //从对象池找会找不到，因为对象池只记录物理坐标，这里恢复局部坐标
                obstacleTrans.localPosition = Vector3.zero;
                obstacleTrans.localRotation = Quaternion.identity;
                gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// The bubble hides on the frame after it is picked up, and each linked PickupSpawnGroup set to
    /// create on trigger shows its pickups.
    /// </summary>
    private void OnPickUpAttack()
    {
        if (isTriggered)
        {
            isTriggered = false;
            gameObject.SetActive(false);
            for (int i = 0; i < triggerData.pickupTrigger.Length; i++)
            {
                PickupSpawnGroup pGroup = triggerData.pickupTrigger[i].GetComponent<PickupSpawnGroup>();
                if (pGroup != null && pGroup.isTriggerCreate)
                {
                    pGroup.ShowPickup();
                }
            }
        }
    }

    /// <summary>
    /// Samples GetMoveDir ten times from the inspector context menu.
    /// </summary>
    [ContextMenu("GetMoveDir")]
    public void GetMoveDirTest()
    {
        string str = "";
        for (int i = 0; i < 10; i++)
        {
            str = str + GetMoveDir() + "_";
        }
    }
    /// <summary>
    /// Picks uniformly among the enabled directions and returns 0 for up, 1 for down, 2 for left, 3
    /// for right, or 4 when none is enabled. Example: up and right set gives a count of 2; a roll
    /// of 1 passes up, reaches 0 at right and returns 3.
    /// </summary>
    public int GetMoveDir()
    {
        bool[] arr = new bool[] { up, down, left, right };
        int setCount = 0;
        for (int i = 0; i < arr.Length; i++)
        {
            setCount += arr[i] ? 1 : 0;
        }
        if (setCount > 0)
        {
            int n = UnityEngine.Random.Range(0, setCount);
            for (int i = 0; i < arr.Length; i++)
            {
                if (arr[i])
                {
                    if (n == 0) return i;
                    else n--;
                }
            }
        }
        return 4;
    }

    public AIType GetAIType()
    {
        return aiType;
    }

    public void OnDestroy()
    {
        gameObject.SetActive(false);
    }

    /// <summary>
    /// The generic field capture comes from ObstacleComponentFieldInfo; only the music bridge adds
    /// its tape data to the result.
    /// </summary>
    public ObstacleComponentFieldInfo Serialized()
    {
        ObstacleComponentFieldInfo info = ObstacleComponentFieldInfo.CreateObstacleComponentInfo(this);
        switch (triggerResult)
        {
            case TriggerResult.musicBridge:
                if (musicTapeControl) musicTapeControl.Serialized(info.obstacleNormal);
                break;
            default:
                break;
        }
        return info;
    }

    /// <summary>
    /// Applies saved level data over this instance. Folt returns right after its broken-line data,
    /// so none of the trigger, animation, direction or camera settings below are applied to Folt
    /// obstacles.
    /// </summary>
    public void Deserialize(ObstacleComponentFieldInfo obsInfo,bool isRunning)
    {
        transform.localPosition = obsInfo.localPosition;
        transform.localRotation = obsInfo.localRotation;
        transform.localScale = obsInfo.localScale;
        switch (type)
        {
            case ObstacleType.Spline:
                splineObstacleAttribute.Deserialize(obsInfo, transform);
                break;
            case ObstacleType.Move:
                moveObstacleAttribute.Deserialize(obsInfo, transform);
                break;
            case ObstacleType.Folt:
                brokenLineAttribute.Deserialize(obsInfo, transform, isRunning);
                return;
        }
        switch (triggerResult)
        {
            case TriggerResult.Airdrop:
                triggerData.bounceTarget.localPosition = obsInfo.bounceTarget;
                triggerData.bounceStart.localPosition = obsInfo.bounceStart;
                triggerData.mechanismCount = obsInfo.mechanismCount;
                triggerData.isCanShift = obsInfo.isCanShift;
                if (triggerData.openMechanism1 != null)
                {
                    triggerData.openMechanism1.localPosition = obsInfo.openMechanism1;
                    // mechanismCount is a bit mask: bits 0 to 3 show openMechanism1 to 4. For
                    // example, 5 (binary 0101) shows mechanisms 1 and 3, and because the count is
                    // not zero the bounceStart parent is hidden.
                    triggerData.openMechanism1.gameObject.SetActive((triggerData.mechanismCount & 0x01) == 1);
                }
                if (triggerData.openMechanism2 != null)
                {
                    triggerData.openMechanism2.localPosition = obsInfo.openMechanism2;
                    triggerData.openMechanism2.gameObject.SetActive(((triggerData.mechanismCount & 0x02) >> 1) == 1);
                }
                if (triggerData.openMechanism3 != null)
                {
                    triggerData.openMechanism3.localPosition = obsInfo.openMechanism3;
                    triggerData.openMechanism3.gameObject.SetActive(((triggerData.mechanismCount & 0x04) >> 2) == 1);
                }
                if (triggerData.openMechanism4 != null)
                {
                    triggerData.openMechanism4.localPosition = obsInfo.openMechanism4;
                    triggerData.openMechanism4.gameObject.SetActive(((triggerData.mechanismCount & 0x08) >> 3) == 1);
                }
                triggerData.bounceStart.parent.gameObject.SetActive(triggerData.mechanismCount == 0);
                triggerData.flySpeed = obsInfo.flySpeed;
                triggerData.gravity = obsInfo.gravity;
                triggerData.distanceClear = obsInfo.distanceClear;
                break;
            case TriggerResult.Hitfly:
            case TriggerResult.StepJump:
                triggerData.flySpeed = obsInfo.flySpeed;
                triggerData.upSpeed = obsInfo.upSpeed;
                triggerData.gravity = obsInfo.gravity;
                triggerData.triggerAnimClip.speed = obsInfo.triggerAnimClipSpeed;
                triggerData.shiftAngle = obsInfo.shiftAngle;
                break;
            case TriggerResult.AutoForward:
            case TriggerResult.MaxSpeedForward:
                triggerData.accTime = obsInfo.accTime;
                triggerData.animationType = obsInfo.animationType;
                break;
            case TriggerResult.pickupBubble:
                triggerData.pickupTrigger = obsInfo.pickupTrigger;
                break;
            case TriggerResult.musicBridge:
                if (musicTapeControl) musicTapeControl.Deserialize(obsInfo.obstacleNormal);
                break;
        }
        up = obsInfo.up;
        down = obsInfo.down;
        left = obsInfo.left;
        right = obsInfo.right;
        aiType = obsInfo.aiType;

        random = obsInfo.random;
        randomRate = obsInfo.randomRate;
        //显隐控制
        isRender = obsInfo.isRender;

        activeAnimDis = obsInfo.activeAnimDis;
        standDelay = obsInfo.standDelay;

        resurrentType = obsInfo.resurrentType;
        if (resurrectionPoint != null)
        {
            resurrectionPoint.localPosition = obsInfo.resurrectPos;
        }
        animType = obsInfo.animType;
        animClip = obsInfo.animClip;
        activeAnimClip = obsInfo.activeAnimClip;
        idleAnimNames = obsInfo.idleAnimNames;
        //目标障碍显示和关闭动画
        isActiveTargetEffect = obsInfo.isActiveTargetEffect;
        //随机动画使用参数
        minRandomTime = obsInfo.minRandomTime;
        maxRandomTime = obsInfo.maxRandomTime;

        //粒子主动式距离
        activeParticleDis = obsInfo.activeParticleDis;


        // Copies entries pairwise up to the shorter of the two lists; extra saved entries are
        // ignored, and extra local entries keep their current data.
        for (int i = 0; i < moreDataList.Length; i++)
        {
            if (obsInfo.moreDataList.Length > i)
            {
                moreDataList[i].SetData(obsInfo.moreDataList[i]);
            }
        }
        obstacleNormal.SetData(obsInfo.obstacleNormal);
        cameraParamType = obsInfo.cameraParamType;
        // This camera mode needs a CameraParameterRecorder, so one is added when missing before
        // the saved parameters are loaded into it.
        if(cameraParamType == CameraParamType.替换相机参数加自动恢复)
        {
            CameraParameterRecorder recorder = GetComponent<CameraParameterRecorder>();
            if (recorder == null) recorder = gameObject.AddComponent<CameraParameterRecorder>();
            ObstacleGroupTransition.TransCameraParamRecord(recorder, obsInfo.cameraParameterRecorderData);
        }
        skillProtected = obsInfo.skillProtected;

        // A loaded activeAnimDis of exactly 1 is replaced with 35; every other value is kept.
        if(activeAnimDis == 1) activeAnimDis = 35;
        useOwnShowDistance = obsInfo.useOwnShowDistance;
        showDistance = obsInfo.showDistance;
    }
    void OnTriggerEnter(Collider other)
    {
        // Folt obstacles pass trigger contacts to the broken-line attribute; other types ignore
        // them.
        if (type == ObstacleType.Folt)
        {
            brokenLineAttribute.OnCatchItemTrigger(other);
        }
    }
    //检验ObstacleNormal
    public void CheckNormale()
    {
        // Sets obstacleNormal to match triggerResult and empties the music tape, control point and
        // point arrays for anything other than a music bridge.
        obstacleNormal.SetType(triggerResult);
        if (triggerResult != TriggerResult.musicBridge)
        {
            obstacleNormal.musicTapeList = new Vector4[] { };
            obstacleNormal.musicControlPointList = new Vector2[] { };
            obstacleNormal.musicPointList = new Vector2[] { };
        }
    }
    private void DrawGizmosDebug()
    {
        if (!isDrawGizoms) return;
        Gizmos.color = drawGizomsColor;
        Gizmos.DrawCube(transform.position,drawGizomsSize);
    }

    /// <summary>
    /// Starts the same flight as a Hitfly hit but is triggered by a jump. It marks
    /// isHitFlyByPlayJump so StepJump obstacles run OnTriggerAttack, and it first shifts the body
    /// by upHitFlyStartPosFix so the flight starts from the adjusted point.
    /// </summary>
    public void DoHitFlyTriggerResult(CharacterControl playerControl)
    {
        characterCtrl = playerControl;
        if (!isTriggered)
        {
            isTriggered = true;
            isHitFlyByPlayJump = true;
            triggerEndTime = 0;
            triggerDataUpspeed = triggerData.upSpeed;
            triggerDataFlyspeed = triggerData.flySpeed;
            triggerDataGravity = triggerData.gravity;
            //障碍物提前弹飞的时候，为了修正由于跳入终点本应该击飞的判定，修改障碍物初始位置
            obstacleTrans.localPosition += upHitFlyStartPosFix;
            moveDirection = Quaternion.AngleAxis(triggerData.shiftAngle, Vector3.up) * playerControl.trans.forward;

            hitFlyTime = 2f;
            //起跳自身时间
            if (triggerData.triggerAnimClip.name != null && !triggerData.triggerAnimClip.name.Equals(""))
            {
                if (obstacleTrans.GetComponent<Animation>() && obstacleTrans.GetComponent<Animation>().GetClip(triggerData.triggerAnimClip.name) != null)
                {
                    hitFlyTime = obstacleTrans.GetComponent<Animation>().GetClip(triggerData.triggerAnimClip.name).length;
                }
            }

            if (!string.IsNullOrEmpty(triggerData.triggerAnimClip.name) && anim != null)
            {
                StopAllCoroutines();
                anim.Play(triggerData.triggerAnimClip.name);
            }



            // Only the player earns the HitFly combo; other characters trigger the flight without
            // it.
            if (characterCtrl.IsPlayer())
                characterCtrl.characterData.onGotComboObj(ComboType.HitFly);
        }
    }
}
