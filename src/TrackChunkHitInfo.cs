/*
 * Result of a track query: the surface point, normal and forward, plus lateral, height and
 * along-track distances. Transform moves only the waypoint and vectors.
 */
using UnityEngine;

public struct TrackChunkHitInfo
{
	public bool hitPlatform;

	public Vector3 hitPoint;

	public Vector3 hitNormal;

	public Vector3 hitForward;

	public float hitDistance;

	public TrackChunk chunk;

	public TrackWaypoint waypoint;

	public float pathTangetDistance;

	public float pathPlaneDistance;

	public float pathDistanceAbsolute;

	/// <summary>
	/// Leaves waypoint and pathDistanceAbsolute as they were.
	/// </summary>
	public void Clear()
	{
		chunk = null;
		hitPlatform = false;
		hitForward = Vector3.zero;
		hitPoint = (hitNormal = hitForward);
		pathPlaneDistance = (pathTangetDistance = (hitDistance = 0f));
	}

	public void Transform(Vector3 tPosition, Quaternion tRotation)
	{
		waypoint.Transform(tPosition, tRotation);
		hitPoint = tRotation * hitPoint + tPosition;
		hitNormal = tRotation * hitNormal;
		hitForward = tRotation * hitForward;
	}
}
