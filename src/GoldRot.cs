/*
 * Each frame, copies onto this object's local rotation the rotation held by the PickupRotVO that
 * AssetManager.AddPickupRot returns for a key joining the axis components and Speed.
 */
using UnityEngine;

public class GoldRot : MonoBehaviour
{
    public int Speed = 200;
    [HowinInspectorLabel("旋转轴向")]
    public Vector3 axis = Vector3.forward;
    Transform Self;
    AssetManager assetMgr;
    PickupRotVO rotVO;

    void Awake()
    {
        Self = transform;
        assetMgr = AssetManager.instance;
        rotVO = assetMgr.AddPickupRot(axis.x + "_" + axis.y + "_" + axis.z + "_" + Speed, Speed, axis);

        Self.localRotation = rotVO.rot;
    }

    void Update()
    {
        Self.localRotation = rotVO.rot;
    }
}
