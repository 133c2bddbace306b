using UnityEngine;

/// <summary>
/// A level's story scene.
/// </summary>
public class StoryControl : MonoBehaviour
{

}
