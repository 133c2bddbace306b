using UnityEngine;

/// <summary>
/// The wave effect on a chunk's water, drawn for the main camera.
/// </summary>
public class GroundWave : MonoBehaviour
{
    public Camera mainCamera;

    public void SetMainCamera(Camera camera)
    {
        mainCamera = camera;
    }
}
