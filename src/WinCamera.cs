/*
 * Shows either the success or the failure object, hides the main follow camera, and replays the
 * matching animation clip from its start.
 */
using UnityEngine;
using UTools;

public class WinCamera : MonoBehaviour
{
    public Animation successAni;//奔跑姿势圆的成功
    public Animation failedAni;//奔跑圆的失败
    public GameObject success;
    public GameObject failed;
    public AnimationKeyFrame successKeyFrame;
    public AnimationKeyFrame failedKeyFrame;
    Camera cam;

    public void PlayAnimation(bool isSuccess)
    {
        success.SetActive(isSuccess);
        failed.SetActive(!isSuccess);
        if (isSuccess)
        {
            cam = success.GetComponentInChildren<Camera>();
            CameraFollow.Instance.cam.gameObject.SetActive(false);
            // Stopping first makes Play restart the clip from the beginning even if it is already
            // playing.
            successAni.Stop();
            successAni.Play(successAni.clip.name);
        }
        else
        {
            cam = failed.GetComponentInChildren<Camera>();
            CameraFollow.Instance.cam.gameObject.SetActive(false);
            failedAni.Stop();
            failedAni.Play(failedAni.clip.name);
        }
    }
}
