using UnityEngine;

/// <summary>
/// Editor handle of a chunk behaviour in the level editor.
/// </summary>
public class TrackChunkEditorBehavior : MonoBehaviour
{
}
