// Stand-in for the Unity engine's UI (UnityEngine.UI): widgets that keep their values.
namespace UnityEngine.UI
{
    public class Text : MonoBehaviour
    {
        public string text = "";
    }

    public class Image : MonoBehaviour
    {
        public Sprite sprite;
        public void SetNativeSize() { }
    }

    public class Button : MonoBehaviour { }

    public class Slider : MonoBehaviour
    {
        [SerializeField] float m_Value;
        /// <summary>Clamped to Unity's default range 0..1.</summary>
        public float value { get => m_Value; set => m_Value = value < 0f ? 0f : value > 1f ? 1f : value; }
    }
}
