/*
 * Moves a group of obstacles between two points or along a spline once it is activated. Start
 * initializes the chosen attribute, creating a child transform first in spline mode, and caches
 * the player's and its own transform. Init must then be called for each activation: it clears
 * activation, enables the collider only for trigger activation, resets the attribute and squares
 * the activation distances. Each frame, Update tests distance activation while the container is
 * still inactive, then UpdateLate advances the attribute while it is active. OnTriggerEnter with
 * the Player activates it, and Serialized and Deserialize convert to and from
 * ObstacleContainerFieldInfo.
 */
using UnityEngine;


public class ObstacleContainer : MonoBehaviour
{
    public int containerId;

    public ObstacleContainerType type;

    [HideInInspector]
    public MoveObstacleAttribute moveObstacleAttribute;
    [HideInInspector]
    public SplineObstacleAttribute splineObstacleAttribute;


    Transform playerTrans;
    Transform trans;

    /// <summary>
    /// Gates movement only; Update keeps running whichever way it is set.
    /// </summary>
    private bool isActivated = false;

    public Transform Child;        //增加一个子物体，方便随机障碍物双花演示

    /// <summary>
    /// Squared activation distances, so CheckActive can compare them with SqrMagnitude without
    /// taking square roots.
    /// </summary>
    private float sqrtMoveActiveDis;
    private float sqrtSplineMoveActiveDis;

    private float tempDot;

    void OnDrawGizmos()
    {
        // Gizmos are drawn only for the attribute that matches the current type, and only when
        // that attribute exists.
        if (type == ObstacleContainerType.两点移动 && moveObstacleAttribute != null)
        {
            moveObstacleAttribute.DrawGizmos();
        }
        else if (type == ObstacleContainerType.曲线移动 && splineObstacleAttribute != null)
        {
            splineObstacleAttribute.DrawGizmos(transform);
        }
    }
    /// <summary>
    /// 调用此方法进行初始化，添加子物体（曲线）
    /// </summary>
    void Start()
    {
        switch (type)
        {
            case ObstacleContainerType.两点移动:
                moveObstacleAttribute.Init(this);
                break;
            case ObstacleContainerType.曲线移动:
                // The child must exist before spline Init, because Init receives Child as its
                // moving target.
                AddChildInSplineMode();
                splineObstacleAttribute.Init(transform, Child);
                break;
        }
        playerTrans = PlayerControl.Instance.trans;
        trans = transform;
    }

    /// <summary>
    /// 操作曲线障碍的子对象
    /// </summary>
    public void AddChildInSplineMode()
    {
        // An existing Child is kept, so an assigned or already created child is reused. A new one
        // starts at the parent's origin with identity rotation and unit scale.
        if (Child == null)
        {
            Child = new GameObject("Spline_Child").transform;
            Child.parent = transform;
            Child.localPosition = Vector3.zero;
            Child.localRotation = Quaternion.identity;
            Child.localScale = Vector3.one;
            Child.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// 每次激活进行初始化，并对激活距离进行筛选
    /// </summary>
    public void Init()
    {
        isActivated = false;
        if (type == ObstacleContainerType.两点移动)
        {
            // The collider is enabled only for trigger activation, so OnTriggerEnter can activate
            // the container only in that mode.
            GetComponent<Collider>().enabled = moveObstacleAttribute.activeType == ActiveType.触发器激活;
            moveObstacleAttribute.Reset();
        }
        else
        {
            GetComponent<Collider>().enabled = splineObstacleAttribute.activeType == ActiveType.触发器激活;
            splineObstacleAttribute.Reset();
        }
        // Both squares are computed whatever the type, so both attributes must be non-null. For
        // example, an ActiveDistance of 20 gives 400.
        sqrtMoveActiveDis = moveObstacleAttribute.ActiveDistance * moveObstacleAttribute.ActiveDistance;
        sqrtSplineMoveActiveDis = splineObstacleAttribute.ActiveDistance * splineObstacleAttribute.ActiveDistance;
    }
    /// <summary>
    /// 进行障碍物距离激活
    /// </summary>
    void Update()
    {
        if (Master.IsGameRun() && !this.isActivated)
        {
            switch (type)
            {
                case ObstacleContainerType.两点移动:
                    if (moveObstacleAttribute.activeType == ActiveType.距离激活)
                    {
                        if (moveObstacleAttribute.openDistanceMode)
                        {
                            // The sign of ActiveDistance chooses ahead (positive) or behind (zero
                            // or negative) in CheckActive. The squared value loses that sign, so
                            // the sign travels separately.
                            isActivated = CheckActive(sqrtMoveActiveDis, moveObstacleAttribute.ActiveDistance > 0, GroundManager.instance.isReverse);
                        }
                        else if (!moveObstacleAttribute.openDistanceMode)
                        {
                            // The dot product gives how far the container lies along the player's
                            // forward direction: positive when ahead, negative when behind.
                            tempDot = Vector3.Dot(playerTrans.forward, (trans.position - playerTrans.position));
                            // In normal running, activation happens once the container is less
                            // than ActiveDistance ahead, which includes anything already behind.
                            // For example, with a distance of 30, a container 25 ahead gives 25 <
                            // 30 and activates. Reverse mode flips the comparison.
                            isActivated = GroundManager.instance.isReverse ? tempDot > moveObstacleAttribute.ActiveDistance : tempDot < moveObstacleAttribute.ActiveDistance;
                        }

                    }
                    break;
                case ObstacleContainerType.曲线移动:
                    if (splineObstacleAttribute.activeType == ActiveType.距离激活)
                    {
                        if (splineObstacleAttribute.openDistanceMode)
                        {
                            isActivated = CheckActive(sqrtSplineMoveActiveDis, splineObstacleAttribute.ActiveDistance > 0, GroundManager.instance.isReverse);
                        }
                        else if (!splineObstacleAttribute.openDistanceMode)
                        {
                            tempDot = Vector3.Dot(playerTrans.forward, (trans.position - playerTrans.position));
                            isActivated = GroundManager.instance.isReverse ? tempDot > splineObstacleAttribute.ActiveDistance : tempDot < splineObstacleAttribute.ActiveDistance;
                        }
                    }
                    break;
            }
        }
        // This runs every frame after the check, so a container that activates this frame also
        // moves this frame.
        UpdateLate();
    }

    /// <summary>
    /// Without reverse and with a positive distance, it returns true for a container that is ahead
    /// and within range. For example, with a distance of 10 (squared 100), a container 8 ahead
    /// gives 64 &lt; 100. With a non-positive distance it needs the container to be behind and
    /// farther away. Reverse swaps each distance comparison.
    /// </summary>
    private bool CheckActive(float sqrtDistance, bool isPositive, bool isReverse)
    {
        if (isReverse)
        {
            if (isPositive)
            {
                if (Vector3.Dot(trans.position - playerTrans.position, playerTrans.forward) > 0)
                {
                    if (Vector3.SqrMagnitude(trans.position - playerTrans.position) > sqrtDistance) return true;
                }
            }
            else
            {
                if (Vector3.Dot(trans.position - playerTrans.position, playerTrans.forward) < 0)
                {
                    if (Vector3.SqrMagnitude(trans.position - playerTrans.position) < sqrtDistance) return true;
                }
            }
        }
        else
        {
            if (isPositive)
            {
                if (Vector3.Dot(trans.position - playerTrans.position, playerTrans.forward) > 0)
                {
                    if (Vector3.SqrMagnitude(trans.position - playerTrans.position) < sqrtDistance) return true;
                }
            }
            else
            {
                if (Vector3.Dot(trans.position - playerTrans.position, playerTrans.forward) < 0)
                {
                    if (Vector3.SqrMagnitude(trans.position - playerTrans.position) > sqrtDistance) return true;
                }
            }
        }

        return false;
    }

    /// <summary>
    /// 对移动障碍的方式进行选择处理
    /// </summary>
    void UpdateLate()
    {
        if (Master.IsGameRun() && isActivated)
        {
            switch (type)
            {
                case ObstacleContainerType.两点移动:
                    moveObstacleAttribute.Update();
                    break;
                case ObstacleContainerType.曲线移动:
                    splineObstacleAttribute.Update();
                    break;
            }
        }
    }


    /// <summary>
    /// 触发器的作用
    /// </summary>
    /// <param name="collider">Collider.</param>
    void OnTriggerEnter(Collider collider)
    {
        // Disabling the collider makes the trigger fire only once until Init re-enables it.
        if (collider.CompareTag("Player"))
        {
            GetComponent<Collider>().enabled = false;
            isActivated = true;
        }
    }

    #region Serialized and Deserialize
    /// <summary>
    /// Serialized this instance.
    /// </summary>
    public ObstacleContainerFieldInfo Serialized()
    {
        return ObstacleContainerFieldInfo.CreateObstacleContainerInfo(this);
    }

    public void Deserialize(ObstacleContainerFieldInfo obsInfo)
    {
        transform.localPosition = obsInfo.localPosition;
        transform.localRotation = obsInfo.localRotation;
        transform.localScale = obsInfo.localScale;
        // Expects a BoxCollider on this GameObject. type is assigned before the switch, so the
        // stored type decides which attribute deserializes.
        transform.GetComponent<BoxCollider>().center = obsInfo.center;
        transform.GetComponent<BoxCollider>().size = obsInfo.size;

        type = obsInfo.type;
        switch (type)
        {
            case ObstacleContainerType.曲线移动:
                splineObstacleAttribute.Deserialize(obsInfo, transform);
                break;
            case ObstacleContainerType.两点移动:
                moveObstacleAttribute.Deserialize(obsInfo);
                break;
        }

    }
    #endregion
}
