/*
 * Applies a full camera preset to the shared CameraFollow, with targets and damping together.
 * RestoreCameraParam hands framing back to LevelModelManager's automatic setup. CameraFollow eases
 * toward the new values rather than cutting.
 */
using UnityEngine;


public class DeadCameraChanger : MonoBehaviour
{
    public float distance = 8.99f;
    public float height = 3.45f;
    public float shiftAngle = 0f;
    public float distanceDamping = 10.0f;
    public float heightDamping = 1.0f;
    public float shiftDamping = 3.0f;
    public bool isFollowTarget = true;
    public float targetPosDamping = 10f;
    public float targetRotDamping = 3;
    public float fieldOfViewDamping = 10f;
    public float farDamping = 10f;
    public bool isAutoRotate = true;

    public float fieldOfView;
    public float farClipPlane;
    public Vector3 targetPos;
    public Vector3 targetRot;

    /// <summary>
    /// Returns without effect when no CameraFollow instance exists.
    /// </summary>
    public void ChangeCamera()
    {
        CameraFollow camera = CameraFollow.Instance;
        if (camera == null)
            return;
        camera.distance = distance;
        camera.height = height;
        camera.shiftAngle = shiftAngle;
        camera.distanceDamping = distanceDamping;
        camera.shiftDamping = shiftDamping;
        camera.isFollowTarget = isFollowTarget;
        camera.heightDamping = heightDamping;
        camera.isAutoRotate = isAutoRotate;

        camera.fieldOfView = fieldOfView;
        camera.farClipPlane = farClipPlane;
        camera.targetPos = targetPos;
        camera.targetRot = targetRot;

        camera.targetPosDamping = targetPosDamping;
        camera.targetRotDamping = targetRotDamping;
        camera.fieldOfViewDamping = fieldOfViewDamping;
        camera.farDamping = farDamping;
    }

    public void RestoreCameraParam()
    {
        LevelModelManager.Instance.AdjustCameraAuto();
    }

}
