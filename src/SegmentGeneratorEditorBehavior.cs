using UnityEngine;

/// <summary>
/// The editor's road generator on a level object.
/// </summary>
public class SegmentGeneratorEditorBehavior : MonoBehaviour
{
    public SegmentSequence segmentGenerator;
}
