// Stand-in for the Unity engine: Camera (renders nothing; main is the first live active camera in the scene).
namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public static Camera main => (Camera)Object.FindObjectOfType(typeof(Camera));
    }
}
