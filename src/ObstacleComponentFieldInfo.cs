/*
 * Serializable snapshot of an obstacle's editor-set state, built by CreateObstacleComponentInfo
 * from an ObstacleComponent. It first copies shared data such as the transform, container ID,
 * animation, particle, camera and extra data. It then uses the obstacle type to copy spline,
 * two-point move or broken-line data. Next it copies trigger-response data, which broken-line
 * obstacles skip, and finally the NPC direction flags and AI type. Any field that none of these
 * steps writes keeps its initializer default. That is why the defaults below matter when the data
 * is read back.
 */
using System;
using System.Xml.Serialization;
using UnityEngine;

/// <summary>
/// 障碍物配置信息（序列化）
/// </summary>
[Serializable]
public class ObstacleComponentFieldInfo
{
    /// <summary>
    /// Stays -1 until SetStaticObstacleInfo stores the integer value of resultType; obsTypeInd
    /// below follows the same rule with obsType.
    /// </summary>
    public int resultTypeInd = -1;                       //触发器响应类型的序号
    public int obsTypeInd = -1;                         //障碍物类型的序号

    //触发器部分
    public TriggerResult resultType;                    //对应的触发器发生后响应
    //障碍物部分
    public ObstacleType obsType;                     //障碍物类型枚举
    public bool isSpawned;                              //使用这个障碍物时才生成(ForRelease)

    public bool isHide;                             //是否隐藏在阳炎中(白天或黑夜障碍物开关)
    public int containerId;                         //Container的ID
    public int obstacleID;                          //障碍物ID

    public float moveSpeed;                         //移动障碍的速度
    public float activeDistance;                    //激活距离

    public Vector3 localPosition;                   //障碍物的位置
    public Quaternion localRotation;               //障碍物的旋转
    public Vector3 localScale;                   //障碍物的缩放

    public ActiveType activeType;               //障碍物激活方式
    public TriggerTargetInfo triggerTargetInfo;      //（触发器激活）需要配置的触发器数据
    public MoveSpaceType spaceType;             //（移动障碍）障碍物空间类型
    public Vector3 moveStart;                 //（移动障碍）起始位置
    public Vector3 moveEnd;                     //（移动障碍）终点位置

    public Vector3 PointB;                            //   第三个坐标点
    public float rotationSmooth;                  //   数值越大过度越平滑
    public ResurrectionType resurrentType;           //   此障碍物激活的时候是否需要清除障碍

    public Vector3 resurrectPos;                     //   复活点的位置

    public Vector3[] splineNodePos;                  //（曲线障碍）引导节点的位置
    public Quaternion[] splineNodeRot;                  //（曲线障碍）引导节点的朝向

    /// <summary>
    /// Holds the integer value of the broken-line attribute's openType enum, so it is only
    /// meaningful for BROKENLINE obstacles.
    /// </summary>
    public int openType;                                //（断裂障碍）生成方式类型
    public Vector3[] brokenLinePos;                  //   折线动画点（相对于ObstacleComponent的坐标）

    public BrokenLineAnimEvent[] brokenLineAnimEvent;     //（断裂障碍）动画路径上发生的事件

    public CatchObstacleInfo catchObsInfo;                //（断裂障碍）障碍物触发后飞翔的信息（位置信息以其全局位置为基准）

    /// <summary>
    /// 生成机制类型（对于断裂障碍物而言
    /// </summary>
    public int spawnType;
    /// <summary>
    /// 障碍物触发以后，生成后续障碍物的ID
    /// </summary>
    public int spawnID;
    /// <summary>
    /// 障碍物触发以后，NPC的动画编号
    /// </summary>
    public int catchAnimID;
    /// <summary>
    /// 障碍物触发以后，块体固有的初始飞行速度
    /// </summary>
    public float startSpeed;



    public bool isLoop = false;                     //是否循环运动
    public bool AutoClose = true;                //判断此曲线是开的还是封闭的

    #region 障碍触发效果有关项
    public float colliderRadius = 1;                //球性碰撞体的半径
    public Vector3 colliderCenter = Vector3.zero;       //可变碰撞体中心
    public Vector3 colliderSize = new Vector3(3, 3, 1); //可变碰撞体大小

    public Vector3 bounceTarget;                    //  打开机械终点
    public Vector3 bounceStart;                     //  打开机械起始点
    public Vector3 openMechanism1;                  //  打开机械轴1位置
    public Vector3 openMechanism2;                  //  打开机械轴2位置
    public Vector3 openMechanism3;                  //  打开机械轴3位置
    public Vector3 openMechanism4;                  //  打开机械轴4位置
    /// <summary>
    /// Filled by SetTriggerResultData as a bit mask rather than a plain count. Bit 0 through bit 3
    /// are set when mechanism 1 through 4 is active. For example, with mechanisms 1 and 3 active
    /// the value is 1 + 4 = 5.
    /// </summary>
    public int mechanismCount;                      //  机械后部挡板数量
    public bool isCanShift;                         //  是否可以瞬移
    /// <summary>
    /// These three defaults of 15 survive unless SetTriggerResultData (FLYCLOUD, BACKTORUN or
    /// OPENMECHANISM) or, for gravity, SetBrokenLineObstacleInfo overwrites them.
    /// </summary>
    public float upSpeed = 15f;                     //弹起效果的上升速度
    public float flySpeed = 15f;                    //弹起效果的横向飞扬速度
    public float gravity = 15f;                     //弹起效果中的y方向加速度


    public float accTime = 0.7f;                                        //弹起效果中物体加速最后20米的时间
    public TriggerResultData.TypeAnimation animationType = TriggerResultData.TypeAnimation.默认;//弹起时触发的动画类型

    /// <summary>
    /// Only the OPENMECHANISM trigger result overwrites this, so every other result keeps -1.
    /// </summary>
    public float distanceClear = -1;                //默认-1（不取消）might be modified
    public float shiftAngle = 0.0f;                 //瞬移角度
    #endregion

    #region ActivableObstacle 特有项
    public bool up, down, left, right;              //网上下左右
    public AIType aiType;                           //AI类型
    #endregion

    public bool random = false;                     //是否随机
    public float randomRate = 1f;                  //显示概率

    public float standDelay;                       //障碍激活后，动画待机状态延迟时间（秒）

    public float activeAnimDis = 1f;               //动画激活的距离

    public ObstacleAnimType animType;              //动画类型
    public ObstacleAnimClip animClip;              //动画片段结构
    public ObstacleAnimClip activeAnimClip;              //动画片段结构
    public string[] idleAnimNames;                   //待机动画名称集合
    public bool isActiveTargetEffect = true;                    //是否播放激活特效
    public float triggerAnimClipSpeed = 1.0f;       //受击动画速率
    public float minRandomTime;                      //动画随机的最小间隔时间
    public float maxRandomTime;                      //动画随机的最大间隔时间

    public ParticleType particleType;                     //粒子类型
    public float activeParticleDis;                       //粒子激活的距离

    //新增
    /// <summary>
    /// 是否是按距离激活(true可以在触发十米前激活，false只能在触发10米以内的距离采取激活)
    /// </summary>
    public bool openDistanceMode;

    /// <summary>
    /// 拾取触发器（激活拾取触发器的生成）
    /// </summary>
    public GameObject[] pickupTrigger;

    /// <summary>
    /// 新增关键帧动画数据
    /// </summary>
    public KeyframeAnimAttribute keyframeAttribute;



    /// <summary>
    ///自定义镜头参数部分
    /// </summary>
    public CameraParamType cameraParamType;                 //相机参数类型
    public CameraParameterRecorderData cameraParameterRecorderData;

    /// <summary>
    /// Starts as an empty array and is replaced only when the component has at least one extra data
    /// entry, so a freshly built instance never holds null here.
    /// </summary>
    public ObstacleMoreData[] moreDataList = new ObstacleMoreData[0];   //更多数据，装盘用

    /// <summary>
    /// Allocated up front because SetStaticObstacleInfo calls SetData on it instead of assigning a
    /// new object.
    /// </summary>
    public ObstacleComponentNormalVO obstacleNormal = new ObstacleComponentNormalVO();//障碍物一些普通属性


    public bool skillProtected = false;          //是否受技能影响

    public bool useOwnShowDistance = false;          //是否使用独立的激活距离

    public float showDistance = 330.0f;             //激活距离

    public bool isRender = true;                    //障碍物是否参与渲染（编辑用）

    /// <summary>
    /// 给障碍物创建一个配置信息
    /// </summary>
    /// <param name="obstacleComponent">Obstacle component.</param>
    public static ObstacleComponentFieldInfo CreateObstacleComponentInfo(ObstacleComponent obstacleComponent)
    {
        ObstacleComponentFieldInfo info = new ObstacleComponentFieldInfo();
        // Static info must run first: it sets obstacleID, which SetSplineObstacleInfo writes into
        // its log message when guide points are missing.
        info.SetStaticObstacleInfo(obstacleComponent);
        info.SetObstacleAttribute(obstacleComponent);
        // Broken-line obstacles skip trigger data, so the gravity copied from their broken-line
        // attribute is not overwritten, and flySpeed, upSpeed and the others keep their defaults.
        if (obstacleComponent.type != ObstacleType.BROKENLINE)
        {
            info.SetTriggerResultData(obstacleComponent.triggerResult, obstacleComponent.triggerData);
        }
        info.SetNPCControlData(obstacleComponent);
        return info;
    }

    /// <summary>
    /// 给障碍物设置基本配置信息.
    /// </summary>
    /// <param name="obstacleComp">Obstacle comp.</param>
    public void SetStaticObstacleInfo(ObstacleComponent obstacleComp)
    {
        Transform transform = obstacleComp.transform;
        // Expects the obstacle to sit under a parent transform. A parent without an
        // ObstacleContainer component yields containerId 0 below.
        ObstacleContainer parent = transform.parent.GetComponent<ObstacleContainer>();

        resultType = obstacleComp.triggerResult;
        resultTypeInd = (int)resultType;

        obsType = obstacleComp.type;
        obsTypeInd = (int)obsType;

        containerId = parent == null ? 0 : parent.containerId;

        obstacleID = obstacleComp.obstacleID;
        localPosition = transform.localPosition;
        localRotation = transform.localRotation;
        localScale = transform.localScale;

        random = obstacleComp.random;
        randomRate = obstacleComp.randomRate;
        isRender = obstacleComp.isRender;

        activeAnimDis = obstacleComp.activeAnimDis;
        standDelay = obstacleComp.standDelay;
        animType = obstacleComp.animType;
        animClip = obstacleComp.animClip;
        activeAnimClip = obstacleComp.activeAnimClip;
        // Arrays are reference types, so this info object and the component share one
        // idleAnimNames array rather than holding separate copies.
        idleAnimNames = obstacleComp.idleAnimNames;

        resurrentType = obstacleComp.resurrentType;
        // Without a resurrection point, resurrectPos keeps whatever it already held, which is
        // Vector3.zero for a new instance.
        if (obstacleComp.resurrectionPoint != null)
        {
            resurrectPos = obstacleComp.resurrectionPoint.localPosition;
        }
        // Each entry is a new ObstacleMoreData filled through SetData, so the list does not hold
        // the component's own entries.
        if (obstacleComp.moreDataList != null && obstacleComp.moreDataList.Length > 0)
        {
            moreDataList = new ObstacleMoreData[obstacleComp.moreDataList.Length];
            for (int i = 0; i < obstacleComp.moreDataList.Length; i++)
            {
                moreDataList[i] = new ObstacleMoreData();
                moreDataList[i].SetData(obstacleComp.moreDataList[i]);
            }
        }
        // The component's check runs before its obstacleNormal is read, so the copy sees the
        // checked values.
        obstacleComp.CheckNormale();
        obstacleNormal.SetData(obstacleComp.obstacleNormal);

        isActiveTargetEffect = obstacleComp.isActiveTargetEffect;
        minRandomTime = obstacleComp.minRandomTime;
        maxRandomTime = obstacleComp.maxRandomTime;

        particleType = obstacleComp.particleType;
        activeParticleDis = obstacleComp.activeParticleDis;

        //自定义镜头参数设置
        cameraParamType = obstacleComp.cameraParamType;
        // Camera recorder data is built only when a CameraParameterRecorder sits on the same
        // GameObject; otherwise the field stays null on a new instance.
        CameraParameterRecorder cameraCompoent = obstacleComp.GetComponent<CameraParameterRecorder>();
        if (cameraCompoent != null)
        {
            cameraParameterRecorderData = new CameraParameterRecorderData();
            ObstacleGroupTransition.TransCameraParamRecordData(cameraParameterRecorderData, cameraCompoent);
        }
        //是否受技能影响
        skillProtected = obstacleComp.skillProtected;
        //是否是独立激活距离
        useOwnShowDistance = obstacleComp.useOwnShowDistance;
        //激活距离
        showDistance = obstacleComp.showDistance;
    }


    /// <summary>
    /// 根据障碍物类型继续配置不同的信息
    /// </summary>
    /// <param name="obstacleComponent">Obstacle component.</param>
    public void SetObstacleAttribute(ObstacleComponent obstacleComponent)
    {
        // Obstacle types other than SPLINE, MOVE and BROKENLINE fall through, and no type-specific
        // fields are written for them.
        switch (obstacleComponent.type)
        {
            case ObstacleType.SPLINE:
                {
                    SetSplineObstacleInfo(obstacleComponent.splineObstacleAttribute);
                }
                break;
            case ObstacleType.MOVE:
                {
                    SetMoveObstacleInfo(obstacleComponent.moveObstacleAttribute);
                }
                break;
            case ObstacleType.BROKENLINE:
                {
                    SetBrokenLineObstacleInfo(obstacleComponent.brokenLineAttribute);
                }
                break;
        }
    }

    /// <summary>
    /// 配置移动障碍的信息
    /// </summary>
    /// <param name="attribute">Attribute.</param>
    public void SetMoveObstacleInfo(MoveObstacleAttribute attribute)
    {
        spaceType = attribute.spaceType;
        // pointA and pointB become moveStart and moveEnd. The separately named attribute PointB is
        // copied into the PointB field on its own.
        moveStart = attribute.pointA;
        moveEnd = attribute.pointB;
        PointB = attribute.PointB;
        moveSpeed = attribute.Speed;
        rotationSmooth = attribute.RoationSmooth;
        isLoop = attribute.isLoop;

        activeType = attribute.activeType;
        // Only the branch that matches activeType copies its data. Activation data for the other
        // modes, such as activeDistance under trigger activation, keeps its previous value.
        if (activeType == ActiveType.距离激活)
        {
            activeDistance = attribute.ActiveDistance;
            openDistanceMode = attribute.openDistanceMode;
        }
        else if (activeType == ActiveType.关键帧激活)
        {
            keyframeAttribute = attribute.keyframeAttribute;
        }
        else if (activeType == ActiveType.触发器激活)
        {
            // The trigger target must carry a BoxCollider, because its center and size are read
            // directly from GetComponent<BoxCollider>().
            triggerTargetInfo = new TriggerTargetInfo();
            triggerTargetInfo.localPosition = attribute.triggerTarget.localPosition;
            triggerTargetInfo.localRotation = attribute.triggerTarget.localRotation;
            triggerTargetInfo.localScale = attribute.triggerTarget.localScale;
            triggerTargetInfo.center = attribute.triggerTarget.GetComponent<BoxCollider>().center;
            triggerTargetInfo.size = attribute.triggerTarget.GetComponent<BoxCollider>().size;
        }
    }

    /// <summary>
    /// 配置断裂障碍的信息
    /// </summary>
    /// <param name="attribute">Attribute.</param>
    public void SetBrokenLineObstacleInfo(BrokenLineAttribute attribute)
    {
        // With no broken-line points, brokenLinePos stays null rather than becoming an empty
        // array.
        if (attribute.brokenLinePoints != null && attribute.brokenLinePoints.Length > 0)
        {
            brokenLinePos = new Vector3[attribute.brokenLinePoints.Length];
            for (int i = 0; i < brokenLinePos.Length; i++)
            {
                brokenLinePos[i] = attribute.brokenLinePoints[i].localPosition;
            }
        }

        // This assigns the attribute's event array by reference, so later edits to either array
        // are seen by both.
        brokenLineAnimEvent = attribute.brokenLineEvent;

        // catchTrans must be assigned. Its rotation is stored as Euler angles (a Vector3), unlike
        // the Quaternion rotations used elsewhere in this class.
        catchObsInfo = new CatchObstacleInfo();
        catchObsInfo.localPosition = attribute.catchTrans.localPosition;
        catchObsInfo.localRotation = attribute.catchTrans.localRotation.eulerAngles;
        catchObsInfo.localScale = attribute.catchTrans.localScale;

        openType = (int)attribute.openType;

        spawnType = (int)attribute.spawnType;
        spawnID = attribute.spawnID;
        catchAnimID = attribute.catchAnimID;
        startSpeed = attribute.startSpeed;

        // This gravity value is final for broken-line obstacles, because
        // CreateObstacleComponentInfo skips SetTriggerResultData for them.
        gravity = attribute.gravity;

        activeType = attribute.activeType;
        // Unlike the move and spline copiers, any mode other than distance activation builds
        // trigger target info here. Such obstacles therefore need a triggerTarget with a
        // BoxCollider.
        if (activeType == ActiveType.距离激活)
        {
            activeDistance = attribute.activeDistance;
            openDistanceMode = attribute.openDistanceMode;
        }
        else
        {
            triggerTargetInfo = new TriggerTargetInfo();
            triggerTargetInfo.localPosition = attribute.triggerTarget.localPosition;
            triggerTargetInfo.localRotation = attribute.triggerTarget.localRotation;
            triggerTargetInfo.localScale = attribute.triggerTarget.localScale;
            triggerTargetInfo.center = attribute.triggerTarget.GetComponent<BoxCollider>().center;
            triggerTargetInfo.size = attribute.triggerTarget.GetComponent<BoxCollider>().size;
        }
    }

    /// <summary>
    /// 配置曲线障碍的信息
    /// </summary>
    /// <param name="attribute">Attribute.</param>
    public void SetSplineObstacleInfo(SplineObstacleAttribute attribute)
    {
        isLoop = attribute.isLoop;
        AutoClose = attribute.AutoClose;
        moveSpeed = attribute.speed;

        #region 对引导点信息进行赋值
        // When there are no guide points, only a log line is written; splineNodePos and
        // splineNodeRot stay null on a new instance.
        if (attribute.mTransforms == null || attribute.mTransforms.Length == 0)//对于曲线障碍的引导点判断是否为空
        {
            HowinLog.Log("移动障碍没有设置引导点，obstacleID = " + obstacleID);
        }
        else
        {
            // Positions and rotations are collected in two passes over the same transforms, so
            // both arrays have equal length and index i refers to the same node.
            splineNodePos = new Vector3[attribute.mTransforms.Length];
            for (int i = 0; i < splineNodePos.Length; i++)
            {
                splineNodePos[i] = attribute.mTransforms[i].localPosition;
            }

            splineNodeRot = new Quaternion[attribute.mTransforms.Length];
            for (int i = 0; i < splineNodeRot.Length; i++)
            {
                splineNodeRot[i] = attribute.mTransforms[i].localRotation;
            }
        }
        #endregion

        activeType = attribute.activeType;
        if (activeType == ActiveType.距离激活)
        {
            activeDistance = attribute.ActiveDistance;
            openDistanceMode = attribute.openDistanceMode;
        }
        else if (activeType == ActiveType.关键帧激活)
        {
            keyframeAttribute = attribute.keyframeAttribute;
        }
        else if (activeType == ActiveType.触发器激活)
        {
            triggerTargetInfo = new TriggerTargetInfo();
            triggerTargetInfo.localPosition = attribute.triggerTarget.localPosition;
            triggerTargetInfo.localRotation = attribute.triggerTarget.localRotation;
            triggerTargetInfo.localScale = attribute.triggerTarget.localScale;
            triggerTargetInfo.center = attribute.triggerTarget.GetComponent<BoxCollider>().center;
            triggerTargetInfo.size = attribute.triggerTarget.GetComponent<BoxCollider>().size;
        }
    }

    /// <summary>
    /// 设置触发器响应参数
    /// </summary>
    /// <param name="result">Result.</param>
    /// <param name="data">Data.</param>
    public void SetTriggerResultData(TriggerResult result, TriggerResultData data)
    {
        // Each case copies only the fields its response uses. ESCAPE and any result without a case
        // leave every trigger field at its current value.
        switch (result)
        {
            case TriggerResult.OPENMECHANISM:
                bounceTarget = data.bounceTarget.localPosition;
                bounceStart = data.bounceStart.localPosition;
                flySpeed = data.flySpeed;
                gravity = data.gravity;
                // The mask is cleared before bits are added, so a reused instance does not keep
                // bits from earlier data.
                mechanismCount = 0;
                isCanShift = data.isCanShift;
                distanceClear = data.distanceClear;
                if (data.openMechanism1 != null)
                {
                    openMechanism1 = data.openMechanism1.localPosition;
                    // An inactive mechanism still has its position copied but adds 0 to the mask.
                    // Later cases add 2, 4 and 8, so mechanisms 2 and 4 active gives 10.
                    mechanismCount += data.openMechanism1.gameObject.activeSelf ? 1 : 0;
                }
                if (data.openMechanism2 != null)
                {
                    openMechanism2 = data.openMechanism2.localPosition;
                    mechanismCount += data.openMechanism2.gameObject.activeSelf ? 1 << 1 : 0;
                }
                if (data.openMechanism3 != null)
                {
                    openMechanism3 = data.openMechanism3.localPosition;
                    mechanismCount += data.openMechanism3.gameObject.activeSelf ? 1 << 2 : 0;
                }
                if (data.openMechanism4 != null)
                {
                    openMechanism4 = data.openMechanism4.localPosition;
                    mechanismCount += data.openMechanism4.gameObject.activeSelf ? 1 << 3 : 0;
                }

                break;
            case TriggerResult.BACKTORUN:
            case TriggerResult.FLYCLOUD:
                flySpeed = data.flySpeed;
                upSpeed = data.upSpeed;
                gravity = data.gravity;
                // This reads speed from data.triggerAnimClip, so FLYCLOUD and BACKTORUN data need
                // that clip assigned.
                triggerAnimClipSpeed = data.triggerAnimClip.speed;
                shiftAngle = data.shiftAngle;
                break;
            case TriggerResult.FLY:
            case TriggerResult.SHIFT:
                accTime = data.accTime;
                animationType = data.animationType;

                break;
            case TriggerResult.PICKUP:
                // The pickup trigger array is shared by reference with the trigger data.
                pickupTrigger = data.pickupTrigger;
                break;
            case TriggerResult.ESCAPE:
                break;
        }
    }

    /// <summary>
    /// 对NPC的控制信息进行readonly赋值
    /// </summary>
    /// <param name="obstacleComp">Obstacle comp.</param>
    public void SetNPCControlData(ObstacleComponent obstacleComp)
    {
        // The four direction flags and the AI type are plain value copies taken straight from the
        // component.
        up = obstacleComp.up;
        down = obstacleComp.down;
        left = obstacleComp.left;
        right = obstacleComp.right;
        aiType = obstacleComp.aiType;
    }
}
