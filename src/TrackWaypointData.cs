/*
 * Class copy of the eight serialized TrackWaypoint fields, so a waypoint can be held by reference
 * or stored by a serializer. GetPoint and SetPoint copy only these fields; runtime distances,
 * indices and model pose are dropped.
 */
using System;
using UnityEngine;

[Serializable]
public class TrackWaypointData
{
	public Vector3 position;

	public Quaternion rotation;

	public float halfWidth;

	public float height;

	public Vector2 leftSegment;

	public Vector2 rightSegment;

	public Color32 trackColor;

	public Color32 sidewallColor;

	public TrackWaypoint GetPoint()
	{
		return new TrackWaypoint
		{
			position = position,
			rotation = rotation,
			halfWidth = halfWidth,
			height = height,
			leftSegment = leftSegment,
			rightSegment = rightSegment,
			trackColor = trackColor,
			sidewallColor = sidewallColor
		};
	}

	public void SetPoint(TrackWaypoint p)
	{
		position = p.position;
		rotation = p.rotation;
		halfWidth = p.halfWidth;
		height = p.height;
		leftSegment = p.leftSegment;
		rightSegment = p.rightSegment;
		trackColor = p.trackColor;
		sidewallColor = p.sidewallColor;
	}
}
