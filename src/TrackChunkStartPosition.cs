/*
 * Single serialized position; TrackChunk.Flip negates its X.
 */
using UnityEngine;

public struct TrackChunkStartPosition : IDataSerializable
{
	[DataSerializable]
	public Vector3 position;

	public void Serialize(DataSerializer dataSerializer)
	{
		dataSerializer.Serialize("position", ref position);
	}
}
