/*
 * Copies level-object state in both directions between live scene objects and serializable data
 * classes. Each region holds a mirrored pair of static methods: the one ending in Data reads a
 * runtime object into a data object, and the one ending in Info writes a data object back onto a
 * runtime object. For triggers and colliders the Info direction also adds a BoxCollider and sets
 * its layer, so each call adds another collider to the target object. The methods share no state;
 * the caller supplies and owns both arguments.
 */
using System;
using UnityEngine;

public class BuildGroupTransition {
    #region 物件與物件綁定對應到ScriptableObject用的Data
    //================================Action

    #region BuildInfo

    public static void TransBuildInfoData(BuildInfoData data, BuildInfo info) {
        data.buildName = info.buildName;
        data.localPosition = info.localPosition;
        data.localRotation = info.localRotation;
        data.localScale = info.localScale;
        // When the source has no component info, data.buildCompInfo is not cleared, so a reused
        // data object keeps whatever it held before.
        if (info.buildCompInfo != null) {
            data.buildCompInfo = new BuildComponentInfoData();
            data.buildCompInfo.moveType = info.buildCompInfo.moveType;
            data.buildCompInfo.rotateType = info.buildCompInfo.rotateType;
            data.buildCompInfo.target = info.buildCompInfo.target;
            data.buildCompInfo.speed = info.buildCompInfo.speed;
            data.buildCompInfo.acceration = info.buildCompInfo.acceration;
            data.buildCompInfo.activeDis = info.buildCompInfo.activeDis;
            if (info.buildCompInfo.animClip != null) {
                data.buildCompInfo.animClip = new ObstacleAnimClipData();
                data.buildCompInfo.animClip.name = info.buildCompInfo.animClip.name;
                data.buildCompInfo.animClip.speed = info.buildCompInfo.animClip.speed;
                // WrapMode is kept as its int value so it serializes as a number; TransBuildInfo
                // casts it back.
                data.buildCompInfo.animClip.wrapMode = (int)info.buildCompInfo.animClip.wrapMode;
            }
        }

        // A null or empty array leaves data.buildLightmapInfo unchanged rather than writing an
        // empty one. Example: three entries give three new data items at indices 0 to 2, so each
        // renderInd stays paired with its own lightmap index and scale-offset.
        if (info.buildLightmapInfo != null && info.buildLightmapInfo.Length > 0) {
            BuildLightmapInfo[] _info = info.buildLightmapInfo;
            data.buildLightmapInfo = new BuildLightmapInfoData[_info.Length];
            for (int i = 0; i < _info.Length; i++) {
                BuildLightmapInfo _lmInfo = _info[i];
                BuildLightmapInfoData _lmData = new BuildLightmapInfoData();
                _lmData.renderInd = _lmInfo.renderInd;
                _lmData.lightmapIndex = _lmInfo.lightmapIndex;
                _lmData.lightmapScaleOffset = _lmInfo.lightmapScaleOffset;
                data.buildLightmapInfo[i] = _lmData;
            }
        }
    }

    /// <summary>
    /// Reverse of TransBuildInfoData, rebuilding runtime objects from the stored data.
    /// </summary>
    public static void TransBuildInfo(BuildInfo info, BuildInfoData data) {
        info.buildName = data.buildName;
        info.localPosition = data.localPosition;
        info.localRotation = data.localRotation;
        info.localScale = data.localScale;
        if (data.buildCompInfo != null) {
            info.buildCompInfo = new BuildComponentInfo();
            info.buildCompInfo.moveType = data.buildCompInfo.moveType;
            info.buildCompInfo.rotateType = data.buildCompInfo.rotateType;
            info.buildCompInfo.target = data.buildCompInfo.target;
            info.buildCompInfo.speed = data.buildCompInfo.speed;
            info.buildCompInfo.acceration = data.buildCompInfo.acceration;
            info.buildCompInfo.activeDis = data.buildCompInfo.activeDis;
            // Unlike the forward direction, a clip object is created whenever component info
            // exists. If the data had no clip, animClip is still non-null but keeps default field
            // values.
            info.buildCompInfo.animClip = new ObstacleAnimClip();
            if (data.buildCompInfo.animClip != null) {
                info.buildCompInfo.animClip.name = data.buildCompInfo.animClip.name;
                info.buildCompInfo.animClip.speed = data.buildCompInfo.animClip.speed;
                info.buildCompInfo.animClip.wrapMode = (WrapMode)data.buildCompInfo.animClip.wrapMode;
            }
        }

        if (data.buildLightmapInfo != null && data.buildLightmapInfo.Length > 0) {
            BuildLightmapInfoData[] _lmDatas = data.buildLightmapInfo;
            info.buildLightmapInfo = new BuildLightmapInfo[_lmDatas.Length];
            for (int i = 0; i < _lmDatas.Length; i++) {
                BuildLightmapInfoData _dataLmData = _lmDatas[i];
                BuildLightmapInfo _dataLmInfo = new BuildLightmapInfo();
                _dataLmInfo.renderInd = _dataLmData.renderInd;
                _dataLmInfo.lightmapIndex = _dataLmData.lightmapIndex;
                _dataLmInfo.lightmapScaleOffset = _dataLmData.lightmapScaleOffset;
                info.buildLightmapInfo[i] = _dataLmInfo;
            }
        }
    }

    #endregion

    #region DeadTrigger
    /// <summary>
    /// Reads the BoxCollider on the trigger's own object. The saved center and size are in the
    /// collider's local space, alongside the transform's local values.
    /// </summary>
    public static void TransDeadTriggerData(DeadTriggerData data, DeadTrigger info) {
        data.name = info.name;
        data.localPosition = info.transform.localPosition;
        data.localRotation = info.transform.localRotation;
        data.localScale = info.transform.localScale;
        BoxCollider col = info.GetComponent<BoxCollider>();
        data.colliderCenter = col.center;
        data.colliderSize = col.size;
        data.resurrectPosition = info.resurrectPosition;
    }

    public static void TransDeadTriggerInfo(DeadTrigger info, DeadTriggerData data) {
        info.name = data.name;
        info.transform.localPosition = data.localPosition;
        info.transform.localRotation = data.localRotation;
        info.transform.localScale = data.localScale;
        // The collider is added rather than looked up. Its layer and trigger flag are not stored
        // in the data and are fixed here on every load.
        BoxCollider col = info.gameObject.AddComponent<BoxCollider>();
        col.gameObject.layer = LayerMask.NameToLayer("Obstacle");
        col.isTrigger = true;
        col.center = data.colliderCenter;
        col.size = data.colliderSize;
        info.resurrectPosition = data.resurrectPosition;
    }

    #endregion

    #region BoxCollider
    /// <summary>
    /// Same capture as the dead trigger, but on a plain GameObject and without a resurrect
    /// position.
    /// </summary>
    public static void TransBoxColliderData(BoxColliderData data, GameObject info) {
        data.name = info.name;
        data.localPosition = info.transform.localPosition;
        data.localRotation = info.transform.localRotation;
        data.localScale = info.transform.localScale;
        BoxCollider col = info.GetComponent<BoxCollider>();
        data.colliderCenter = col.center;
        data.colliderSize = col.size;
    }

    public static void TransBoxColliderInfo(GameObject info, BoxColliderData data) {
        info.name = data.name;
        info.transform.localPosition = data.localPosition;
        info.transform.localRotation = data.localRotation;
        info.transform.localScale = data.localScale;
        // The collider goes on the Ground layer and isTrigger is left at its default, unlike the
        // Obstacle-layer triggers in the other regions.
        BoxCollider col = info.AddComponent<BoxCollider>();
        col.gameObject.layer = LayerMask.NameToLayer("Ground");
        col.center = data.colliderCenter;
        col.size = data.colliderSize;
    }
    #endregion

    #region RoadChangeTrigger
    /// <summary>
    /// The enum is saved as an int. Unlike the other regions, the object's name is not saved.
    /// </summary>
    public static void TransRoadChangeData(RoadChangeData data, RoadChangeTrigger info) {
        data.swipeDir = (int)info.swipeDir;
        data.localPosition = info.transform.localPosition;
        data.localRotation = info.transform.localRotation;
        data.localScale = info.transform.localScale;
        BoxCollider col = info.GetComponent<BoxCollider>();
        data.colliderCenter = col.center;
        data.colliderSize = col.size;
    }

    /// <summary>
    /// The int is cast back to SwipeDir, so a stored value only has meaning if it matches a
    /// SwipeDir member.
    /// </summary>
    public static void TransRoadChangeInfo(RoadChangeTrigger info, RoadChangeData data) {
        info.swipeDir = (SwipeDir)data.swipeDir;
        info.transform.localPosition = data.localPosition;
        info.transform.localRotation = data.localRotation;
        info.transform.localScale = data.localScale;
        BoxCollider col = info.gameObject.AddComponent<BoxCollider>();
        // Like the dead trigger, this is an Obstacle-layer trigger collider; the trigger flag is
        // set after center and size here, and the final state is the same.
        col.gameObject.layer = LayerMask.NameToLayer("Obstacle");
        col.center = data.colliderCenter;
        col.size = data.colliderSize;
        col.isTrigger = true;
    }
    #endregion

    //================================End

    #endregion

}
