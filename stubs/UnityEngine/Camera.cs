// Stand-in for the Unity engine: Camera (renders nothing; main is the first enabled camera tagged "MainCamera", else
// the first enabled one; the projection uses its pose, fieldOfView and Screen's size, origin bottom-left) and Screen.
namespace UnityEngine
{
    public enum CameraClearFlags { Skybox = 1, SolidColor = 2, Depth = 3, Nothing = 4 }

    public static class Screen
    {
        /// <summary>Pixels; the host may set another size.</summary>
        public static int width { get; set; } = 1280;
        public static int height { get; set; } = 720;
    }

    public class Camera : Behaviour
    {
        public static Camera main
        {
            get
            {
                Camera first = null;
                foreach (Camera c in FindObjectsOfType<Camera>())
                    if (c.enabled) { if (c.CompareTag("MainCamera")) return c; first ??= c; }
                return first;
            }
        }
        public float fieldOfView = 60f, nearClipPlane = 0.3f, farClipPlane = 1000f;
        public CameraClearFlags clearFlags = CameraClearFlags.Skybox;
        public int cullingMask = -1;

        // Half the view's height and width at distance 1 in front of the camera.
        float HalfH => Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad);
        float HalfW => HalfH * Screen.width / Screen.height;

        /// <summary>Screen pixels (z: distance in front of the camera) to a world point.</summary>
        public Vector3 ScreenToWorldPoint(Vector3 p)
        {
            Vector3 local = new Vector3((p.x / Screen.width * 2f - 1f) * HalfW * p.z, (p.y / Screen.height * 2f - 1f) * HalfH * p.z, p.z);
            return transform.position + transform.rotation * local;
        }

        public Vector3 WorldToScreenPoint(Vector3 p)
        {
            Vector3 local = Quaternion.Inverse(transform.rotation) * (p - transform.position);
            return new Vector3((local.x / (local.z * HalfW) + 1f) * 0.5f * Screen.width, (local.y / (local.z * HalfH) + 1f) * 0.5f * Screen.height, local.z);
        }

        public Ray ScreenPointToRay(Vector3 p)
        {
            Vector3 near = ScreenToWorldPoint(new Vector3(p.x, p.y, nearClipPlane));
            return new Ray(near, near - transform.position);
        }
    }
}
