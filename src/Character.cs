/*
 * Holds the runner's per-run state flags, timers and tunable speed limits, plus a few small
 * helpers. Start caches the CharacterController and SkillControl components and saves the
 * configured speed values. SetAccTargetSpeed and SetAccDampSpeed can then override those values,
 * and ResetAccSpeed restores them. Lane position is kept as a relative index that ChangeTrack
 * clamps to three lanes. Auto-move is reference-counted through IsAutoMove, so overlapping
 * requests do not cancel each other.
 */
using UnityEngine;
using DG.Tweening;
public class Character : MonoBehaviour
{
    #region Member
    public CharacterControl playerCtrl;
    [HideInInspector]
    public CharacterController characterController;
    /// <summary>
    /// Replaced in Start by the SkillControl on the same GameObject, even if one was assigned in
    /// the inspector.
    /// </summary>
    public SkillControl skillCtrl;
    [HideInInspector]
    public TurnDir turnInput;                    //转向输入
    [HideInInspector]
    public float y;                              //玩家当前的Y
    public Healthy healthy;                      //生命值
    #region TempData
    /// <summary>
    /// Relative lane: -1 is left, 0 is middle, 1 is right. ChangeTrack keeps it in that range.
    /// </summary>
    [DortanorInspectorHide]
    public int trackId;                          //目标轨道编号
    [DortanorInspectorBoxStart(true)]
    [DortanorInspectorLabel("无敌中")]
    [DortanorInspectorTag("游戏运行中状态")]
    public bool isInvicinble;                    //无敌中
    [DortanorInspectorLabel("无限生命")]
    public bool HPUnlimited;        //无限生命
    [DortanorInspectorLabel("变大中")]
    public bool isGrowUp;                        //当前变大中
    [DortanorInspectorLabel("护盾中")]
    public bool isShield;         //护盾中
    [DortanorInspectorLabel("吸金币中")]
    public bool isMagnet;  //吸金币中
    [DortanorInspectorLabel("双倍金币中")]
    public bool isDoubleCoin;    //双倍金币中
    [DortanorInspectorLabel("音乐技能中")]
    public bool isMusic;         //全屏音乐技能中
    /// <summary>
    /// 是否骑着坐骑
    /// 用于判断花，白虎是不是骑乘状态
    /// </summary>
    [DortanorInspectorLabel("骑坐骑中")]
    public bool isRide;                          //骑坐骑中
    [DortanorInspectorLabel("爬墙中")]
    public bool isClimp;                         //爬墙中
    [DortanorInspectorLabel("加速中")]
    public bool isSpeedUp;                       //加速中
    [DortanorInspectorLabel("上跳中")]
    public bool isJump;                          //上跳中
    [DortanorInspectorLabel("下滑中")]
    public bool isRoll;                          //下滑中
    [DortanorInspectorLabel("飞行中")]
    public bool isFly;                           //飞行中
    [DortanorInspectorLabel("下落中")]
    public bool isFall;                          //下落中
    [DortanorInspectorLabel("弹跳中")]
    public bool isBounce;                        //弹跳中
    [DortanorInspectorLabel("换道中")]
    public bool isShiftMove;                     //换道中
    /// <summary>
    /// Writing this field directly skips autoMoveCount; go through IsAutoMove so the counter stays
    /// consistent.
    /// </summary>
    [DortanorInspectorLabel("自动移动中")]
    public bool isAutoMove;     //自动移动中     
    [DortanorInspectorLabel("强制下滑循环中")]
    public bool isRollLoop;                      //真虎刷新下滑时间，滑到虎身下面
    [HideInInspector]
    public float rollTime;                       //下滑中计时
    [HideInInspector]
    public float acceleratorTime;                //加速中计时
    [HideInInspector]
    public float flyHeight;                      //飞行高度
    [HideInInspector]
    public float flySpeedMultiplier;
    [HideInInspector]
    public float flySpeed;
    [HideInInspector]
    public float jumpTime;                       //跳跃时间
    [HideInInspector]
    public float jump_y;                         //起跳高度
    [HideInInspector]
    public float cur_y;                          //当前y轴移动高度
    /// <summary>
    /// Number of callers that have set IsAutoMove to true and not yet set it back to false.
    /// </summary>
    private int autoMoveCount = 0;
    #endregion

    #region 加速使用
    /// <summary>
    /// 是否加速
    /// </summary>
    [DortanorInspectorLabel("加速中")]
    public bool isAcc = false;
    /// <summary>
    /// 加速的速度提升中
    /// 用于道具技能不会被打断
    /// </summary>
    [DortanorInspectorLabel("加速的速度提升中")]
    public bool isAccUp = false;
    /// <summary>
    /// 上跳时可以执行换道操作
    /// </summary>
    [DortanorInspectorLabel("可以换道")]
    public bool isCanShift = true;
    /// <summary>
    /// 允许控制角色操作
    /// </summary>
    [DortanorInspectorLabel("可以控制")]
    public bool isCanControl = true;
    /// <summary>
    /// 最大下滑时间
    /// </summary>
    [DortanorInspectorTag("游戏参数")]
    [DortanorInspectorLabel("最大下滑时间")]
    [DortanorInspectorBoxStart(true)]
    public float MaxRollTime = 1f;
    /// <summary>
    /// 最大加速时间
    /// </summary>
    [DortanorInspectorLabel("最大加速时间")]
    public float MaxAccTime = 0.6f;
    /// <summary>
    /// 最大速度
    /// </summary>
    [DortanorInspectorLabel("最大速度")]
    public float MaxSpeed = 70;
    /// <summary>
    /// 最小速度
    /// </summary>
    [DortanorInspectorLabel("最小速度")]
    public float MinSpeed = 20;
    /// <summary>
    /// 速度变化速率
    /// </summary>
    [DortanorInspectorLabel("速度变化速率")]
    public float SpeedDamp = 5;
    #endregion

    #region 双倍金币
    /// <summary>
    /// 吸金币距离
    /// </summary>
    [DortanorInspectorLabel("吸金币距离")]
    [DortanorInspectorBoxEnd]
    public float magnetDis = 25;
    #endregion

    #region 骑乘系统
    /// <summary>
    /// 骑老虎中
    /// </summary>
    [DortanorInspectorLabel("骑老虎中")]
    public bool isDriverTiger = false;
    /// <summary>
    /// 允许下坐骑
    /// </summary>
    [DortanorInspectorLabel("允许下坐骑")]
    public bool isCanEndRide = true;
    #endregion
    #region 游戏禁用状态
    /// <summary>
    /// 禁止上跳
    /// </summary>
    [DortanorInspectorLabel("禁用 上跳")]
    [DortanorInspectorTag("游戏禁用状态:")]
    [DortanorInspectorBoxEnd]
    public bool isJumpLock = false;
    #endregion
    #endregion
    #region Public
    /// <summary>
    /// BakAccSpeed must run before ResetAccSpeed is used. Until then the backup fields are zero,
    /// and a reset would set all three speeds to 0.
    /// </summary>
    public void Start()
    {
        characterController = GetComponent<CharacterController>();
        skillCtrl = GetComponent<SkillControl>();
        BakAccSpeed();
    }
    /// <summary>
    /// Each true adds one request and each false removes one. Auto-move stays on while any request
    /// is left: true, true, false leaves a count of 1, so it is still on.
    /// </summary>
    public bool IsAutoMove
    {
        get
        {
            return isAutoMove;
        }
        set
        {
            if (value)
                autoMoveCount++;
            else
                autoMoveCount--;
            isAutoMove = autoMoveCount > 0;
        }
    }
    /// <summary>
    /// Only the lane and turn input are cleared; every other state flag and timer keeps its value.
    /// </summary>
    public void Reset()
    {
        trackId = 0;
        turnInput = TurnDir.None;
    }
    /// <summary>
    /// 切换轨道的时候调用 目前的轨道只有3条
    /// 0 为玩家现在所在
    /// -1 切换的是左边的
    /// 1  右边的轨道
    /// </summary>
    /// <param name="track"></param>
    public void ChangeTrack(int track)
    {
        // The change is relative and clamped. From 1, ChangeTrack(1) gives 2, which clamps to 1.
        // From 0, ChangeTrack(-3) gives -3, which clamps to -1.
        trackId += track;
        if (trackId < -1)
            trackId = -1;
        else if (trackId > 1)
            trackId = 1;
    }
    /// <summary>
    /// 输入左右转弯
    /// </summary>
    /// <param name="turnInput"></param>
    public void SetTurnInput(TurnDir turnInput)
    {
        this.turnInput = turnInput;
    }
    /// <summary>
    /// 获取移动方向信息
    /// </summary>
    /// <param name="position"></param>
    /// <returns></returns>
    public TrackInfo GetMoveDirection(Vector3 position)
    {
        // Needs playerCtrl to be assigned. It passes the controller and its changeCurGround to
        // GroundManager, which does the actual lookup.
        return GroundManager.instance.GetMoveDirection(position, playerCtrl.changeCurGround, playerCtrl);
    }
    /// <summary>
    /// 用于道具技能不会被打断的速度
    /// </summary>
    float MaxSpeedBak;
    /// <summary>
    /// These hold the values MaxSpeed, MinSpeed and SpeedDamp had when Start ran, so temporary
    /// overrides can be undone.
    /// </summary>
    float MinSpeedBak;
    float SpeedDampBak;
    private void BakAccSpeed()
    {
        MaxSpeedBak = MaxSpeed;
        MinSpeedBak = MinSpeed;
        SpeedDampBak = SpeedDamp;
    }
    /// <summary>
    /// Undoes any SetAccTargetSpeed or SetAccDampSpeed changes by restoring the values saved in
    /// Start.
    /// </summary>
    public void ResetAccSpeed()
    {
        MaxSpeed = MaxSpeedBak;
        MinSpeed = MinSpeedBak;
        SpeedDamp = SpeedDampBak;
    }
    public void SetAccDampSpeed(float dampSpeed)
    {
        SpeedDamp = dampSpeed;
    }
    /// <summary>
    /// Only one bound changes: speeding up replaces the upper limit MaxSpeed, and slowing down
    /// replaces the lower limit MinSpeed.
    /// </summary>
    public void SetAccTargetSpeed(bool speedUp,float targetSpeed)
    {
        if (speedUp)
            MaxSpeed = targetSpeed;
        else
            MinSpeed = targetSpeed;
    }
    #endregion
}
