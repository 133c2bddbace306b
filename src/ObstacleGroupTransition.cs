/*
 * Converts each kind of obstacle-group part between its live Unity object and its serializable
 * record. Each pair has a Trans…Data method that fills a record from the object and a Trans…
 * method that applies a record to the object. Enums go out as ints and are cast back on load, so
 * saved numbers depend on enum order. Zone-like parts share TransZoneData and TransZone, which
 * handle name, local pose and an optional box or sphere trigger. Arrays whose element type stays
 * the same are passed by reference. Arrays and nested objects whose types differ are rebuilt
 * element by element.
 */
using System;
using UnityEngine;

/// <summary>
/// Copies an obstacle group's parts to their saved records (…Data) and back, as BuildGroupTransition does for the build layer:
/// each Trans*Data saves and each Trans* (live ← record) rebuilds, enums stored as their numbers.
/// </summary>
public static class ObstacleGroupTransition
{
    /// <summary>
    /// Saves the recorder's name, pose and settings; the group's caller adds its sphere's center and radius.
    /// </summary>
    public static void TransCameraParamRecordData(CameraParameterRecorderData data, CameraParameterRecorder info)
    {
        // The name saved is the component's GameObject name.
        data.name = info.name;
        data.localPosition = info.transform.localPosition;
        data.localRotation = info.transform.localRotation;
        data.localScale = info.transform.localScale;
        data.distance = info.distance;
        data.height = info.height;
        data.shiftAngle = info.shiftAngle;
        data.distanceDamping = info.distanceDamping;
        data.heightDamping = info.heightDamping;
        data.shiftDamping = info.shiftDamping;
        data.isFollowTarget = info.isFollowTarget;
        data.targetPosDamping = info.targetPosDamping;
        data.targetRotDamping = info.targetRotDamping;
        data.fieldOfViewDamping = info.fieldOfViewDamping;
        data.farDamping = info.farDamping;
        data.isAutoRotate = info.isAutoRotate;
        // type, moveType and rotType are saved as numbers; on load rotType is cast to the same
        // MoveType enum as moveType.
        data.type = (int)info.type;
        data.useSpline = info.useSpline;
        data.moveType = (int)info.moveType;
        data.rotType = (int)info.rotType;
        data.fieldOfView = info.fieldOfView;
        data.farClipPlane = info.farClipPlane;
        data.targetPos = info.targetPos;
        data.targetRot = info.targetRot;
        data.restorePreParam = info.restorePreParam;
        data.restoreDemping = info.restoreDemping;
        data.AutoClose = info.AutoClose;
        // Node poses come from the mTransforms entries, each saved as its local pose. A null list
        // saves null for both arrays. Otherwise both arrays have one entry per node in list order,
        // so index i in nodePos and nodeRot is the same node.
        data.nodePos = info.mTransforms == null ? null : Array.ConvertAll(info.mTransforms, t => t.localPosition);
        data.nodeRot = info.mTransforms == null ? null : Array.ConvertAll(info.mTransforms, t => t.localRotation);
        data.duration = info.duration;
        data.startTime = info.startTime;
        data.endTime = info.endTime;
        data.isSkillPush = info.isSkillPush;
        data.isTimeTrigger = info.isTimeTrigger;
        data.appearTime = info.appearTime;
    }

    /// <summary>
    /// Restores the settings only: the pose and collider stay with the caller (the group places its recorders, an
    /// obstacle carries its own). The path's nodes become children of the recorder.
    /// </summary>
    public static void TransCameraParamRecord(CameraParameterRecorder info, CameraParameterRecorderData data)
    {
        // A null record leaves every setting as the component already has it.
        if (data == null)
            return;
        info.distance = data.distance;
        info.height = data.height;
        info.shiftAngle = data.shiftAngle;
        info.distanceDamping = data.distanceDamping;
        info.heightDamping = data.heightDamping;
        info.shiftDamping = data.shiftDamping;
        info.isFollowTarget = data.isFollowTarget;
        info.targetPosDamping = data.targetPosDamping;
        info.targetRotDamping = data.targetRotDamping;
        info.fieldOfViewDamping = data.fieldOfViewDamping;
        info.farDamping = data.farDamping;
        info.isAutoRotate = data.isAutoRotate;
        info.type = (CameraParameterRecorder.CameraRecorderType)data.type;
        info.useSpline = data.useSpline;
        info.moveType = (CameraParameterRecorder.MoveType)data.moveType;
        info.rotType = (CameraParameterRecorder.MoveType)data.rotType;
        info.fieldOfView = data.fieldOfView;
        info.farClipPlane = data.farClipPlane;
        info.targetPos = data.targetPos;
        info.targetRot = data.targetRot;
        info.restorePreParam = data.restorePreParam;
        info.restoreDemping = data.restoreDemping;
        info.AutoClose = data.AutoClose;
        // Nodes are rebuilt only when positions were saved; with a null nodePos the current
        // mTransforms stay. PlaceNodes gets the current list, the recorder's transform as parent
        // and the saved poses, and its result replaces mTransforms.
        if (data.nodePos != null)
            info.mTransforms = SplineObstacleAttribute.PlaceNodes(info.mTransforms, info.transform, data.nodePos, data.nodeRot, "CameraNode");
        info.duration = data.duration;
        info.startTime = data.startTime;
        info.endTime = data.endTime;
        info.isSkillPush = data.isSkillPush;
        info.isTimeTrigger = data.isTimeTrigger;
        info.appearTime = data.appearTime;
    }

    /// <summary>
    /// TransZoneData saves name and pose, and saves collider values only if the record is an
    /// ObstacleZoneData.
    /// </summary>
    public static void TransDefendEnemyObstacleData(DefendEnemyObstacleData data, DefendEnemyObstacle info)
    {
        TransZoneData(data, info);
        data.obstacleID = info.obstacleID;
    }

    /// <summary>
    /// The pooled prefab brings its own colliders, so only its id and pose are applied.
    /// </summary>
    public static void TransDefendEnemyObstacle(DefendEnemyObstacle info, DefendEnemyObstacleData data)
    {
        // A null collider type makes TransZone stop after name and pose, so no collider is added
        // or changed.
        TransZone(info, data, null);
        info.obstacleID = data.obstacleID;
    }

    public static void TransObstacleComponentFieldInfoData(ObstacleComponentFieldInfoData data, ObstacleComponentFieldInfo info)
    {
        // resultType and obsType are saved as numbers into the …Ind fields; loading restores both
        // the Ind fields and the enums from those numbers.
        data.resultTypeInd = (int)info.resultType;
        data.obsTypeInd = (int)info.obsType;
        data.containerId = info.containerId;
        data.obstacleID = info.obstacleID;
        data.moveSpeed = info.moveSpeed;
        data.activeDistance = info.activeDistance;
        data.localPosition = info.localPosition;
        data.localRotation = info.localRotation;
        data.localScale = info.localScale;
        data.activeType = (int)info.activeType;
        // Nested parts are copied into new record objects only when present; a null
        // triggerTargetInfo leaves data.triggerTargetInfo untouched.
        if (info.triggerTargetInfo != null)
        {
            data.triggerTargetInfo = new TriggerTargetData();
            data.triggerTargetInfo.localPosition = info.triggerTargetInfo.localPosition;
            data.triggerTargetInfo.localRotation = info.triggerTargetInfo.localRotation;
            data.triggerTargetInfo.localScale = info.triggerTargetInfo.localScale;
            data.triggerTargetInfo.center = info.triggerTargetInfo.center;
            data.triggerTargetInfo.size = info.triggerTargetInfo.size;
        }
        data.spaceType = (int)info.spaceType;
        data.moveStart = info.moveStart;
        data.moveEnd = info.moveEnd;
        data.PointB = info.PointB;
        data.rotationSmooth = info.rotationSmooth;
        data.resurrentType = (int)info.resurrentType;
        data.resurrectPos = info.resurrectPos;
        // The spline arrays, brokenLinePos and the other same-type arrays below are assigned by
        // reference, so the record and the live info share them until one side replaces the array.
        data.splineNodePos = info.splineNodePos;
        data.splineNodeRot = info.splineNodeRot;
        data.openType = info.openType;
        data.brokenLinePos = info.brokenLinePos;
        if (info.brokenLineAnimEvent != null)
        {
            // brokenLineAnimEvent needs a per-element conversion because its type field is an enum
            // saved as an int. ConvertAll yields a new array of the same length and order.
            data.brokenLineAnimEvent = Array.ConvertAll(info.brokenLineAnimEvent, e => new BrokenLineAnimEventData
            {
                type = (int)e.type, animName = e.animName, animSpeed = e.animSpeed, loop = e.loop, moveSpeed = e.moveSpeed, isExpend = e.isExpend
            });
        }
        if (info.catchObsInfo != null)
        {
            data.catchObsInfo = new CatchObstacleInfoData();
            data.catchObsInfo.localPosition = info.catchObsInfo.localPosition;
            data.catchObsInfo.localRotation = info.catchObsInfo.localRotation;
            data.catchObsInfo.localScale = info.catchObsInfo.localScale;
        }
        data.spawnType = info.spawnType;
        data.spawnID = info.spawnID;
        data.catchAnimID = info.catchAnimID;
        data.startSpeed = info.startSpeed;
        data.isLoop = info.isLoop;
        data.AutoClose = info.AutoClose;
        data.colliderRadius = info.colliderRadius;
        data.colliderCenter = info.colliderCenter;
        data.colliderSize = info.colliderSize;
        data.bounceTarget = info.bounceTarget;
        data.bounceStart = info.bounceStart;
        data.openMechanism1 = info.openMechanism1;
        data.openMechanism2 = info.openMechanism2;
        data.openMechanism3 = info.openMechanism3;
        data.openMechanism4 = info.openMechanism4;
        data.mechanismCount = info.mechanismCount;
        data.isCanShift = info.isCanShift;
        data.upSpeed = info.upSpeed;
        data.flySpeed = info.flySpeed;
        data.gravity = info.gravity;
        data.accTime = info.accTime;
        data.animationType = (int)info.animationType;
        data.distanceClear = info.distanceClear;
        data.shiftAngle = info.shiftAngle;
        data.up = info.up;
        data.down = info.down;
        data.left = info.left;
        data.right = info.right;
        data.aiType = (int)info.aiType;
        data.random = info.random;
        data.randomRate = info.randomRate;
        data.standDelay = info.standDelay;
        data.activeAnimDis = info.activeAnimDis;
        data.animType = (int)info.animType;
        // TransAnimClipData maps a null clip to a null record, so a missing clip is saved as null.
        data.animClip = TransAnimClipData(info.animClip);
        data.activeAnimClip = TransAnimClipData(info.activeAnimClip);
        data.idleAnimNames = info.idleAnimNames;
        data.isActiveTargetEffect = info.isActiveTargetEffect;
        data.triggerAnimClipSpeed = info.triggerAnimClipSpeed;
        data.minRandomTime = info.minRandomTime;
        data.maxRandomTime = info.maxRandomTime;
        data.particleType = (int)info.particleType;
        data.activeParticleDis = info.activeParticleDis;
        data.openDistanceMode = info.openDistanceMode;
        KeyframeAnimAttribute key = info.keyframeAttribute;
        if (key != null)
        {
            data.keyframeAttribute = new KeyframeAnimAttributeData();
            data.keyframeAttribute.keyframeAnimType = (int)key.keyframeAnimType;
            data.keyframeAttribute.keyframe = key.keyframe;
            data.keyframeAttribute.totalFrame = key.totalFrame;
            data.keyframeAttribute.time = key.time;
            data.keyframeAttribute.position = key.position;
            data.keyframeAttribute.targetPos = key.targetPos;
            data.keyframeAttribute.respondPos = key.respondPos;
            data.keyframeAttribute.runAnimName = key.runAnimName;
            data.keyframeAttribute.keyframeAnimName = key.keyframeAnimName;
            data.keyframeAttribute.playerSpeed = key.playerSpeed;
            data.keyframeAttribute.wayPointIndex = key.wayPointIndex;
            data.keyframeAttribute.deltaDistance = key.deltaDistance;
        }
        data.cameraParamType = (int)info.cameraParamType;
        // cameraParameterRecorderData is already a record and is stored as the same object, not as
        // a copy.
        data.cameraParameterRecorderData = info.cameraParameterRecorderData;
        if (info.moreDataList != null)
        {
            // Each more-data step is converted like the anim events: state and type go from enums
            // to ints, and the rest is copied as is.
            data.moreDataList = Array.ConvertAll(info.moreDataList, m => new ObstacleMoreItemData
            {
                state = (int)m.state, type = (int)m.type, time = m.time, gapTime = m.gapTime, Vec = m.Vec, str = m.str
            });
        }
        // Every field of ObstacleComponentNormalVO is listed here one by one; a field left out of
        // this list is not saved.
        if (info.obstacleNormal != null)
        {
            ObstacleComponentNormalVO n = info.obstacleNormal;
            data.obstacleNormal = new ObstacleComponentNormalData();
            data.obstacleNormal.musicOpen = n.musicOpen;
            data.obstacleNormal.bgMusicName = n.bgMusicName;
            data.obstacleNormal.autoBleed = n.autoBleed;
            data.obstacleNormal.swipeDisable = n.swipeDisable;
            data.obstacleNormal.swipeState = n.swipeState;
            data.obstacleNormal.stopTime = n.stopTime;
            data.obstacleNormal.stopNow = n.stopNow;
            data.obstacleNormal.playerAnimName = n.playerAnimName;
            data.obstacleNormal.autoSwipe = n.autoSwipe;
            data.obstacleNormal.effectName = n.effectName;
            data.obstacleNormal.effectIsFollow = n.effectIsFollow;
            data.obstacleNormal.teachTalkId = n.teachTalkId;
            data.obstacleNormal.teachKey = n.teachKey;
            data.obstacleNormal.teachPlayerStop = n.teachPlayerStop;
            data.obstacleNormal.teachPlayerStopNow = n.teachPlayerStopNow;
            data.obstacleNormal.playerInvicinble = n.playerInvicinble;
            data.obstacleNormal.lensFlareActive = n.lensFlareActive;
            data.obstacleNormal.isFlower = n.isFlower;
            data.obstacleNormal.flowerBigMapID = n.flowerBigMapID;
            data.obstacleNormal.flowerExitMapID = n.flowerExitMapID;
            data.obstacleNormal.jumpMapID = n.jumpMapID;
            data.obstacleNormal.accTargetSpeed = n.accTargetSpeed;
            data.obstacleNormal.accDampSpeed = n.accDampSpeed;
            data.obstacleNormal.accType = n.accType;
            data.obstacleNormal.bounceType = n.bounceType;
            data.obstacleNormal.modelPos = n.modelPos;
            data.obstacleNormal.skybox = n.skybox;
            // The three music arrays go into the record by reference, not as copies.
            data.obstacleNormal.musicTapeList = n.musicTapeList;
            data.obstacleNormal.musicControlPointList = n.musicControlPointList;
            data.obstacleNormal.musicPointList = n.musicPointList;
        }
        data.skillProtected = info.skillProtected;
        data.useOwnShowDistance = info.useOwnShowDistance;
        data.showDistance = info.showDistance;
        data.isRender = info.isRender;
    }

    /// <summary>
    /// The trigger result and obstacle type come back from their saved numbers. Both clips are always assigned, so an
    /// entry saved without one loads a default clip; the more-data steps get no target (the spawned obstacle's own
    /// list keeps its targets).
    /// </summary>
    public static void TransObstacleComponentFieldInfo(ObstacleComponentFieldInfo info, ObstacleComponentFieldInfoData data)
    {
        // Both the raw numbers and the cast enums are set, so code reading either resultTypeInd or
        // resultType sees the same value.
        info.resultTypeInd = data.resultTypeInd;
        info.obsTypeInd = data.obsTypeInd;
        info.resultType = (TriggerResult)data.resultTypeInd;
        info.obsType = (ObstacleType)data.obsTypeInd;
        info.containerId = data.containerId;
        info.obstacleID = data.obstacleID;
        info.moveSpeed = data.moveSpeed;
        info.activeDistance = data.activeDistance;
        info.localPosition = data.localPosition;
        info.localRotation = data.localRotation;
        info.localScale = data.localScale;
        info.activeType = (ActiveType)data.activeType;
        // Only a record with a trigger target builds a new TriggerTargetInfo; otherwise info keeps
        // whatever target it already held.
        if (data.triggerTargetInfo != null)
        {
            info.triggerTargetInfo = new TriggerTargetInfo();
            info.triggerTargetInfo.localPosition = data.triggerTargetInfo.localPosition;
            info.triggerTargetInfo.localRotation = data.triggerTargetInfo.localRotation;
            info.triggerTargetInfo.localScale = data.triggerTargetInfo.localScale;
            info.triggerTargetInfo.center = data.triggerTargetInfo.center;
            info.triggerTargetInfo.size = data.triggerTargetInfo.size;
        }
        info.spaceType = (MoveSpaceType)data.spaceType;
        info.moveStart = data.moveStart;
        info.moveEnd = data.moveEnd;
        info.PointB = data.PointB;
        info.rotationSmooth = data.rotationSmooth;
        info.resurrentType = (ResurrectionType)data.resurrentType;
        info.resurrectPos = data.resurrectPos;
        info.splineNodePos = data.splineNodePos;
        info.splineNodeRot = data.splineNodeRot;
        info.openType = data.openType;
        info.brokenLinePos = data.brokenLinePos;
        if (data.brokenLineAnimEvent != null)
        {
            info.brokenLineAnimEvent = Array.ConvertAll(data.brokenLineAnimEvent, e => new BrokenLineAnimEvent
            {
                type = (BrokenLineType)e.type, animName = e.animName, animSpeed = e.animSpeed, loop = e.loop, moveSpeed = e.moveSpeed, isExpend = e.isExpend
            });
        }
        if (data.catchObsInfo != null)
        {
            info.catchObsInfo = new CatchObstacleInfo();
            info.catchObsInfo.localPosition = data.catchObsInfo.localPosition;
            info.catchObsInfo.localRotation = data.catchObsInfo.localRotation;
            info.catchObsInfo.localScale = data.catchObsInfo.localScale;
        }
        info.spawnType = data.spawnType;
        info.spawnID = data.spawnID;
        info.catchAnimID = data.catchAnimID;
        info.startSpeed = data.startSpeed;
        info.isLoop = data.isLoop;
        info.AutoClose = data.AutoClose;
        info.colliderRadius = data.colliderRadius;
        info.colliderCenter = data.colliderCenter;
        info.colliderSize = data.colliderSize;
        info.bounceTarget = data.bounceTarget;
        info.bounceStart = data.bounceStart;
        info.openMechanism1 = data.openMechanism1;
        info.openMechanism2 = data.openMechanism2;
        info.openMechanism3 = data.openMechanism3;
        info.openMechanism4 = data.openMechanism4;
        info.mechanismCount = data.mechanismCount;
        info.isCanShift = data.isCanShift;
        info.upSpeed = data.upSpeed;
        info.flySpeed = data.flySpeed;
        info.gravity = data.gravity;
        info.accTime = data.accTime;
        info.animationType = (TriggerResultData.TypeAnimation)data.animationType;
        info.distanceClear = data.distanceClear;
        info.shiftAngle = data.shiftAngle;
        info.up = data.up;
        info.down = data.down;
        info.left = data.left;
        info.right = data.right;
        info.aiType = (AIType)data.aiType;
        info.random = data.random;
        info.randomRate = data.randomRate;
        info.standDelay = data.standDelay;
        info.activeAnimDis = data.activeAnimDis;
        info.animType = (ObstacleAnimType)data.animType;
        // Unlike the saver, TransAnimClip never returns null, so both clip fields are replaced on
        // every load.
        info.animClip = TransAnimClip(data.animClip);
        info.activeAnimClip = TransAnimClip(data.activeAnimClip);
        info.idleAnimNames = data.idleAnimNames;
        info.isActiveTargetEffect = data.isActiveTargetEffect;
        info.triggerAnimClipSpeed = data.triggerAnimClipSpeed;
        info.minRandomTime = data.minRandomTime;
        info.maxRandomTime = data.maxRandomTime;
        info.particleType = (ParticleType)data.particleType;
        info.activeParticleDis = data.activeParticleDis;
        info.openDistanceMode = data.openDistanceMode;
        // The keyframe attribute is rebuilt only when saved; without one, info.keyframeAttribute
        // is left as it was.
        KeyframeAnimAttributeData key = data.keyframeAttribute;
        if (key != null)
        {
            info.keyframeAttribute = new KeyframeAnimAttribute();
            info.keyframeAttribute.keyframeAnimType = (KeyframeAnimType)key.keyframeAnimType;
            info.keyframeAttribute.keyframe = key.keyframe;
            info.keyframeAttribute.totalFrame = key.totalFrame;
            info.keyframeAttribute.time = key.time;
            info.keyframeAttribute.position = key.position;
            info.keyframeAttribute.targetPos = key.targetPos;
            info.keyframeAttribute.respondPos = key.respondPos;
            info.keyframeAttribute.runAnimName = key.runAnimName;
            info.keyframeAttribute.keyframeAnimName = key.keyframeAnimName;
            info.keyframeAttribute.playerSpeed = key.playerSpeed;
            info.keyframeAttribute.wayPointIndex = key.wayPointIndex;
            info.keyframeAttribute.deltaDistance = key.deltaDistance;
        }
        info.cameraParamType = (CameraParamType)data.cameraParamType;
        // The camera record is handed over as the same object the data holds.
        info.cameraParameterRecorderData = data.cameraParameterRecorderData;
        if (data.moreDataList != null)
        {
            info.moreDataList = Array.ConvertAll(data.moreDataList, m => new ObstacleMoreData
            {
                state = (ObstacleMoreState)m.state, type = (ObstacleMoreItemType)m.type, time = m.time, gapTime = m.gapTime, Vec = m.Vec, str = m.str
            });
        }
        if (data.obstacleNormal != null)
        {
            ObstacleComponentNormalData n = data.obstacleNormal;
            // A new ObstacleComponentNormalVO replaces the old one wholesale, and every saved
            // setting loads as stored, including settings the result type does not read.
            info.obstacleNormal = new ObstacleComponentNormalVO();
            info.obstacleNormal.musicOpen = n.musicOpen;
            info.obstacleNormal.bgMusicName = n.bgMusicName;
            info.obstacleNormal.autoBleed = n.autoBleed;
            info.obstacleNormal.swipeDisable = n.swipeDisable;
            info.obstacleNormal.swipeState = n.swipeState;
            info.obstacleNormal.stopTime = n.stopTime;
            info.obstacleNormal.stopNow = n.stopNow;
            info.obstacleNormal.playerAnimName = n.playerAnimName;
            info.obstacleNormal.autoSwipe = n.autoSwipe;
            info.obstacleNormal.effectName = n.effectName;
            info.obstacleNormal.effectIsFollow = n.effectIsFollow;
            info.obstacleNormal.teachTalkId = n.teachTalkId;
            info.obstacleNormal.teachKey = n.teachKey;
            info.obstacleNormal.teachPlayerStop = n.teachPlayerStop;
            info.obstacleNormal.teachPlayerStopNow = n.teachPlayerStopNow;
            info.obstacleNormal.playerInvicinble = n.playerInvicinble;
            info.obstacleNormal.lensFlareActive = n.lensFlareActive;
            info.obstacleNormal.isFlower = n.isFlower;
            info.obstacleNormal.flowerBigMapID = n.flowerBigMapID;
            info.obstacleNormal.flowerExitMapID = n.flowerExitMapID;
            info.obstacleNormal.jumpMapID = n.jumpMapID;
            info.obstacleNormal.accTargetSpeed = n.accTargetSpeed;
            info.obstacleNormal.accDampSpeed = n.accDampSpeed;
            info.obstacleNormal.accType = n.accType;
            info.obstacleNormal.bounceType = n.bounceType;
            info.obstacleNormal.modelPos = n.modelPos;
            info.obstacleNormal.skybox = n.skybox;
            // The loaded VO shares the music arrays with the record.
            info.obstacleNormal.musicTapeList = n.musicTapeList;
            info.obstacleNormal.musicControlPointList = n.musicControlPointList;
            info.obstacleNormal.musicPointList = n.musicPointList;
        }
        info.skillProtected = data.skillProtected;
        info.useOwnShowDistance = data.useOwnShowDistance;
        info.showDistance = data.showDistance;
        info.isRender = data.isRender;
    }

    static ObstacleAnimClipData TransAnimClipData(ObstacleAnimClip clip)
    {
        if (clip == null)
            return null;
        ObstacleAnimClipData data = new ObstacleAnimClipData();
        data.name = clip.name;
        data.speed = clip.speed;
        // wrapMode is saved as the UnityEngine.WrapMode number.
        data.wrapMode = (int)clip.wrapMode;
        return data;
    }

    static ObstacleAnimClip TransAnimClip(ObstacleAnimClipData data)
    {
        // The clip is created before the null check, which is what makes the result non-null on
        // every path; a null record yields a clip with default name, speed and wrap mode.
        ObstacleAnimClip clip = new ObstacleAnimClip();
        if (data != null)
        {
            clip.name = data.name;
            clip.speed = data.speed;
            clip.wrapMode = (WrapMode)data.wrapMode;
        }
        return clip;
    }

    public static void TransObstacleContainerFieldInfoData(ObstacleContainerFieldInfoData data, ObstacleContainerFieldInfo info)
    {
        data.containerId = info.containerId;
        data.localPosition = info.localPosition;
        data.localRotation = info.localRotation;
        data.localScale = info.localScale;
        data.center = info.center;
        data.size = info.size;
        // Example: a 曲线移动 container saves type 1, and its spline arrays are assigned by reference.
        data.type = (int)info.type;
        data.moveStart = info.moveStart;
        data.moveEnd = info.moveEnd;
        data.PointB = info.PointB;
        data.moveSpeed = info.moveSpeed;
        data.rotationSmooth = info.rotationSmooth;
        data.activeDistance = info.activeDistance;
        data.openDistanceMode = info.openDistanceMode;
        data.isLoop = info.isLoop;
        data.activeType = (int)info.activeType;
        data.AutoClose = info.AutoClose;
        data.splineNodePos = info.splineNodePos;
        data.splineNodeRot = info.splineNodeRot;
    }

    public static void TransObstacleContainerFieldInfo(ObstacleContainerFieldInfo info, ObstacleContainerFieldInfoData data)
    {
        info.containerId = data.containerId;
        info.localPosition = data.localPosition;
        info.localRotation = data.localRotation;
        info.localScale = data.localScale;
        info.center = data.center;
        info.size = data.size;
        // Saved numbers come back through the cast: 0 loads as 两点移动, 1 as 曲线移动 and 2 as NONE.
        info.type = (ObstacleContainerType)data.type;
        info.moveStart = data.moveStart;
        info.moveEnd = data.moveEnd;
        info.PointB = data.PointB;
        info.moveSpeed = data.moveSpeed;
        info.rotationSmooth = data.rotationSmooth;
        info.activeDistance = data.activeDistance;
        info.openDistanceMode = data.openDistanceMode;
        info.isLoop = data.isLoop;
        info.activeType = (ActiveType)data.activeType;
        info.AutoClose = data.AutoClose;
        info.splineNodePos = data.splineNodePos;
        info.splineNodeRot = data.splineNodeRot;
    }

    public static void TransPropSpawnInfoData(PropSpawnInfoData data, PropSpawnInfo info)
    {
        data.spawnID = info.spawnID;
        data.showRate = info.showRate;
        data.localPosition = info.localPosition;
        data.localRotation = info.localRotation;
    }

    /// <summary>
    /// Prop spawns are plain values only: id, show rate and local pose, with no transform or
    /// collider involved.
    /// </summary>
    public static void TransPropSpawnInfo(PropSpawnInfo info, PropSpawnInfoData data)
    {
        info.spawnID = data.spawnID;
        info.showRate = data.showRate;
        info.localPosition = data.localPosition;
        info.localRotation = data.localRotation;
    }

    public static void TransPickupGroupData(PickupSpawnGroupData data, PickupSpawnGroup info)
    {
        data.name = info.name;
        data.containerId = info.containerId;
        // The pose is read from the group's transform rather than from stored fields, unlike prop
        // spawns.
        data.localPosition = info.transform.localPosition;
        data.localRotation = info.transform.localRotation;
        data.isTriggerCreate = info.isTriggerCreate;
        data.spawnGroupTriggerType = (int)info.spawnGroupTriggerType;
        data.distance = info.distance;
        data.spawnID = info.spawnID;
        data.pickupPositions = info.pickupPositions;
        data.effectType = (int)info.effectType;
        data.startSpeed = info.startSpeed;
        data.height = info.height;
        data.time = info.time;
        data.shift = info.shift;
        data.forward = info.forward;
        data.autoToPlayerTime = info.autoToPlayerTime;
        // Collider values are saved only when a BoxCollider exists; otherwise the record's
        // colliderCenter and colliderSize keep what they held.
        BoxCollider col = info.GetComponent<BoxCollider>();
        if (col != null)
        {
            data.colliderCenter = col.center;
            data.colliderSize = col.size;
        }
    }

    public static void TransPickupGroup(PickupSpawnGroup info, PickupSpawnGroupData data, bool isPlaying)
    {
        // The group's object is already placed under its container or group; isPlaying chose which.
        info.containerId = data.containerId;
        info.transform.localPosition = data.localPosition;
        info.transform.localRotation = data.localRotation;
        info.isTriggerCreate = data.isTriggerCreate;
        info.spawnGroupTriggerType = (SpawnGroupTriggerType)data.spawnGroupTriggerType;
        info.distance = data.distance;
        info.spawnID = data.spawnID;
        // A null saved position list loads as an empty array, so code looping over pickupPositions
        // sees zero pickups instead of a null.
        info.pickupPositions = data.pickupPositions ?? new Vector3[0];
        info.effectType = (SpawnGroupEffectType)data.effectType;
        info.startSpeed = data.startSpeed;
        info.height = data.height;
        info.time = data.time;
        info.shift = data.shift;
        info.forward = data.forward;
        info.autoToPlayerTime = data.autoToPlayerTime;
        // A box trigger is added only for the 触发器激活 trigger type; for other types the saved box
        // values are not used. AddComponent is called without looking for an existing BoxCollider,
        // so the object is expected to arrive without one.
        if (info.spawnGroupTriggerType == SpawnGroupTriggerType.触发器激活)
        {
            BoxCollider col = info.gameObject.AddComponent<BoxCollider>();
            col.isTrigger = true;
            col.center = data.colliderCenter;
            col.size = data.colliderSize;
        }
    }

    public static void TransEnemyControlData(EnemyControlData data, EnemyControl info)
    {
        // start and end must be assigned; each child's local pose is saved relative to its own
        // parent.
        data.localPosition = info.transform.localPosition;
        data.localRotation = info.transform.localRotation;
        data.startPosition = info.start.localPosition;
        data.startRotation = info.start.localRotation;
        data.endPosition = info.end.localPosition;
        data.endRotation = info.end.localRotation;
    }

    public static void TransEnemyControl(EnemyControl info, EnemyControlData data)
    {
        info.transform.localPosition = data.localPosition;
        info.transform.localRotation = data.localRotation;
        // Each child's parent is set before its local pose, because assigning parent keeps the
        // world pose; setting localPosition afterwards is what places the child relative to the
        // enemy.
        info.start = new GameObject("start").transform;
        info.start.parent = info.transform;
        info.start.localPosition = data.startPosition;
        info.start.localRotation = data.startRotation;
        info.end = new GameObject("end").transform;
        info.end.parent = info.transform;
        info.end.localPosition = data.endPosition;
        info.end.localRotation = data.endRotation;
    }

    public static void TransSwitchRoadModeData(SwitchRoadModeData data, SwitchRoadMode info)
    {
        TransZoneData(data, info);
        data.roadType = (int)info.roadType;
    }

    /// <summary>
    /// The collider type passed decides what TransZone gives each part. Switch road, story, shake
    /// camera, camera blur, force roll and obstacle triggers get a box. Tutorial and push items get
    /// a sphere. Defend-enemy stops, defend-enemy obstacles and plebs get none.
    /// </summary>
    public static void TransSwitchRoadMode(SwitchRoadMode info, SwitchRoadModeData data)
    {
        TransZone(info, data, typeof(BoxCollider));
        info.roadType = (SwitchRoadMode.RoadType)data.roadType;
    }

    public static void TransStoryControlData(StoryControlData data, StoryControl info)
    {
        TransZoneData(data, info);
    }

    public static void TransStoryControl(StoryControl info, StoryControlData data)
    {
        TransZone(info, data, typeof(BoxCollider));
    }

    public static void TransTutorialShowData(TutorialShowData data, TutorialShow info)
    {
        TransZoneData(data, info);
    }

    public static void TransTutorialShow(TutorialShow info, TutorialShowData data)
    {
        TransZone(info, data, typeof(SphereCollider));
    }

    public static void TransShakeCameraTriggerData(ShakeCameraTriggerData data, ShakeCameraTrigger info)
    {
        TransZoneData(data, info);
        data.containerId = info.containerId;
    }

    public static void TransShakeCameraTrigger(ShakeCameraTrigger info, ShakeCameraTriggerData data)
    {
        TransZone(info, data, typeof(BoxCollider));
        // The shake trigger restores its own containerId, unlike the obstacle trigger, which reads
        // none back.
        info.containerId = data.containerId;
    }

    public static void TransDefendEnemyStopData(DefendEnemyStopData data, DefendEnemyStop info)
    {
        TransZoneData(data, info);
    }

    public static void TransDefendEnemyStop(DefendEnemyStop info, DefendEnemyStopData data)
    {
        TransZone(info, data, null);
    }

    public static void TransGamePushItemData(GamePushItemData data, GamePushItem info)
    {
        TransZoneData(data, info);
    }

    public static void TransGamePushItem(GamePushItem info, GamePushItemData data)
    {
        TransZone(info, data, typeof(SphereCollider));
    }

    public static void TransCameraBlurTriggerData(CameraBlurTriggerData data, CameraBlurTrigger info)
    {
        TransZoneData(data, info);
    }

    public static void TransCameraBlurTrigger(CameraBlurTrigger info, CameraBlurTriggerData data)
    {
        TransZone(info, data, typeof(BoxCollider));
    }

    public static void TransForceRollTriggerData(ForceRollTriggerData data, ForceRollTrigger info)
    {
        TransZoneData(data, info);
    }

    public static void TransForceRollTrigger(ForceRollTrigger info, ForceRollTriggerData data)
    {
        TransZone(info, data, typeof(BoxCollider));
    }

    /// <summary>
    /// The trigger keeps no container id of its own: it is the container it sits in (directly or under its moving child).
    /// </summary>
    public static void TransObstacleTriggerData(ObstacleTriggerData data, ObstacleTrigger info)
    {
        TransZoneData(data, info);
        // GetComponentInParent looks at the trigger's own object first, then up through its
        // parents, so the nearest container wins.
        ObstacleContainer container = info.GetComponentInParent<ObstacleContainer>();
        data.containerId = container == null ? 0 : container.containerId;
    }

    public static void TransObstalceTrigger(ObstacleTrigger info, ObstacleTriggerData data)
    {
        // The saved containerId is not applied here; the link comes from where the caller places
        // the trigger.
        TransZone(info, data, typeof(BoxCollider));
    }

    public static PlebData TransPlebData(PlebObstacle pleb)
    {
        // Unlike the other savers, this one creates and returns its record instead of filling one
        // it is given.
        PlebData data = new PlebData();
        TransZoneData(data, pleb);
        return data;
    }

    public static void TransPlebObstacle(PlebObstacle pleb, PlebData data)
    {
        TransZone(pleb, data, null);
    }

    /// <summary>Saves the name and pose, and for a zone record its box or sphere.</summary>
    internal static void TransZoneData(ObstaclePoseData data, Component info)
    {
        data.name = info.name;
        data.localPosition = info.transform.localPosition;
        data.localRotation = info.transform.localRotation;
        data.localScale = info.transform.localScale;
        // A plain pose record stops after the pose; only an ObstacleZoneData receives collider
        // values.
        if (!(data is ObstacleZoneData zone))
            return;
        BoxCollider box = info.GetComponent<BoxCollider>();
        if (box != null)
        {
            zone.colliderCenter = box.center;
            zone.colliderSize = box.size;
        }
        // The box is read before the sphere, so with both present colliderCenter ends up from the
        // sphere while colliderSize still comes from the box.
        SphereCollider sphere = info.GetComponent<SphereCollider>();
        if (sphere != null)
        {
            zone.colliderCenter = sphere.center;
            zone.colliderRadius = sphere.radius;
        }
    }

    /// <summary>
    /// The pose is local to the parent the caller chose. The collider (of colliderType, none when null or for a record
    /// of no zone) is reused when the object has one, else added, and is a trigger.
    /// </summary>
    internal static void TransZone(Component info, ObstaclePoseData data, Type colliderType)
    {
        // A null or empty saved name keeps the object's current name.
        if (!string.IsNullOrEmpty(data.name))
            info.name = data.name;
        info.transform.localPosition = data.localPosition;
        info.transform.localRotation = data.localRotation;
        info.transform.localScale = data.localScale;
        // Collider handling is skipped for a null colliderType and for a record that is not an
        // ObstacleZoneData, so pose-only records never touch colliders.
        if (colliderType == null || !(data is ObstacleZoneData zone))
            return;
        // An existing collider of that type is reused, so applying the same record twice does not
        // stack colliders.
        Collider col = (Collider)info.GetComponent(colliderType);
        if (col == null)
            col = (Collider)info.gameObject.AddComponent(colliderType);
        // isTrigger is forced on even for a reused collider that was not a trigger before.
        col.isTrigger = true;
        // Only box and sphere shapes are filled: a box ignores colliderRadius, a sphere ignores
        // colliderSize, and any other collider type is only set as a trigger.
        if (col is BoxCollider box)
        {
            box.center = zone.colliderCenter;
            box.size = zone.colliderSize;
        }
        else if (col is SphereCollider sphere)
        {
            sphere.center = zone.colliderCenter;
            sphere.radius = zone.colliderRadius;
        }
    }
}
