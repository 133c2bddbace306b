/*
 * Models one piece of road as waypoints in chunk-local space plus a world pose, along with the
 * mesh generators and settings used to build it. InitPosition chains a chunk to the one before it.
 * It takes that chunk's last waypoint in world space as its own origin, adds up absoluteDistance
 * and caches inverseRotation. Init then densifies the waypoints into interpolatedWaypoints and a
 * local bounding box. World-space queries turn the point into local space, find the nearest
 * interpolated waypoint and read its cross-section profile, and FillHitInfo converts the result
 * back to world space. Both init steps must run before point queries.
 */
using RoadSystemEnum;
using TrackMaterialType;
using UnityEngine;

public sealed class TrackChunk : IDataSerializable
{
	public enum TypeRun
	{
		默认 = -100,
		下滑 = -1,
		管道 = 0
	}

	/// <summary>
	/// Bound on the interpolated lateral distance in IsPointInside; raising it makes points farther
	/// from the road count as inside.
	/// </summary>
	public const float TRACK_TANGENT_DISTANCE_TOLERANCE = 1f;

	/// <summary>
	/// Only Serialize, CloneConfiguration and Flip touch it here; Flip negates its X.
	/// </summary>
	[DataSerializable(factory = typeof(TrackChunkStartPositionFactory), inlineEditing = false, editorName = "起始位置")]
	public TrackChunkStartPosition startPosition;

	/// <summary>
	/// Authoring points in chunk-local space; at least two are needed (CanBeInitialized, IsValid).
	/// Several methods index the first and last entries without checks. The array can be shared
	/// with a CloneConfiguration copy, so code that writes to it replaces it with a clone first.
	/// </summary>
	[DataSerializable(factory = typeof(TrackWaypointFactory), editorName = "路径点")]
	public TrackWaypoint[] waypoints;

	[DataSerializable(editorName = "路径点插入类型")]
	public WaypointInterpolatorType waypointInterpolatorType;

	[DataSerializable(visible = false)]
	public int keepRoadID;

	[DataSerializable(editorName = "使用引导线")]
	public bool useSpline;

	[DataSerializable(factory = typeof(TrackMeshGeneratorFactory), editorName = "道路网格生成器")]
	public TrackMeshGenerator trackMeshGenerator;

	[DataSerializable(factory = typeof(RoadShoulderMeshGeneratorFactory), editorName = "路肩网格生成器")]
	public RoadShoulderMeshGenerator roadShoulderMeshGenerator;

	[DataSerializable(factory = typeof(SidewallMeshGeneratorFactory), editorName = "边墙网格生成器")]
	public SidewallMeshGenerator sidewallMeshGenerator;

	[DataSerializable(factory = typeof(ExtraSidewallMeshGeneratorFactory), editorName = "额外边墙网格生成器")]
	public ExtraSidewallMeshGenerator extraSidewallMeshGenerator;

	[DataSerializable(factory = typeof(WaypointModifierFactory), editorName = "路径点修改器")]
	public WaypointModifier waypointModifier;

	[DataSerializable(editorName = "道路类型")]
	public TrackMaterialType.TrackMaterialType trackType = TrackMaterialType.TrackMaterialType.常规;

	[DataSerializable(editorName = "动作类型")]
	public TypeRun runType = TypeRun.默认;

	[DataSerializable]
	public Vector3 position;

	[DataSerializable]
	public Quaternion rotation;

	/// <summary>
	/// Not serialized; the parameterless constructor sets -1, so chunks from CloneConfiguration and
	/// GetStraightChunk carry id -1.
	/// </summary>
	public int id;

	/// <summary>
	/// Built by Init from waypoints and null until then; IsPointInside and both CalculateHitInfo
	/// overloads read it.
	/// </summary>
	public TrackWaypoint[] interpolatedWaypoints;

	/// <summary>
	/// Set only by InitPosition. If rotation changes by any other route, including Serialize,
	/// InitPosition must run again before any global-to-local conversion.
	/// </summary>
	public Quaternion inverseRotation;

	/// <summary>
	/// Local-space box around the interpolated positions, built by Init and tested by
	/// IntersectsBounds.
	/// </summary>
	public Bounds bounds;

	public Segment segment;

	public TrackChunkDebugInfo debugInfo;

	/// <summary>
	/// Track distance from the start of the chain to this chunk's first waypoint, summed by
	/// InitPosition; FillHitInfo adds it to give pathDistanceAbsolute.
	/// </summary>
	public float absoluteDistance;

	public TrackChunk()
		: this(-1)
	{
	}

	public TrackChunk(int id)
	{
		this.id = id;
		debugInfo.segmentId = "unknown";
	}

	/// <summary>
	/// Runtime state (id, interpolatedWaypoints, inverseRotation, bounds, segment, debugInfo,
	/// absoluteDistance) is not written, so a loaded chunk needs InitPosition and Init before any
	/// query.
	/// </summary>
	public void Serialize(DataSerializer dataSerializer)
	{
		dataSerializer.Serialize("startPosition", ref startPosition, DefaultDataSerializableFactory<TrackChunkStartPosition>.Instance);
		dataSerializer.Serialize("waypoints", ref waypoints, DefaultDataSerializableFactory<TrackWaypoint>.Instance);
		dataSerializer.Serialize("waypointInterpolatorType", ref waypointInterpolatorType);
		dataSerializer.Serialize("useSpline", ref useSpline);
		dataSerializer.Serialize("trackMeshGenerator", ref trackMeshGenerator, TrackMeshGeneratorFactory.Instance);
		dataSerializer.Serialize("roadShoulderMeshGenerator", ref roadShoulderMeshGenerator, RoadShoulderMeshGeneratorFactory.Instance);
		dataSerializer.Serialize("sidewallMeshGenerator", ref sidewallMeshGenerator, SidewallMeshGeneratorFactory.Instance);
		dataSerializer.Serialize("extraSidewallMeshGenerator", ref extraSidewallMeshGenerator, ExtraSidewallMeshGeneratorFactory.Instance);
		dataSerializer.Serialize("waypointModifier", ref waypointModifier, WaypointModifierFactory.Instance);
		dataSerializer.Serialize("trackType", ref trackType);
		dataSerializer.Serialize("runType", ref runType);
		dataSerializer.Serialize("position", ref position);
		dataSerializer.Serialize("rotation", ref rotation);
		dataSerializer.Serialize("keepRoadID", ref keepRoadID);
	}

	public bool CanBeInitialized()
	{
		return waypoints != null && waypoints.Length >= 2;
	}

	/// <summary>
	/// Example: interpolated positions (0,0,0), (2,1,5) and (-1,0,3) give bounds min (-1,0,0) and
	/// max (2,1,5), in chunk-local space.
	/// </summary>
	public void Init(int interpolationResolution, bool isForceY)
	{
		interpolatedWaypoints = WaypointInterpolatorFactory.GetInterpolator(waypointInterpolatorType).Generate(waypoints, interpolationResolution, isForceY);
		if (interpolatedWaypoints.Length > 0)
		{
			Vector3 min = interpolatedWaypoints[0].position;
			Vector3 max = interpolatedWaypoints[0].position;
			// Index 0 seeds min and max, so the loop stops before it; the visiting order does not
			// affect the result.
			for (int i = interpolatedWaypoints.Length - 1; i > 0; i--)
			{
				min = Vector3.Min(min, interpolatedWaypoints[i].position);
				max = Vector3.Max(max, interpolatedWaypoints[i].position);
			}
			bounds.SetMinMax(min, max);
		}
		else
		{
			// With no interpolated points the box has zero size at the chunk origin.
			bounds.SetMinMax(Vector3.zero, Vector3.zero);
		}
	}

	public void InitPosition(TrackChunk lastChunk)
	{
		InitPosition(lastChunk, Vector3.zero, Quaternion.identity);
	}

	public void InitPosition(Vector3 defaultPosition, Quaternion defaultRotation)
	{
		InitPosition(null, defaultPosition, defaultRotation);
	}

	/// <summary>
	/// Example: if lastChunk has absoluteDistance 100 and Length 50, this chunk starts at 150 and
	/// its origin is lastChunk's last waypoint moved into world space.
	/// </summary>
	public void InitPosition(TrackChunk lastChunk, Vector3 defaultPosition, Quaternion defaultRotation)
	{
		if (lastChunk != null)
		{
			// LastWaypoint returns a struct copy, so Transform moves only this copy into world
			// space and lastChunk keeps its local data.
			TrackWaypoint trackWaypoint = lastChunk.LastWaypoint();
			trackWaypoint.Transform(lastChunk.position, lastChunk.rotation);
			absoluteDistance = lastChunk.absoluteDistance + lastChunk.Length();
			position = trackWaypoint.position;
			// LookRotation with world up keeps the joining waypoint's heading and pitch but drops
			// its roll, so a banked end does not bank this chunk's frame.
			rotation = Quaternion.LookRotation(trackWaypoint.forward, Vector3.up);
		}
		else
		{
			position = defaultPosition;
			rotation = defaultRotation;
		}
		inverseRotation = Quaternion.Inverse(rotation);
	}

	/// <summary>
	/// Makes this chunk's first waypoint share the previous chunk's width, height, profile and
	/// colours while keeping its own position and rotation. Nothing changes when these already
	/// match exactly, when lastChunk is null or when either waypoint list is empty.
	/// </summary>
	public void MatchLastChunkLastWaypoint(TrackChunk lastChunk)
	{
		if (lastChunk != null && lastChunk.waypoints.Length > 0 && waypoints.Length > 0)
		{
			TrackWaypoint trackWaypoint = lastChunk.LastWaypoint();
			if (!waypoints[0].EqualsIgnoringPositionAndRotation(trackWaypoint))
			{
				// Clone before writing so a chunk sharing this array through CloneConfiguration is
				// not altered.
				waypoints = (TrackWaypoint[])waypoints.Clone();
				// Every field except position and rotation comes from lastChunk's waypoint,
				// including its runtime trackDistanceAbsolute and interpolatedStartAt.
				trackWaypoint.position = waypoints[0].position;
				trackWaypoint.rotation = waypoints[0].rotation;
				waypoints[0] = trackWaypoint;
			}
		}
	}

	public TrackWaypoint FirstWaypoint()
	{
		return waypoints[0];
	}

	public TrackWaypoint LastWaypoint()
	{
		return waypoints[waypoints.Length - 1];
	}

	/// <summary>
	/// Reads the last waypoint's trackDistanceAbsolute, which this class never assigns;
	/// InitPosition adds it and CalculateHitInfo divides by it.
	/// </summary>
	public float Length()
	{
		return waypoints[waypoints.Length - 1].trackDistanceAbsolute;
	}

	/// <summary>
	/// Local to world: rotate, then translate. The global-to-local methods undo this in reverse
	/// order with the cached inverseRotation.
	/// </summary>
	public Vector3 TransformLocalPositionToGlobal(Vector3 pos)
	{
		return rotation * pos + position;
	}

	public Quaternion TransformLocalRotationToGlobal(Quaternion rot)
	{
		return rotation * rot;
	}

	public Vector3 TransformGlobalPositionToLocal(Vector3 pos)
	{
		return inverseRotation * (pos - position);
	}

	public Quaternion TransformGlobalRotationToLocal(Quaternion rot)
	{
		return inverseRotation * rot;
	}

	public bool IsPointInside(Vector3 worldPos)
	{
		TrackChunkHitInfo hitInfo;
		return IsPointInside(worldPos, out hitInfo, false);
	}

	public bool IsPointInside(Vector3 worldPos, out TrackChunkHitInfo hitInfo)
	{
		return IsPointInside(worldPos, out hitInfo, true);
	}

	/// <summary>
	/// Walks the authoring segments in order. The first segment the point has not passed in XZ
	/// decides the answer; later segments are never tested once an earlier one is chosen.
	/// </summary>
	private bool IsPointInside(Vector3 worldPos, out TrackChunkHitInfo hitInfo, bool fillHitInfo)
	{
		Vector3 pos = TransformGlobalPositionToLocal(worldPos);
		for (int i = 0; i < waypoints.Length - 1; i++)
		{
			TrackWaypoint startWaypoint = waypoints[i];
			TrackWaypoint endWaypoint = waypoints[i + 1];
			// T above 1 means the point lies beyond the segment's end. The centre line, left edge
			// and right edge are each tried, so a point past the end of one of them on a curve is
			// still matched. Only when all three are passed does the loop move on.
			if (RoadSystemMathUtils.ProjectPointToLineSegmentIgnoringYAndReturnT(startWaypoint.position, endWaypoint.position, pos) > 1f)
			{
				Vector3 startSide = startWaypoint.tangent * startWaypoint.halfWidth;
				Vector3 startLeft = startWaypoint.position - startSide;
				Vector3 endSide = endWaypoint.tangent * endWaypoint.halfWidth;
				Vector3 endLeft = endWaypoint.position - endSide;
				if (RoadSystemMathUtils.ProjectPointToLineSegmentIgnoringYAndReturnT(startLeft, endLeft, pos) > 1f)
				{
					Vector3 startRight = startWaypoint.position + startSide;
					Vector3 endRight = endWaypoint.position + endSide;
					if (RoadSystemMathUtils.ProjectPointToLineSegmentIgnoringYAndReturnT(startRight, endRight, pos) > 1f)
					{
						continue;
					}
				}
			}
			float interpolatedTangetDistance;
			// The search through interpolatedWaypoints starts from this waypoint's
			// interpolatedStartAt.
			TrackWaypoint interpolatedWaypoint = WaypointInterpolator.Interpolate(interpolatedWaypoints, pos, out interpolatedTangetDistance, startWaypoint.interpolatedStartAt);
			// Lateral distances beyond ±1 count as off the road.
			if (interpolatedTangetDistance < -TRACK_TANGENT_DISTANCE_TOLERANCE || interpolatedTangetDistance > TRACK_TANGENT_DISTANCE_TOLERANCE)
			{
				hitInfo = default(TrackChunkHitInfo);
				return false;
			}
			if (fillHitInfo)
			{
				hitInfo = FillHitInfo(interpolatedWaypoint, pos);
				return true;
			}
			hitInfo = default(TrackChunkHitInfo);
			return true;
		}
		// Reached when every segment has been passed, or when there are fewer than two waypoints.
		hitInfo = default(TrackChunkHitInfo);
		return false;
	}

	public bool IntersectsBounds(Bounds worldBounds)
	{
		// Only the centre moves into local space; the box keeps its size and axes, so it is
		// compared as if the chunk had no rotation.
		worldBounds.center = TransformGlobalPositionToLocal(worldBounds.center);
		return worldBounds.Intersects(bounds);
	}

	public TrackChunkHitInfo CalculateHitInfo(float distanceAbsolute)
	{
		// distanceAbsolute is measured from this chunk's start and turned into a fraction of
		// Length(); for example, 25 on a 100-long chunk gives 0.25.
		TrackWaypoint trackWaypoint = WaypointInterpolator.InterpolateFromTrackDistance(interpolatedWaypoints, distanceAbsolute / Length());
		// Using the waypoint's own position gives a lateral offset of zero, so the hit lies on the
		// profile at the centre line. pathPlaneDistance is then the waypoint's height above that
		// profile point.
		return FillHitInfo(trackWaypoint, trackWaypoint.position);
	}

	public TrackChunkHitInfo CalculateHitInfo(Vector3 worldPos)
	{
		Vector3 localPos = TransformGlobalPositionToLocal(worldPos);
		TrackWaypoint waypoint = WaypointInterpolator.Interpolate(interpolatedWaypoints, localPos);
		return FillHitInfo(waypoint, localPos);
	}

	/// <summary>
	/// Works entirely in chunk-local space and moves the vectors and waypoint to world space at the
	/// end; the scalar distances are unchanged by that rigid move.
	/// </summary>
	private TrackChunkHitInfo FillHitInfo(TrackWaypoint waypoint, Vector3 localPos)
	{
		TrackChunkHitInfo result = default(TrackChunkHitInfo);
		result.chunk = this;
		result.waypoint = waypoint;
		// Distance from the plane through the waypoint whose normal is its tangent. This is the
		// lateral offset across the road, and it chooses the profile piece used next.
		result.pathTangetDistance = RoadSystemMathUtils.PointPlaneDistance(localPos, waypoint.tangent, waypoint.position);
		waypoint.GetTrackPositionAndNormal(result.pathTangetDistance, out result.hitPoint, out result.hitNormal);
		result.hitForward = waypoint.forward;
		// Height is measured along the waypoint's normal, not along the sloped hitNormal.
		result.pathPlaneDistance = RoadSystemMathUtils.PointPlaneDistance(localPos, waypoint.normal, result.hitPoint);
		result.hitDistance = result.pathPlaneDistance;
		result.pathDistanceAbsolute = absoluteDistance + waypoint.trackDistanceAbsolute;
		result.Transform(position, rotation);
		return result;
	}

	/// <summary>
	/// Copies configuration only. The waypoints array and the generator fields are assigned, not
	/// duplicated. Pose, id, absoluteDistance, inverseRotation and interpolatedWaypoints are left
	/// at their defaults, so the copy needs InitPosition and Init.
	/// </summary>
	public TrackChunk CloneConfiguration()
	{
		return new TrackChunk
		{
			startPosition = startPosition,
			waypoints = waypoints,
			waypointInterpolatorType = waypointInterpolatorType,
			trackMeshGenerator = trackMeshGenerator,
			roadShoulderMeshGenerator = roadShoulderMeshGenerator,
			sidewallMeshGenerator = sidewallMeshGenerator,
			extraSidewallMeshGenerator = extraSidewallMeshGenerator,
			waypointModifier = waypointModifier,
			trackType = trackType,
			runType = runType,
			bounds = bounds,
			useSpline = useSpline,
			keepRoadID = keepRoadID
		};
	}

	/// <summary>
	/// Builds a two-waypoint straight running from the local origin along +Z for len units. Its
	/// cross-section comes from chunkCopyLookFrom's last waypoint, or from the defaults below when
	/// that is null. extraSidewallMeshGenerator and waypointModifier are left unset in both cases.
	/// </summary>
	public static TrackChunk GetStraightChunk(float len, TrackChunk chunkCopyLookFrom = null)
	{
		TrackChunk trackChunk = new TrackChunk();
		float halfWidth = 17f;
		float height = 17f;
		Vector2 leftSegment = new Vector2(-5f, -2f);
		Vector2 rightSegment = new Vector2(5f, -2f);
		if (chunkCopyLookFrom != null)
		{
			// Taking the source's last waypoint lets the straight continue the profile it joins.
			TrackWaypoint trackWaypoint = chunkCopyLookFrom.waypoints[chunkCopyLookFrom.waypoints.Length - 1];
			halfWidth = trackWaypoint.halfWidth;
			height = trackWaypoint.height;
			leftSegment = trackWaypoint.leftSegment;
			rightSegment = trackWaypoint.rightSegment;
		}
		trackChunk.waypoints = new TrackWaypoint[2];
		trackChunk.waypoints[0].halfWidth = halfWidth;
		trackChunk.waypoints[0].height = height;
		trackChunk.waypoints[0].leftSegment = leftSegment;
		trackChunk.waypoints[0].rightSegment = rightSegment;
		trackChunk.waypoints[0].trackColor = Color.white;
		trackChunk.waypoints[0].sidewallColor = Color.white;
		trackChunk.waypoints[0].rotation = Quaternion.identity;
		trackChunk.waypoints[1].halfWidth = halfWidth;
		trackChunk.waypoints[1].height = height;
		trackChunk.waypoints[1].leftSegment = leftSegment;
		trackChunk.waypoints[1].rightSegment = rightSegment;
		trackChunk.waypoints[1].position = new Vector3(0f, 0f, len);
		trackChunk.waypoints[1].trackColor = Color.white;
		trackChunk.waypoints[1].sidewallColor = Color.white;
		trackChunk.waypoints[1].rotation = Quaternion.identity;
		if (chunkCopyLookFrom != null)
		{
			trackChunk.waypointInterpolatorType = chunkCopyLookFrom.waypointInterpolatorType;
			trackChunk.trackMeshGenerator = chunkCopyLookFrom.trackMeshGenerator;
			trackChunk.roadShoulderMeshGenerator = chunkCopyLookFrom.roadShoulderMeshGenerator;
			trackChunk.sidewallMeshGenerator = chunkCopyLookFrom.sidewallMeshGenerator;
		}
		else
		{
			trackChunk.waypointInterpolatorType = WaypointInterpolatorType.三次插值样条曲线;
			trackChunk.trackMeshGenerator = TrackMeshGeneratorFactory.Instance.GetInstance((int)TrackMeshGeneratorType.Default) as TrackMeshGenerator;
			trackChunk.roadShoulderMeshGenerator = RoadShoulderMeshGeneratorFactory.Instance.GetInstance((int)RoadShoulderMeshGeneratorType.Default) as RoadShoulderMeshGenerator;
			trackChunk.sidewallMeshGenerator = SidewallMeshGeneratorFactory.Instance.GetInstance((int)SidewallMeshGeneratorType.Default) as SidewallMeshGenerator;
		}
		return trackChunk;
	}

	/// <summary>
	/// Mirrors the chunk across its local X = 0 plane. The left and right profile points swap and
	/// their X values are negated, so the profile mirrors too. For example, left (-5,-2) and right
	/// (6,-1) become left (-6,-1) and right (5,-2). interpolatedWaypoints and bounds are not
	/// updated, so Init must run again.
	/// </summary>
	public void Flip()
	{
		startPosition.position.x = 0f - startPosition.position.x;
		// Clone first so a chunk sharing this array keeps the unmirrored points.
		waypoints = (TrackWaypoint[])waypoints.Clone();
		for (int i = 0; i < waypoints.Length; i++)
		{
			waypoints[i].position.x *= -1f;
			waypoints[i].rotation = MirrorRotation(waypoints[i].rotation);
			Vector2 leftSegment = waypoints[i].leftSegment;
			waypoints[i].leftSegment = waypoints[i].rightSegment;
			waypoints[i].rightSegment = leftSegment;
			waypoints[i].leftSegment.x *= -1f;
			waypoints[i].rightSegment.x *= -1f;
		}
	}

	/// <summary>
	/// Reflecting a rotation through the X = 0 plane keeps the angle, keeps the axis's X and
	/// negates its Y and Z. For example, a 30° turn about +Y becomes a 30° turn about -Y.
	/// </summary>
	private Quaternion MirrorRotation(Quaternion rotation)
	{
		float angle;
		Vector3 axis;
		rotation.ToAngleAxis(out angle, out axis);
		axis[1] *= -1f;
		axis[2] *= -1f;
		return Quaternion.AngleAxis(angle, axis);
	}

	/// <summary>
	/// Horizontal (XZ) distance in local space to the nearer of the first and last authoring
	/// waypoints. Example: ends at (0,0,0) and (0,0,100) with the point at (3,5,4) give sqrt(9+16)
	/// = 5; Y is ignored.
	/// </summary>
	public float GetMinDistanceToPosition(Vector3 pos)
	{
		pos = TransformGlobalPositionToLocal(pos);
		Vector3 toFirst = waypoints[0].position - pos;
		Vector3 toLast = waypoints[waypoints.Length - 1].position - pos;
		float firstSqr = toFirst.x * toFirst.x + toFirst.z * toFirst.z;
		float lastSqr = toLast.x * toLast.x + toLast.z * toLast.z;
		return Mathf.Sqrt(Mathf.Min(firstSqr, lastSqr));
	}

	/// <summary>
	/// Takes the largest XZ distance from the point to the last waypoint's left edge, centre and
	/// right edge, so the result covers the whole road end.
	/// </summary>
	public float GetLastWaypointDistanceToPosition(Vector3 pos)
	{
		pos = TransformGlobalPositionToLocal(pos);
		Vector3 toLeft = waypoints[waypoints.Length - 1].positionLeft - pos;
		Vector3 toCentre = waypoints[waypoints.Length - 1].position - pos;
		Vector3 toRight = waypoints[waypoints.Length - 1].positionRight - pos;
		float leftSqr = toLeft.x * toLeft.x + toLeft.z * toLeft.z;
		float centreSqr = toCentre.x * toCentre.x + toCentre.z * toCentre.z;
		float rightSqr = toRight.x * toRight.x + toRight.z * toRight.z;
		return Mathf.Sqrt(Mathf.Max(Mathf.Max(leftSqr, centreSqr), rightSqr));
	}

	/// <summary>
	/// Same test as CanBeInitialized.
	/// </summary>
	public bool IsValid()
	{
		return waypoints != null && waypoints.Length > 1;
	}
}
