/// <summary>
/// A level's road laid out per track: the chunks of each track in order (the editor's segment generator).
/// </summary>
public class SegmentSequence
{
    public TrackChunk[][] chunks;
    public bool isForceVerticalY;
}
