using System;
using UnityEngine;

/// <summary>
/// Fields without DataSerializable (distances, interpolation index, model pose) are not saved and
/// have to be worked out again after loading.
/// </summary>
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

	public float trackDistanceNormalized;

	public float trackDistanceAbsolute;

	public int interpolatedStartAt;

	private Vector3 modelPosition;

	private Quaternion modelRotation;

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
	/// The cross-section is three straight pieces: left edge to left segment point, left to right
	/// segment point, then right segment point to right edge. Segment X values are offsets across
	/// the road, Y values heights.
	/// </summary>
	public Vector3 GetTrackPosition(float tangentDistance)
	{
		// Dividing by halfWidth does not change which piece is chosen, but a halfWidth of zero
		// gives NaN, and every comparison with NaN is false.
		float num = tangentDistance / halfWidth;
		float num2 = leftSegment.x / halfWidth;
		float num3 = rightSegment.x / halfWidth;
		if (num > num3)
		{
			// Interpolates from the right segment point out to the road edge, which is at height
			// 0; at tangentDistance equal to halfWidth it returns the right edge.
			Vector2 vector = new Vector2(halfWidth, 0f) - rightSegment;
			float num4 = (tangentDistance - rightSegment.x) / vector.x;
			vector *= num4;
			return positionSegmentRight + vector.x * tangent + vector.y * normal;
		}
		if (num < num2)
		{
			Vector2 vector2 = new Vector2(-halfWidth, 0f) - leftSegment;
			float num5 = (tangentDistance - leftSegment.x) / vector2.x;
			vector2 *= num5;
			return positionSegmentLeft + vector2.x * tangent + vector2.y * normal;
		}
		// Segment points with equal X make vector3.x zero and divide by it.
		Vector2 vector3 = rightSegment - leftSegment;
		float num6 = (tangentDistance - leftSegment.x) / vector3.x;
		vector3 *= num6;
		return positionSegmentLeft + vector3.x * tangent + vector3.y * normal;
	}

	public Vector3 GetTrackNormal(float tangentDistance)
	{
		float num = tangentDistance / halfWidth;
		float num2 = leftSegment.x / halfWidth;
		float num3 = rightSegment.x / halfWidth;
		if (num > num3)
		{
			Vector2 vector = new Vector2(halfWidth, 0f) - rightSegment;
			// The 2D direction turned a quarter turn gives the surface normal in the tangent–up
			// plane, then rotation takes it into the waypoint's frame.
			return rotation * new Vector3(0f - vector.y, vector.x).normalized;
		}
		if (num < num2)
		{
			Vector2 vector2 = new Vector2(-halfWidth, 0f) - leftSegment;
			return rotation * new Vector3(vector2.y, 0f - vector2.x).normalized;
		}
		Vector2 vector3 = rightSegment - leftSegment;
		return rotation * new Vector3(0f - vector3.y, vector3.x).normalized;
	}

	/// <summary>
	/// Same results as GetTrackPosition and GetTrackNormal together, with the branch and axes
	/// worked out only once.
	/// </summary>
	public void GetTrackPositionAndNormal(float tangentDistance, out Vector3 outPosition, out Vector3 outNormal)
	{
		float num = tangentDistance / halfWidth;
		float num2 = leftSegment.x / halfWidth;
		float num3 = rightSegment.x / halfWidth;
		Vector3 vector = tangent;
		Vector3 vector2 = normal;
		if (num > num3)
		{
			Vector2 vector3 = new Vector2(halfWidth, 0f) - rightSegment;
			outNormal = rotation * new Vector3(0f - vector3.y, vector3.x).normalized;
			float num4 = (tangentDistance - rightSegment.x) / vector3.x;
			outPosition = position + (vector3.x * num4 + rightSegment.x) * vector + (vector3.y * num4 + rightSegment.y) * vector2;
		}
		else if (num < num2)
		{
			Vector2 vector4 = new Vector2(-halfWidth, 0f) - leftSegment;
			outNormal = rotation * new Vector3(vector4.y, 0f - vector4.x).normalized;
			float num5 = (tangentDistance - leftSegment.x) / vector4.x;
			outPosition = position + (vector4.x * num5 + leftSegment.x) * vector + (vector4.y * num5 + leftSegment.y) * vector2;
		}
		else
		{
			Vector2 vector5 = rightSegment - leftSegment;
			outNormal = rotation * new Vector3(0f - vector5.y, vector5.x).normalized;
			float num6 = (tangentDistance - leftSegment.x) / vector5.x;
			outPosition = position + (vector5.x * num6 + leftSegment.x) * vector + (vector5.y * num6 + leftSegment.y) * vector2;
		}
	}

	public Vector3 GetTrackTangent(float tangentDistance)
	{
		float num = tangentDistance / halfWidth;
		float num2 = leftSegment.x / halfWidth;
		float num3 = rightSegment.x / halfWidth;
		if (num > num3)
		{
			return (new Vector2(halfWidth, 0f) - rightSegment).normalized;
		}
		if (num < num2)
		{
			return (leftSegment - new Vector2(-halfWidth, 0f)).normalized;
		}
		return (rightSegment - leftSegment).normalized;
	}

	public Quaternion GetTrackRotation(float tangentDistance)
	{
		return rotation * Quaternion.FromToRotation(Vector3.right, GetTrackTangent(tangentDistance));
	}

	public Vector3 GetCeilPosition(float tangentDistance)
	{
		return position + tangent * tangentDistance + normal * height;
	}

	public float GetFloorCeilDistance(float tangentDistance)
	{
		Vector3 vector = GetCeilPosition(tangentDistance);
		Vector3 trackPosition = GetTrackPosition(tangentDistance);
		return Vector3.Dot(vector - trackPosition, normal);
	}

	/// <summary>
	/// Exact float equality is used, so values that differ only by rounding count as different.
	/// </summary>
	public bool EqualsIgnoringPositionAndRotation(TrackWaypoint waypoint)
	{
		return halfWidth == waypoint.halfWidth && height == waypoint.height && leftSegment == waypoint.leftSegment && rightSegment == waypoint.rightSegment && trackColor.r == waypoint.trackColor.r && trackColor.g == waypoint.trackColor.g && trackColor.b == waypoint.trackColor.b && trackColor.a == waypoint.trackColor.a && sidewallColor.r == waypoint.sidewallColor.r && sidewallColor.g == waypoint.sidewallColor.g && sidewallColor.b == waypoint.sidewallColor.b && sidewallColor.a == waypoint.sidewallColor.a;
	}
}
