/*
 * Describes one cross-section of the road: a pose, a half width, a ceiling height and two inner
 * profile points. Together they split the road surface into three straight pieces: from -halfWidth
 * to leftSegment, from leftSegment to rightSegment, and from rightSegment to +halfWidth. The query
 * methods take a lateral offset along the tangent and return the profile's point, normal,
 * direction or rotation at that offset, all in the waypoint's parent space. Transform re-expresses
 * the waypoint in a parent frame, which is how TrackChunk moves waypoints and hit data to world
 * space.
 */
using System;
using UnityEngine;

[Serializable]
public struct TrackWaypoint : IDataSerializable
{
	[DataSerializable]
	public Vector3 position;

	[DataSerializable]
	public Quaternion rotation;

	[DataSerializable(defaultValueFloat = 5f, editorName = "道路半宽")]
	public float halfWidth;

	[DataSerializable(defaultValueFloat = 17f, editorName = "洞穴高度(边墙类型为洞穴时)")]
	public float height;

	[DataSerializable(defaultValueV1 = 0f, defaultValueV2 = 0f, editorName = "左路段偏移")]
	public Vector2 leftSegment;

	[DataSerializable(defaultValueV1 = 0f, defaultValueV2 = 0f, editorName = "右路段偏移")]
	public Vector2 rightSegment;

	[DataSerializable(editorName = "道路颜色")]
	public Color32 trackColor;

	[DataSerializable(editorName = "边墙颜色")]
	public Color32 sidewallColor;

	public bool dontTrackCamera;

	/// <summary>
	/// Runtime fields not written by Serialize. TrackChunk reads trackDistanceAbsolute for its
	/// length and passes interpolatedStartAt as a search start.
	/// </summary>
	public float trackDistanceNormalized;

	public float trackDistanceAbsolute;

	public int interpolatedStartAt;

	/// <summary>
	/// Not serialized and not changed by Transform.
	/// </summary>
	private Vector3 modelPosition;

	private Quaternion modelRotation;

	/// <summary>
	/// The waypoint's local axes: normal is up, forward runs along the road and tangent points to
	/// the right edge. Profile offsets are measured as (along tangent, along normal).
	/// </summary>
	public Vector3 normal
	{
		get
		{
			return rotation * Vector3.up;
		}
	}

	public Vector3 forward
	{
		get
		{
			return rotation * Vector3.forward;
		}
	}

	public Vector3 tangent
	{
		get
		{
			return rotation * Vector3.right;
		}
	}

	/// <summary>
	/// Flat edge points at ±halfWidth that ignore the profile shape.
	/// </summary>
	public Vector3 positionLeft
	{
		get
		{
			return position - tangent * halfWidth;
		}
	}

	public Vector3 positionRight
	{
		get
		{
			return position + tangent * halfWidth;
		}
	}

	public Vector3 positionSegmentLeft
	{
		get
		{
			return position + normal * leftSegment.y + tangent * leftSegment.x;
		}
	}

	public Vector3 positionSegmentRight
	{
		get
		{
			return position + normal * rightSegment.y + tangent * rightSegment.x;
		}
	}

	/// <summary>
	/// The profile point at zero offset, on the middle piece whenever leftSegment.x ≤ 0 ≤
	/// rightSegment.x.
	/// </summary>
	public Vector3 positionMiddle
	{
		get
		{
			return GetTrackPosition(0f);
		}
	}

	public Vector3 ModelPosition
	{
		get
		{
			return modelPosition;
		}
		set
		{
			modelPosition = value;
		}
	}

	public Quaternion ModelRotation
	{
		get
		{
			return modelRotation;
		}
		set
		{
			modelRotation = value;
		}
	}

	public void Serialize(DataSerializer dataSerializer)
	{
		dataSerializer.Serialize("position", ref position);
		dataSerializer.Serialize("rotation", ref rotation);
		dataSerializer.Serialize("halfWidth", ref halfWidth);
		dataSerializer.Serialize("height", ref height);
		dataSerializer.Serialize("leftSegment", ref leftSegment);
		dataSerializer.Serialize("rightSegment", ref rightSegment);
		dataSerializer.Serialize("trackColor", ref trackColor);
		dataSerializer.Serialize("sidewallColor", ref sidewallColor);
	}

	/// <summary>
	/// Applies the parent pose, rotating first and then translating; Transformed does the same on a
	/// copy and leaves this value unchanged.
	/// </summary>
	public void Transform(Vector3 tPosition, Quaternion tRotation)
	{
		position = tRotation * position + tPosition;
		rotation = tRotation * rotation;
	}

	public TrackWaypoint Transformed(Vector3 tPosition, Quaternion tRotation)
	{
		TrackWaypoint result = this;
		result.Transform(tPosition, tRotation);
		return result;
	}

	/// <summary>
	/// The offset along the tangent always equals tangentDistance, and the height is interpolated
	/// along the chosen piece. The outer pieces end at (±halfWidth, 0). Example: halfWidth 5, right
	/// (3,-1) and offset 4 give piece (2,1) and t = 0.5, so the point is position + 4·tangent -
	/// 0.5·normal.
	/// </summary>
	public Vector3 GetTrackPosition(float tangentDistance)
	{
		float normalizedDistance = tangentDistance / halfWidth;
		float normalizedLeft = leftSegment.x / halfWidth;
		float normalizedRight = rightSegment.x / halfWidth;
		// Dividing both sides by halfWidth leaves the comparison unchanged while halfWidth is
		// positive.
		if (normalizedDistance > normalizedRight)
		{
			Vector2 rightPiece = new Vector2(halfWidth, 0f) - rightSegment;
			float rightT = (tangentDistance - rightSegment.x) / rightPiece.x;
			rightPiece *= rightT;
			return positionSegmentRight + rightPiece.x * tangent + rightPiece.y * normal;
		}
		if (normalizedDistance < normalizedLeft)
		{
			Vector2 leftPiece = new Vector2(-halfWidth, 0f) - leftSegment;
			float leftT = (tangentDistance - leftSegment.x) / leftPiece.x;
			leftPiece *= leftT;
			return positionSegmentLeft + leftPiece.x * tangent + leftPiece.y * normal;
		}
		// Segment points with equal X make middlePiece.x zero and divide by it.
		Vector2 middlePiece = rightSegment - leftSegment;
		float middleT = (tangentDistance - leftSegment.x) / middlePiece.x;
		middlePiece *= middleT;
		return positionSegmentLeft + middlePiece.x * tangent + middlePiece.y * normal;
	}

	/// <summary>
	/// Turns the chosen piece's 2D direction by 90° and then applies rotation. A flat middle piece
	/// (6,0) gives (0,1), which is the waypoint's normal.
	/// </summary>
	public Vector3 GetTrackNormal(float tangentDistance)
	{
		float normalizedDistance = tangentDistance / halfWidth;
		float normalizedLeft = leftSegment.x / halfWidth;
		float normalizedRight = rightSegment.x / halfWidth;
		if (normalizedDistance > normalizedRight)
		{
			Vector2 rightPiece = new Vector2(halfWidth, 0f) - rightSegment;
			return rotation * new Vector3(0f - rightPiece.y, rightPiece.x).normalized;
		}
		if (normalizedDistance < normalizedLeft)
		{
			Vector2 leftPiece = new Vector2(-halfWidth, 0f) - leftSegment;
			// The left piece's direction points leftward, so the turn is reversed to keep the
			// normal on the upper side.
			return rotation * new Vector3(leftPiece.y, 0f - leftPiece.x).normalized;
		}
		Vector2 middlePiece = rightSegment - leftSegment;
		return rotation * new Vector3(0f - middlePiece.y, middlePiece.x).normalized;
	}

	/// <summary>
	/// Combines GetTrackPosition and GetTrackNormal and reads tangent and normal only once; the
	/// position is expanded as position + (segment.x + piece.x·t)·tangent + (segment.y +
	/// piece.y·t)·normal.
	/// </summary>
	public void GetTrackPositionAndNormal(float tangentDistance, out Vector3 outPosition, out Vector3 outNormal)
	{
		float normalizedDistance = tangentDistance / halfWidth;
		float normalizedLeft = leftSegment.x / halfWidth;
		float normalizedRight = rightSegment.x / halfWidth;
		Vector3 tangentAxis = tangent;
		Vector3 normalAxis = normal;
		if (normalizedDistance > normalizedRight)
		{
			Vector2 rightPiece = new Vector2(halfWidth, 0f) - rightSegment;
			outNormal = rotation * new Vector3(0f - rightPiece.y, rightPiece.x).normalized;
			float rightT = (tangentDistance - rightSegment.x) / rightPiece.x;
			outPosition = position + (rightPiece.x * rightT + rightSegment.x) * tangentAxis + (rightPiece.y * rightT + rightSegment.y) * normalAxis;
		}
		else if (normalizedDistance < normalizedLeft)
		{
			Vector2 leftPiece = new Vector2(-halfWidth, 0f) - leftSegment;
			outNormal = rotation * new Vector3(leftPiece.y, 0f - leftPiece.x).normalized;
			float leftT = (tangentDistance - leftSegment.x) / leftPiece.x;
			outPosition = position + (leftPiece.x * leftT + leftSegment.x) * tangentAxis + (leftPiece.y * leftT + leftSegment.y) * normalAxis;
		}
		else
		{
			Vector2 middlePiece = rightSegment - leftSegment;
			outNormal = rotation * new Vector3(0f - middlePiece.y, middlePiece.x).normalized;
			float middleT = (tangentDistance - leftSegment.x) / middlePiece.x;
			outPosition = position + (middlePiece.x * middleT + leftSegment.x) * tangentAxis + (middlePiece.y * middleT + leftSegment.y) * normalAxis;
		}
	}

	/// <summary>
	/// Returns the piece's direction in the unrotated profile plane (x across, y up, z 0), always
	/// pointing toward the right edge.
	/// </summary>
	public Vector3 GetTrackTangent(float tangentDistance)
	{
		float normalizedDistance = tangentDistance / halfWidth;
		float normalizedLeft = leftSegment.x / halfWidth;
		float normalizedRight = rightSegment.x / halfWidth;
		if (normalizedDistance > normalizedRight)
		{
			return (new Vector2(halfWidth, 0f) - rightSegment).normalized;
		}
		if (normalizedDistance < normalizedLeft)
		{
			return (leftSegment - new Vector2(-halfWidth, 0f)).normalized;
		}
		return (rightSegment - leftSegment).normalized;
	}

	/// <summary>
	/// Rotates local right onto the piece direction before applying rotation, so the frame tilts
	/// with the surface at that offset.
	/// </summary>
	public Quaternion GetTrackRotation(float tangentDistance)
	{
		return rotation * Quaternion.FromToRotation(Vector3.right, GetTrackTangent(tangentDistance));
	}

	/// <summary>
	/// Measured straight up the normal from the centre-line height, regardless of the profile.
	/// </summary>
	public Vector3 GetCeilPosition(float tangentDistance)
	{
		return position + tangent * tangentDistance + normal * height;
	}

	/// <summary>
	/// Example: height 17 over a middle piece at -2 gives 19.
	/// </summary>
	public float GetFloorCeilDistance(float tangentDistance)
	{
		Vector3 ceilPosition = GetCeilPosition(tangentDistance);
		Vector3 trackPosition = GetTrackPosition(tangentDistance);
		return Vector3.Dot(ceilPosition - trackPosition, normal);
	}

	/// <summary>
	/// Exact float and per-channel colour comparison, so any tiny difference counts as unequal;
	/// MatchLastChunkLastWaypoint relies on it.
	/// </summary>
	public bool EqualsIgnoringPositionAndRotation(TrackWaypoint waypoint)
	{
		return halfWidth == waypoint.halfWidth && height == waypoint.height && leftSegment == waypoint.leftSegment && rightSegment == waypoint.rightSegment && trackColor.r == waypoint.trackColor.r && trackColor.g == waypoint.trackColor.g && trackColor.b == waypoint.trackColor.b && trackColor.a == waypoint.trackColor.a && sidewallColor.r == waypoint.sidewallColor.r && sidewallColor.g == waypoint.sidewallColor.g && sidewallColor.b == waypoint.sidewallColor.b && sidewallColor.a == waypoint.sidewallColor.a;
	}
}
