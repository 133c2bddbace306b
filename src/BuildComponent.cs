using UnityEngine;

/// <summary>
/// A scenery component of the build layer.
/// </summary>
public class BuildComponent : MonoBehaviour
{

}
