/*
 * Holds a chunk's identifying fields; ToString formats them for display, and GetUniqueId joins
 * them with hyphens, so equal fields give the same id.
 */
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential)]
public struct TrackChunkDebugInfo
{
    public string segmentId;
    public int chunkNumber;
    public int itemSetNumber;
    public bool flipped;

    public override string ToString()
    {
        return string.Format("Segment ID: {0} Chunk Number: {1} Item Set Number: {2} Flipped: {3}", segmentId, chunkNumber, itemSetNumber, flipped);
    }

    public string GetUniqueId()
    {
        return string.Format("{0}-{1}-{2}-{3}", segmentId, chunkNumber, itemSetNumber, flipped);
    }
}
