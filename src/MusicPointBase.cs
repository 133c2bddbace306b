using UnityEngine;

/// <summary>
/// 音游跑酷  节点  道具 方块   
/// </summary>
public class MusicPointBase : MonoBehaviour
{
    /// <summary>
    /// 自身位置
    /// </summary>
    protected Transform trans = null;

    /// <summary>
    /// 角色
    /// </summary>
    protected Transform player = null;

    /// <summary>
    /// ui控制器
    /// </summary>
    protected GameRunMusic musicUI;

    /// <summary>
    /// 是否已触发
    /// </summary>
    private MusicPointState pointState = MusicPointState.NONE;

    /// <summary>
    /// PlayerControl.Instance must exist before this object wakes.
    /// </summary>
    protected virtual void Awake()
    {
        trans = transform;
        player = PlayerControl.Instance.trans;
    }

    protected bool HasUI { get { return musicUI && musicUI.IsReady(); } }

    /// <summary>
    /// 被绘制前先初始化  对象池机制
    /// </summary>
    public virtual void Init()
    {
        // Outside the game, musicUI stays null and HasUI is false.
        if (musicUI == null)
        {
            if (GameHelper.isGame)
            {
                musicUI = GameRunUI.Instance.musicUI;
            }
        }
        // Clears the state so a pooled point can fire again.
        pointState = MusicPointState.NONE;
    }

    void Update()
    {
        // Each point fires once. Only a non-NONE state matters here.
        if (pointState != MusicPointState.NONE) return;
        //跟随玩家驱动乐谱
        Vector3 temp = player.position;
        Vector3 posTemp = trans.position;
        //已经通过了这块目标
        if (temp.z > posTemp.z + 0.8f)
        {
            pointState = MusicPointState.HIT;
            LosePoint();
        }
        //减少触发范围 z方向缩小
        else if (temp.z > posTemp.z - 0.8f && Mathf.Abs(temp.x - posTemp.x) < 1f)
        {
            pointState = MusicPointState.LOSE;
            HitPoint();
        }
    }

    /// <summary>
    /// 通过点 分支拆分
    /// </summary>
    protected virtual void HitPoint() { }

    /// <summary>
    /// hit 输入区  时 处理  分支拆分
    /// </summary>
    protected virtual void LosePoint() { }
}
