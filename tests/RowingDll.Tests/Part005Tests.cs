/*
 * Tests for the DataObject save format, the serialized records, the scene proxy, and road chunk
 * geometry and meshes. Small helpers build the fixtures: a waypoint with a known cross-section, a
 * three-waypoint curve, and a chain of three chunks placed end to end. Encode and Decode run a
 * record through DataSerializer and DataObject bytes. Build gives a chunk to a pooled
 * TrackChunkBehavior. Tests that use the scene call Host.Reset first. Before Build can run, a
 * GameObject carrying TrackChunkBehaviorPool must exist, because Build takes its behaviour from
 * TrackChunkBehaviorPool.Instance.
 */
using System;
using System.IO;
using UnityEngine;

// Part 005: the DataObject save format, the records, the scene proxy, and the road chunks with their meshes.
public class Part005Tests
{
    /// <summary>
    /// Passes when the distance between the two vectors is below the tolerance, which defaults to
    /// 1e-3.
    /// </summary>
    static void Near(Vector3 expected, Vector3 actual, float tolerance = 1e-3f) =>
        Assert.True((expected - actual).magnitude < tolerance, $"expected {expected} got {actual}");

    /// <summary>
    /// Scalar form of the same check: the absolute difference must be below the tolerance.
    /// </summary>
    static void Near(float expected, float actual, float tolerance = 1e-3f) =>
        Assert.True(Math.Abs(expected - actual) < tolerance, $"expected {expected} got {actual}");

    static TrackWaypoint Waypoint(Vector3 position, float yaw, float halfWidth = 10f)
    {
        // The factory supplies the starting waypoint, so any field not overwritten below keeps the
        // factory's value.
        TrackWaypoint w = (TrackWaypoint)DefaultDataSerializableFactory<TrackWaypoint>.Instance.GetInstance(0);
        w.position = position;
        w.rotation = Quaternion.Euler(0, yaw, 0);
        // Both segment ends sit one unit down (y = -1), so the road's middle is one unit below the
        // waypoint. The outer pieces climb back to waypoint height at plus or minus halfWidth.
        w.halfWidth = halfWidth;
        w.height = 8f;
        w.leftSegment = new Vector2(-4, -1);
        w.rightSegment = new Vector2(4, -1);
        return w;
    }

    /// <summary>A chunk bending 90 degrees to the right over three waypoints.</summary>
    static TrackChunk Curve()
    {
        // The straight chunk supplies every setting except the waypoints. The one-long straight is
        // thrown away when the array is replaced.
        TrackChunk chunk = TrackChunk.GetStraightChunk(1);
        // The yaw goes 0, 45, 90, so the last waypoint faces world +X at (30, 0, 30).
        chunk.waypoints = new[] { Waypoint(Vector3.zero, 0), Waypoint(new Vector3(6, 0, 24), 45), Waypoint(new Vector3(30, 0, 30), 90) };
        return chunk;
    }

    /// <summary>
    /// Two steps: the factory-driven writer turns the record into a DataObject, then the DataObject
    /// becomes bytes.
    /// </summary>
    static byte[] Encode(IDataSerializable data, IDataSerializableFactory factory) =>
        DataObject.ToBytes(DataSerializer.Write(data, factory));

    static T Decode<T>(byte[] bytes, IDataSerializableFactory factory)
    {
        T data = (T)DataSerializer.Read(DataObject.FromBytes(bytes), factory);
        // Runs after the record has been built, so the pooled objects the read used are handed
        // back before the next Decode.
        DataSerializerPool.ReturnAll();
        return data;
    }

    // Job 1: every value kind comes back under its key; a newer version is refused; the pool recycles.
    [Fact]
    public void SaveFormat_RoundTripsEveryValueKind()
    {
        DataObject child = new DataObject { type = 7 };
        child.SetString("name", "子");
        DataObject root = new DataObject { type = 3 };
        // Covers a large value plus 0, 1 and -1, so each small and signed int is checked
        // separately.
        root.SetInt("big", 123456); root.SetInt("zero", 0); root.SetInt("one", 1); root.SetInt("minus", -1);
        root.SetFloat("f", 2.5f);
        root.SetString("s", "河流");
        root.SetDataObject("o", child);
        root.SetIntArray("ia", new[] { 4, -9 });
        root.SetFloatArray("fa", new[] { 0.5f, -1.25f });
        root.SetStringArray("sa", new[] { "a", "河流" });
        root.SetDataObjectArray("oa", new[] { child, new DataObject() });
        // The second row is an empty array, to check that an empty inner row keeps its place in
        // the grid.
        root.SetDataObjectArray2("oa2", new[] { new[] { child }, new DataObject[0] });
        // Empty slots come back as an empty string and empty objects, in their places.
        root.SetStringArray("sn", new[] { null, "a" });
        // Null object slots are written too. They must read back as objects of type 0, in the same
        // index.
        root.SetDataObjectArray("on", new[] { null, child });
        root.SetDataObjectArray2("on2", new[] { new DataObject[] { null, child } });

        byte[] bytes = DataObject.ToBytes(root);
        DataObject back = DataObject.FromBytes(bytes);
        Assert.Equal(3, back.type);
        // Each read passes 9 as the default, so a lost key would show up as 9 and not as a
        // matching value.
        Assert.Equal(new[] { 123456, 0, 1, -1 }, new[] { back.GetInt("big", 9), back.GetInt("zero", 9), back.GetInt("one", 9), back.GetInt("minus", 9) });
        Assert.Equal(2.5f, back.GetFloat("f", 0));
        Assert.Equal("河流", back.GetString("s", null));
        Assert.Equal(7, back.GetDataObject("o", null).type);
        Assert.Equal("子", back.GetDataObject("o", null).GetString("name", null));
        Assert.Equal(new[] { 4, -9 }, back.GetIntArray("ia", null));
        Assert.Equal(new[] { 0.5f, -1.25f }, back.GetFloatArray("fa", null));
        Assert.Equal(new[] { "a", "河流" }, back.GetStringArray("sa", null));
        Assert.Equal(2, back.GetDataObjectArray("oa", null).Length);
        Assert.Equal("子", back.GetDataObjectArray("oa", null)[0].GetString("name", null));
        DataObject[][] grid = back.GetDataObjectArray2("oa2", null);
        Assert.Equal(new[] { 1, 0 }, new[] { grid[0].Length, grid[1].Length });
        Assert.Equal(7, grid[0][0].type);
        Assert.Equal(new[] { "", "a" }, back.GetStringArray("sn", null));
        // The null slot reads back as a fresh object of type 0, and the real child keeps type 7.
        Assert.Equal(new[] { 0, 7 }, Array.ConvertAll(back.GetDataObjectArray("on", null), o => o.type));
        Assert.Equal(new[] { 0, 7 }, Array.ConvertAll(back.GetDataObjectArray2("on2", null)[0], o => o.type));
        Assert.Equal(5, back.GetInt("missing", 5));
        // The key exists but holds an int, so a string read returns the default. A read checks the
        // value's kind, not only the key.
        Assert.Null(back.GetString("big", null));

        bytes[0] = 2; // version 4098: newer than the reader
        // An unreadable version makes FromBytes return null. A corrupt count or index instead
        // throws InvalidDataException, as the next test shows.
        Assert.Null(DataObject.FromBytes(bytes));

        DataObjectPool pool = new DataObjectPool();
        DataObject first = pool.GetNew();
        first.SetInt("k", 5);
        // Each GetNew before a return hands out a distinct object, and the pool counts both as
        // allocated.
        Assert.NotSame(first, pool.GetNew());
        Assert.Equal(2, pool.AllocatedCount);
        pool.ReturnAllAllocatedObjects();
        // After the return, the first object comes out again, emptied: the key set earlier reads
        // as the default 0.
        Assert.Same(first, pool.GetNew());
        Assert.Equal(0, first.GetInt("k", 0));
    }

    [Fact]
    public void SaveFormat_RejectsCorruptCountsAndIndices()
    {
        DataObject root = new DataObject();
        root.SetIntArray("ia", new[] { 1, 2 });
        // The byte positions below are counted back from the end of this one-key encoding. They
        // hold only while the written layout of this small object stays as it is.
        byte[] bytes = DataObject.ToBytes(root);
        byte[] badCount = (byte[])bytes.Clone();
        badCount[badCount.Length - 2 - 8 - 4 + 3] = 0x40; // array count's high byte
        // A count far past the bytes that are left must be refused as invalid data, with no
        // attempt to allocate it.
        Assert.Throws<InvalidDataException>(() => DataObject.FromBytes(badCount));
        byte[] badIndex = (byte[])bytes.Clone();
        badIndex[badIndex.Length - 2 - 8 - 4 - 2] = 9; // key index past the one-string table
        Assert.Throws<InvalidDataException>(() => DataObject.FromBytes(badIndex));
    }

    // Job 2: each record survives DataSerializer -> bytes -> DataSerializer; factories give their defaults.
    [Fact]
    public void Records_RoundTripThroughBytes()
    {
        // A non-trivial rotation, so that a dropped or swapped quaternion component would change
        // the bytes.
        Quaternion q = Quaternion.Euler(10, 20, 30);
        TrackChunk chunk = Curve();
        // Non-default generators and flags are set so that the chunk's nested objects and enums
        // are written, not left as defaults.
        chunk.trackMeshGenerator = new TrackMeshGeneratorDefault3D { trisCount = 8, showLeftTrackEndPipeHead = true };
        chunk.extraSidewallMeshGenerator = new ExtraSidewallMeshGeneratorCave();
        chunk.waypointModifier = new WaypointModifier();
        chunk.trackType = TrackMaterialType.TrackMaterialType.Half3D;
        chunk.runType = TrackChunk.TypeRun.默认;
        chunk.useSpline = true;
        chunk.keepRoadID = 12;
        chunk.position = new Vector3(1, 2, 3);
        chunk.rotation = q;
        chunk.startPosition.position = new Vector3(0, 4, 0);
        // Only the middle waypoint gets a colour, so a mix-up between waypoint indices would show.
        chunk.waypoints[1].trackColor = new Color32(10, 20, 30, 40);
        // Each record is paired with the factory that both writes it and builds it again on read.
        var records = new (IDataSerializable data, IDataSerializableFactory factory)[]
        {
            (chunk, new TrackChunkFactory()),
            (new BoxColliderData { name = "箱", localPosition = Vector3.one, localRotation = q, localScale = new Vector3(2, 2, 2), colliderCenter = Vector3.up, colliderSize = new Vector3(1, 2, 3) }, new BoxColliderFactory()),
            (new DeadTriggerData { name = "死", localRotation = q, colliderSize = Vector3.one, resurrectPosition = new Vector3(0, 0, -5) }, new DeadTriggerFactory()),
            (new RoadChangeData { swipeDir = 2, localPosition = Vector3.right, localRotation = q, colliderSize = Vector3.one }, new RoadChangeFactory()),
            (new RoadSplineData { splineNodesPos = new[] { Vector3.zero, new Vector3(1, 2, 3) }, splineNodesRot = new[] { q, Quaternion.identity }, speed = 3.5f, trackId = 2, localRotation = q }, new RoadSplineFactory()),
            (new BuildComponentInfoData { moveType = 2, rotateType = 3, target = Vector3.forward, speed = 4, acceration = 0.5f, activeDis = 30, animClip = new ObstacleAnimClipData { name = "swing", speed = 2, wrapMode = 2 } }, new BuildComponentFactory()),
            (new TriggerTargetData { localPosition = Vector3.one, localRotation = q, localScale = Vector3.one, center = Vector3.up, size = new Vector3(3, 3, 3) }, DefaultDataSerializableFactory<TriggerTargetData>.Instance),
            (new CatchObstacleInfoData { localPosition = Vector3.one, localRotation = new Vector3(0, 90, 0), localScale = Vector3.one }, DefaultDataSerializableFactory<CatchObstacleInfoData>.Instance),
            (new BrokenLineAnimEventData { type = 2, animName = "jump", animSpeed = 1.5f, loop = true, moveSpeed = 6, isExpend = true }, DefaultDataSerializableFactory<BrokenLineAnimEventData>.Instance),
        };
        foreach (var (data, factory) in records)
        {
            byte[] bytes = Encode(data, factory);
            // Decoding through the same factory must give back the same concrete type.
            IDataSerializable back = Decode<IDataSerializable>(bytes, factory);
            Assert.IsType(data.GetType(), back);
            // Writing the decoded record again must give the same bytes, so every written field
            // survived the read.
            Assert.Equal(bytes, Encode(back, factory));
        }

        // Besides the byte comparison, a few fields are checked by value to confirm that they are
        // not just consistently lost.
        TrackChunk chunkBack = Decode<TrackChunk>(Encode(chunk, new TrackChunkFactory()), new TrackChunkFactory());
        Assert.Equal(3, chunkBack.waypoints.Length);
        Near(new Vector3(6, 0, 24), chunkBack.waypoints[1].position);
        Assert.True(chunkBack.waypoints[1].rotation == Quaternion.Euler(0, 45, 0));
        Assert.Equal(new byte[] { 10, 20, 30, 40 }, new[] { chunkBack.waypoints[1].trackColor.r, chunkBack.waypoints[1].trackColor.g, chunkBack.waypoints[1].trackColor.b, chunkBack.waypoints[1].trackColor.a });
        Assert.Equal(TrackChunk.TypeRun.默认, chunkBack.runType);
        Assert.Equal(TrackMaterialType.TrackMaterialType.Half3D, chunkBack.trackType);
        Assert.True(chunkBack.useSpline);
        Assert.Equal(8, Assert.IsType<TrackMeshGeneratorDefault3D>(chunkBack.trackMeshGenerator).trisCount);
        Assert.True(((TrackMeshGeneratorDefault3D)chunkBack.trackMeshGenerator).showLeftTrackEndPipeHead);
        // The shoulder and sidewall generators were never set on this chunk. The decoded chunk
        // carries the default kinds from the straight chunk.
        Assert.IsType<RoadShoulderMeshGeneratorDefult>(chunkBack.roadShoulderMeshGenerator);
        Assert.Equal(SidewallMeshGeneratorType.Default, chunkBack.sidewallMeshGenerator.type);
        Assert.Equal(ExtraSidewallMeshGeneratorType.Cave, chunkBack.extraSidewallMeshGenerator.type);
        Near(new Vector3(0, 4, 0), chunkBack.startPosition.position);
        // The fifth record is run through again, to check the nested anim clip and a float field
        // by value.
        BuildComponentInfoData comp = Decode<BuildComponentInfoData>(Encode(records[5].data, new BuildComponentFactory()), new BuildComponentFactory());
        Assert.Equal(("swing", 2f, 2), (comp.animClip.name, comp.animClip.speed, comp.animClip.wrapMode));
        Assert.Equal(0.5f, comp.acceration);

        // Defaults: a factory-made struct record carries its [DataSerializable] values; a read keeps
        // a field whose key is absent; null array elements are not written.
        TrackWaypoint fresh = (TrackWaypoint)new TrackWaypointFactory().GetInstance(0);
        Assert.Equal((5f, 17f, (byte)255, (byte)255), (fresh.halfWidth, fresh.height, fresh.trackColor.r, fresh.sidewallColor.a));
        // An empty DataObject has no keys, so the read keeps the record's default speed of 1.
        Assert.Equal(1f, Decode<ObstacleAnimClipData>(DataObject.ToBytes(new DataObject()), DefaultDataSerializableFactory<ObstacleAnimClipData>.Instance).speed);
        // The null in the middle is skipped on write. The element read back at index 1 is
        // therefore the third one written, with w = 4.
        BuildInfoData build = new BuildInfoData { buildName = "塔", buildLightmapInfo = new[] { new BuildLightmapInfoData { lightmapIndex = 3 }, null, new BuildLightmapInfoData { lightmapScaleOffset = new Vector4(1, 2, 3, 4) } } };
        BuildInfoData buildBack = Decode<BuildInfoData>(Encode(build, new BuildInfoFactory()), new BuildInfoFactory());
        Assert.Equal(2, buildBack.buildLightmapInfo.Length);
        Assert.Equal(3, buildBack.buildLightmapInfo[0].lightmapIndex);
        Assert.Equal(4f, buildBack.buildLightmapInfo[1].lightmapScaleOffset.w);
        // buildCompInfo was never set, so nothing is written and it reads back null.
        Assert.Null(buildBack.buildCompInfo);
    }

    // Job 3: the proxy object stands for its record and gives it back.
    [Fact]
    public void Proxy_MakesObjectForRecordAndGivesItBack()
    {
        // Clears scene state so that the names and children found below belong to this test only.
        Host.Reset();
        GameObject array = new GameObject("chunks");
        array.AddComponent<DataSerializableArrayBehavior>();
        TrackChunk chunk = Curve();
        chunk.position = new Vector3(1, 2, 3);
        chunk.rotation = Quaternion.Euler(0, 90, 0);
        chunk.startPosition.position = new Vector3(0, 0, 5);

        // The proxy is named from the index and the record's type name, giving "2-TrackChunk". Its
        // local pose is copied from the chunk.
        DataSerializableProxyBehavior proxy = DataSerializableProxyBehavior.CreateDataSerializableProxy(array.transform, chunk, new TrackChunkFactory(), 2);
        Assert.Equal("2-TrackChunk", proxy.gameObject.name);
        Assert.True(proxy.IsInsideArray());
        Near(new Vector3(1, 2, 3), proxy.transform.localPosition);
        Assert.True(proxy.transform.localRotation == chunk.rotation);
        Assert.Same(chunk, proxy.GetDataSerializable());
        // The chunk's start position gets its own child proxy, using a start-position factory.
        Transform start = proxy.transform.Find("startPosition");
        Near(new Vector3(0, 0, 5), start.localPosition);
        Assert.IsType<TrackChunkStartPositionFactory>(start.GetComponent<DataSerializableProxyBehavior>().GetFactory());

        // With both fields cleared, the proxy can still produce a TrackChunkFactory, and Init
        // rebuilds the chunk. Its far waypoint matches the curve's (30, 0, 30).
        proxy.factory = null;
        proxy.dataSerializable = null;
        Assert.IsType<TrackChunkFactory>(proxy.GetFactory());
        proxy.Init();
        TrackChunk back = Assert.IsType<TrackChunk>(proxy.GetDataSerializable());
        Near(new Vector3(30, 0, 30), back.waypoints[2].position);
        // The bytes the proxy holds equal a fresh save of the rebuilt record.
        Assert.Equal(proxy.encodedData, proxy.SaveEncodedData());

        // A record without a scale keeps the object's scale at one unless a custom behaviour opts in.
        proxy.transform.localScale = new Vector3(2, 2, 2);
        // Update sets the scale back to one, because TrackChunk carries no scale of its own.
        proxy.Update();
        Near(Vector3.one, proxy.transform.localScale);
        // useTransformScale on a CustomDataSerializableBehavior lets the object's scale of 2
        // stand.
        proxy.gameObject.AddComponent<CustomDataSerializableBehavior>().useTransformScale = true;
        proxy.transform.localScale = new Vector3(2, 2, 2);
        proxy.Update();
        Near(new Vector3(2, 2, 2), proxy.transform.localScale);
    }

    static TrackChunk[] Chain()
    {
        TrackChunk a = TrackChunk.GetStraightChunk(40);
        // 8 is the interpolation resolution: each gap between two waypoints gets 8 steps.
        a.Init(8, false);
        // Facing world +X from (100, 0, 0), a 40-long straight ends at (140, 0, 0), where b is
        // placed.
        a.InitPosition(new Vector3(100, 0, 0), Quaternion.Euler(0, 90, 0));
        TrackChunk b = Curve();
        // Must come before b.Init: it copies a's last waypoint settings onto b's first waypoint.
        // That is why b starts at halfWidth 17 and not 10.
        b.MatchLastChunkLastWaypoint(a);
        b.Init(8, false);
        b.InitPosition(a);
        // Passing b makes c start from b's last waypoint, so c begins at the curve's halfWidth of
        // 10.
        TrackChunk c = TrackChunk.GetStraightChunk(20, b);
        c.Init(8, false);
        c.InitPosition(b);
        return new[] { a, b, c };
    }

    // Job 4: each chunk starts where the last ended, with distances and bounds.
    [Fact]
    public void RoadChain_EachChunkStartsWhereTheLastEnded()
    {
        TrackWaypoint[] curveWaypoints = Curve().waypoints;
        TrackChunk[] chain = Chain();
        TrackChunk a = chain[0], b = chain[1], c = chain[2];
        Near(40f, a.Length());
        Assert.Equal(17f, a.waypoints[1].halfWidth);
        Assert.IsType<TrackMeshGenerator>(a.trackMeshGenerator);
        Assert.Equal(SidewallMeshGeneratorType.Default, a.sidewallMeshGenerator.type);
        Assert.True(a.CanBeInitialized() && a.IsValid());
        // a ends 40 along +X from x = 100, so b starts at x = 140 and faces +X.
        Near(new Vector3(140, 0, 0), b.position);
        Near(Vector3.right, b.rotation * Vector3.forward);
        Assert.Equal(40f, b.absoluteDistance);
        Assert.Equal(17f, b.waypoints[0].halfWidth);
        // The fixture's own waypoints still read 10, so the match changed only b's copy.
        Assert.Equal(10f, curveWaypoints[0].halfWidth);
        // Each straight leg from the middle waypoint is about 24.7 long. The interpolated curve
        // must be longer than twice that and shorter than 52.
        Assert.True(b.Length() > 2 * new Vector3(6, 0, 24).magnitude && b.Length() < 52f);
        Near(b.TransformLocalPositionToGlobal(b.waypoints[2].position), c.position);
        Near(b.rotation * Vector3.right, c.rotation * Vector3.forward);
        // Absolute distance adds up: a's 40 plus b's length.
        Near(40f + b.Length(), c.absoluteDistance);
        Assert.Equal(10f, c.waypoints[0].halfWidth);
        // Bounds are in the chunk's local frame and cover only the waypoint line: 40 along z, with
        // no width or height.
        Near(new Vector3(0, 0, 20), a.bounds.center);
        Near(new Vector3(0, 0, 40), a.bounds.size);
        // Three waypoints at resolution 8 give (3 - 1) * 8 + 1 = 17 interpolated points. The
        // middle waypoint falls at index 8.
        Assert.Equal(17, b.interpolatedWaypoints.Length);
        foreach (TrackWaypoint w in b.interpolatedWaypoints)
            Assert.True(Vector3.Min(w.position, b.bounds.min) == b.bounds.min && Vector3.Max(w.position, b.bounds.max) == b.bounds.max);
        Near(Vector3.zero, b.interpolatedWaypoints[0].position);
        Near(new Vector3(30, 0, 30), b.interpolatedWaypoints[16].position);
        Assert.Equal(8, b.waypoints[1].interpolatedStartAt);
        Near(b.waypoints[1].trackDistanceAbsolute, b.interpolatedWaypoints[8].trackDistanceAbsolute);

        TrackChunk d = b.CloneConfiguration();
        // The clone shares the waypoint array with b, but its position starts at zero.
        Assert.Same(b.waypoints, d.waypoints);
        Near(Vector3.zero, d.position);
        d.Flip();
        // Even though the array is shared, b's last waypoint stays at x = 30 after the clone is
        // flipped.
        Assert.Equal(30f, b.waypoints[2].position.x);
        // Flip mirrors x: (30, 0, 30) becomes (-30, 0, 30), and the +X forward becomes -X.
        Near(new Vector3(-30, 0, 30), d.waypoints[2].position);
        Near(new Vector3(-1, 0, 0), d.waypoints[2].forward);
        d.waypoints[1].leftSegment = new Vector2(-6, -2);
        d.Flip();
        Assert.Equal(new Vector2(-4, -1), d.waypoints[1].leftSegment);
        // A second Flip mirrors back and swaps the sides. The (-6, -2) set on the left returns as
        // (6, -2) on the right, and the old right (4, -1) returns as the left (-4, -1).
        Assert.Equal(new Vector2(6, -2), d.waypoints[1].rightSegment);
        Near(Vector3.right, d.waypoints[2].forward);
    }

    // Job 5: points on, beside and off a curved chunk.
    [Fact]
    public void OnTheRoad_PointsOnBesideAndOffACurvedChunk()
    {
        TrackChunk b = Chain()[1];
        // Interpolated waypoints are local to the chunk. Transformed moves index 12 into world
        // space using the chunk's pose.
        TrackWaypoint mid = b.interpolatedWaypoints[12].Transformed(b.position, b.rotation);
        Assert.True(b.IsPointInside(mid.position + mid.normal));
        TrackChunkHitInfo hit;
        Assert.True(b.IsPointInside(mid.position + mid.tangent * 3 + mid.normal * 2, out hit));
        // 3 across, and 2 up plus the 1 the surface lies below the waypoint, gives 3 on both axes.
        Near(3f, hit.pathTangetDistance, 0.05f);
        Near(3f, hit.pathPlaneDistance, 0.05f);
        // The hit point is the point on the road surface, one unit below along the normal.
        Near(mid.position + mid.tangent * 3 - mid.normal, hit.hitPoint, 0.2f);
        Near(mid.normal, hit.hitNormal);
        Near(40f + b.interpolatedWaypoints[12].trackDistanceAbsolute, hit.pathDistanceAbsolute, 0.2f);
        Assert.Same(b, hit.chunk);
        // 15 across is past the halfWidth of 10 on either side, so the point is off the road.
        Assert.False(b.IsPointInside(mid.position + mid.tangent * 15));
        Assert.False(b.IsPointInside(mid.position - mid.tangent * 15));
        TrackWaypoint end = b.interpolatedWaypoints[16].Transformed(b.position, b.rotation);
        // 20 past the last waypoint along its forward is beyond the chunk's end.
        Assert.False(b.IsPointInside(end.position + end.forward * 20));

        TrackChunkHitInfo byDistance = b.CalculateHitInfo(b.Length() / 2);
        Near(40f + b.Length() / 2, byDistance.pathDistanceAbsolute);
        // Half the length maps to the interpolated point at fraction 0.5, lowered one unit along
        // the normal onto the surface.
        Near(b.TransformLocalPositionToGlobal(WaypointInterpolator.InterpolateFromTrackDistance(b.interpolatedWaypoints, 0.5f).position) - byDistance.hitNormal, byDistance.hitPoint);
        TrackChunkHitInfo byPosition = b.CalculateHitInfo(mid.position - mid.tangent * 7 + mid.normal * 4);
        Near(-7f, byPosition.pathTangetDistance, 0.05f);
        // At 7 to the left, the outer piece runs from y = -1 at -4 up to 0 at -10, so the surface
        // is at -0.5 there. The plane distance is therefore 4 + 0.5.
        Near(4f + 0.5f, byPosition.pathPlaneDistance, 0.05f);
        Assert.Equal(byPosition.pathPlaneDistance, byPosition.hitDistance);

        Assert.True(b.IntersectsBounds(new Bounds(mid.position, Vector3.one)));
        // 50 above the road is outside the chunk's bounds, so the bounds test fails.
        Assert.False(b.IntersectsBounds(new Bounds(mid.position + Vector3.up * 50, Vector3.one)));
        Near(0f, b.GetMinDistanceToPosition(b.position + Vector3.up * 9));
        // A point 5 past the end along its forward is 5 from the chunk.
        Near(5f, b.GetMinDistanceToPosition(end.position + end.forward * 5));
        Near(10f, b.GetLastWaypointDistanceToPosition(end.position));
    }

    // Job 6: the three-piece cross-section of a waypoint.
    [Fact]
    public void CrossSection_ProfileOfAWaypoint()
    {
        // Yaw 90 turns local +X to world -Z, so the cross-section runs along world z.
        TrackWaypoint w = Waypoint(new Vector3(1, 2, 3), 90);
        w.rightSegment = new Vector2(4, -2);
        // Rotated 90 degrees: across the road is world -Z, up stays up.
        Near(new Vector3(0, 0, -1), w.tangent);
        // The middle piece joins (-4, -1) and (4, -2), so its centre is 1.5 below y = 2, giving y
        // = 0.5.
        Near(new Vector3(1, 0.5f, 3), w.GetTrackPosition(0));
        // At 10, the road's edge, the outer piece is back at y = 2, and z = 3 - 10 = -7.
        Near(new Vector3(1, 2, -7), w.GetTrackPosition(10));
        // At -7 the left outer piece is halfway from -1 at -4 to 0 at -10, so y = 2 - 0.5 = 1.5
        // and z = 3 + 7 = 10.
        Near(new Vector3(1, 1.5f, 10), w.GetTrackPosition(-7));
        // The middle piece runs along (8, -1), so its local normal is (1, 8).
        Near(w.rotation * new Vector3(1, 8, 0).normalized, w.GetTrackNormal(-1));
        Vector3 rightNormal = w.GetTrackNormal(7);
        // The right outer piece runs from (4, -2) to (10, 0), along (6, 2). Its normal (-2, 6, 0),
        // turned by yaw 90, is (0, 6, 2).
        Near(new Vector3(0, 6, 2).normalized, rightNormal);
        Vector3 p, n;
        w.GetTrackPositionAndNormal(7, out p, out n);
        Near(w.GetTrackPosition(7), p);
        Near(rightNormal, n);
        w.GetTrackPositionAndNormal(-7, out p, out n);
        Near(w.GetTrackPosition(-7), p);
        Near(w.GetTrackNormal(-7), n);
        Near(new Vector3(6, 2, 0).normalized, w.GetTrackTangent(7));
        Near(w.rotation * new Vector3(6, 2, 0).normalized, w.GetTrackRotation(7) * Vector3.right);
        // The ceiling is height 8 above the waypoint's y of 2. A local x of 3 maps to z = 3 - 3 =
        // 0.
        Near(new Vector3(1, 10, 0), w.GetCeilPosition(3));
        // Floor at the centre is -1.5, and the ceiling is 8 above the waypoint, so the gap is 9.5.
        Near(9.5f, w.GetFloorCeilDistance(0));
        w.ModelPosition = new Vector3(9, 9, 9);
        TrackWaypoint moved = w.Transformed(new Vector3(0, 5, 0), Quaternion.Euler(0, 90, 0));
        // Yaw 90 maps (1, 2, 3) to (3, 2, -1). Adding (0, 5, 0) gives (3, 7, -1).
        Near(new Vector3(3, 7, -1), moved.position);
        Near(new Vector3(0, 0, -1), moved.forward);
        // ModelPosition is carried over unchanged by Transformed.
        Near(new Vector3(9, 9, 9), moved.ModelPosition);
        Assert.True(moved.EqualsIgnoringPositionAndRotation(w));
        moved.halfWidth = 11;
        // Changing halfWidth breaks equality, because that comparison skips only position and
        // rotation.
        Assert.False(moved.EqualsIgnoringPositionAndRotation(w));
    }

    static TrackChunkBehavior Build(TrackChunk chunk, TrackChunk last = null)
    {
        // The interpolation resolution comes from the chunk's material, so chunks of different
        // types get different point counts.
        chunk.Init(TrackMaterialFactory.Instance.GetMaterial(chunk.trackType).WAYPOINT_INTERPOLATION_RESOLUTION, false);
        chunk.InitPosition(last, Vector3.zero, Quaternion.identity);
        TrackChunkBehavior behavior = TrackChunkBehaviorPool.Instance.GetInstance();
        // The previous chunk, if given, is passed to both the placement and the behaviour.
        behavior.Init(chunk, new TrackPointGenerator(), last);
        return behavior;
    }

    static Mesh MeshOf(TrackChunkBehavior behavior, string path) => behavior.transform.Find(path).GetComponent<MeshFilter>().sharedMesh;

    // Job 7: a chunk behaviour from the pool builds its meshes and colliders for its material.
    [Fact]
    public void ChunkMeshes_BuiltForTheMaterialAndRecycled()
    {
        Host.Reset();
        // Must exist before Build, which takes behaviours from TrackChunkBehaviorPool.Instance.
        new GameObject("Pool").AddComponent<TrackChunkBehaviorPool>();
        TrackChunk river = TrackChunk.GetStraightChunk(40);
        river.extraSidewallMeshGenerator = (ExtraSidewallMeshGenerator)ExtraSidewallMeshGeneratorFactory.Instance.GetInstance(1);
        TrackChunkBehavior behavior = Build(river);

        Mesh track = MeshOf(behavior, "Track");
        // Nine interpolated rows of four vertices each. Triangle indices count as 8 gaps * 3 * 6.
        Assert.Equal(9 * 4, track.vertices.Length);
        Assert.Equal(8 * 3 * 6, track.triangles.Length);
        Near(new Vector3(-17, 0, 0), track.vertices[0]);
        // Vertex 34 is on the last row at z = 40. Vertex 0 is at -17, the straight chunk's
        // halfWidth.
        Near(new Vector3(5, -2, 40), track.vertices[34]);
        Near(Vector3.up, track.normals[1]);
        // The collider's mesh carries the same vertices as the rendered track.
        Assert.Equal(track.vertices, behavior.transform.Find("Track").GetComponent<MeshCollider>().sharedMesh.vertices);
        Assert.Equal("River", behavior.trackMeshRenderer.sharedMaterial.name);
        Assert.Equal(LayerMask.NameToLayer("Ground"), behavior.trackObj.layer);
        Assert.Equal(4, behavior.roadShoulder.transform.childCount);
        Mesh shoulder = MeshOf(behavior, "RoadShoulder/RoadShoulder2");
        Near(new Vector3(-17 - 2 * (float)Math.Cos(Math.PI / 6), 1, 0), shoulder.vertices[1]);
        Mesh wall = MeshOf(behavior, "Sidewall");
        Assert.Equal(9 * 4, wall.vertices.Length);
        Near(1 + 1.5f * (float)Math.Sin(80 * Math.PI / 180) + 2, wall.bounds.max.y);
        Mesh cave = MeshOf(behavior, "Extra Sidewall");
        Near(new Vector3(17, 17, 0), cave.vertices[0]);

        // The pipe road: three pipes, a flat collider and the pipe heads.
        TrackChunk pipe = TrackChunk.GetStraightChunk(20);
        pipe.trackType = TrackMaterialType.TrackMaterialType.Half3D;
        pipe.trackMeshGenerator = new TrackMeshGeneratorDefault3D { trisCount = 8, showCenterTrackStartPipeHead = true, showRightTrackEndPipeHead = true };
        TrackChunkBehavior pipes = Build(pipe);
        // The pipe track is counted as 3 pipes * 9 * 9 vertices. Its collider is a flat mesh with
        // the river's 9 * 4 layout.
        Assert.Equal(3 * 9 * 9, MeshOf(pipes, "Track").vertices.Length);
        Near(new Vector3(-5, 0, 0), MeshOf(pipes, "Track").vertices[0]);
        Assert.Equal(9 * 4, pipes.trackMeshCollider.sharedMesh.vertices.Length);
        Transform heads = pipes.transform.Find("PipeHeads");
        Assert.Equal(2, heads.childCount);
        // A regular 8-sided ring with sides 2 wide has radius 1 / sin(pi / 8).
        float radius = 1 / (float)Math.Sin(Math.PI / 8); // pipe sides 2 wide
        Near(new Vector3(0, -radius, 0), heads.Find("中道起点钢管接头").localPosition);
        Near(new Vector3(5, -radius, 20), heads.Find("右道终点钢管接头").localPosition);
        // Index 8 * 9 + 4 is in the first pipe's ninth row (z = 20) and lies 2 * radius down.
        Near(new Vector3(-5, -2 * radius, 20), MeshOf(pipes, "Track").vertices[8 * 9 + 4]);
        // Accessing .material gives an instance whose name ends in " (Instance)", so that suffix
        // is removed before comparing.
        Assert.Equal("PipeHead", heads.Find("中道起点钢管接头").GetComponent<MeshRenderer>().material.name.Replace(" (Instance)", ""));

        // Update scrolls the material with the game time.
        Host.Step(0.5f);
        // The offset moves on the y axis only and follows game time: 0.5 s gives 0.25.
        Assert.Equal(new Vector2(0, 0.25f), behavior.trackMaterial.material.mainTextureOffset);

        // Save/load drops and rebuilds the track mesh from its raw arrays.
        behavior.SaveData();
        behavior.trackMesh = null;
        // LoadData builds a new Mesh from the saved arrays and hands that same mesh to the
        // collider.
        behavior.LoadData();
        Assert.NotSame(track, behavior.trackMesh);
        Assert.Equal(track.vertices, behavior.trackMesh.vertices);
        Assert.Same(behavior.trackMesh, behavior.trackMeshCollider.sharedMesh);

        // Attached objects go with the chunk back to the pool; the chunk is handed out again.
        Mesh loaded = behavior.trackMesh;
        GameObject tree = new GameObject("Tree");
        behavior.AddGameObject(tree);
        behavior.AddGroundWave(null);
        Assert.NotNull(behavior.trackObj.GetComponent<GroundWave>());
        TrackChunkBehaviorPool.Instance.ReturnInstance(behavior);
        Assert.False(behavior.gameObject.activeSelf);
        Host.Step(0.1f);
        // Unity's == reports a destroyed object as null. The step lets the deferred Destroy take
        // effect.
        Assert.True(tree == null);
        Assert.Empty(behavior.otherGameObjects);
        TrackChunk next = TrackChunk.GetStraightChunk(10);
        next.sidewallMeshGenerator = new SidewallMeshGenerator(SidewallMeshGeneratorType.None);
        TrackChunkBehavior again = Build(next);
        // The pool hands the returned behaviour out again, active, reusing its track Mesh object.
        Assert.Same(behavior, again);
        Assert.True(again.gameObject.activeSelf);
        Assert.Same(loaded, MeshOf(again, "Track"));
        Near(new Vector3(17, 0, 10), MeshOf(again, "Track").vertices[35]);
        Assert.False(again.sidewall.activeSelf);

        // Another shoulder count: a new chunk with two, then pooled chunks built with four and two.
        TrackMaterial half3D = TrackMaterialFactory.Instance.GetMaterial(TrackMaterialType.TrackMaterialType.Half3D);
        RoadShoulderInfo[] left = half3D.leftRoadShoulder;
        // The material from the factory is shared, so the left shoulders are put back in finally
        // for the tests that follow.
        half3D.leftRoadShoulder = new RoadShoulderInfo[0];
        try
        {
            TrackChunk narrow = TrackChunk.GetStraightChunk(10);
            narrow.trackType = TrackMaterialType.TrackMaterialType.Half3D;
            TrackChunkBehavior two = Build(narrow);
            // With the left list empty, the shoulder count drops from the usual four to two.
            Assert.Equal(2, two.roadShoulder.transform.childCount);
            TrackChunkBehaviorPool.Instance.ReturnInstance(again);
            Assert.Same(again, Build(TrackChunk.GetStraightChunk(10)));
            // A pooled behaviour built for four shoulders has a mesh on the fourth.
            Assert.NotNull(again.roadShoulder.transform.Find("RoadShoulder4").GetComponent<MeshFilter>().sharedMesh);
            TrackChunkBehaviorPool.Instance.ReturnInstance(two);
            Assert.Same(two, Build(TrackChunk.GetStraightChunk(10)));
            // A behaviour first built with two gets the missing children and meshes when it is
            // reused for four.
            Assert.Equal(4, two.roadShoulder.transform.childCount);
            Assert.NotNull(two.roadShoulder.transform.Find("RoadShoulder4").GetComponent<MeshFilter>().sharedMesh);
        }
        finally
        {
            half3D.leftRoadShoulder = left;
        }

        // The pipe chunk reused for a longer pipe stretch has its heads at the new ends.
        TrackChunkBehaviorPool.Instance.ReturnInstance(pipes);
        TrackChunk longer = TrackChunk.GetStraightChunk(30);
        longer.trackType = TrackMaterialType.TrackMaterialType.Half3D;
        longer.trackMeshGenerator = new TrackMeshGeneratorDefault3D { trisCount = 8, showRightTrackEndPipeHead = true };
        Assert.Same(pipes, Build(longer));
        // The head position is checked only after a step.
        Host.Step(0.01f);
        // The 30-long stretch puts the right end head at z = 30, instead of 20 as in the first
        // build.
        Near(new Vector3(5, -radius, 30), pipes.transform.Find("PipeHeads/右道终点钢管接头").localPosition);
        again.Clear();
    }

    // Job 8: the debug text and id of a chunk.
    [Fact]
    public void DebugInfo_TextAndId()
    {
        // A new chunk's segment id reads "unknown".
        Assert.Equal("unknown", new TrackChunk().debugInfo.segmentId);
        TrackChunkDebugInfo info = new TrackChunkDebugInfo { segmentId = "河1", chunkNumber = 3, itemSetNumber = 2, flipped = true };
        Assert.Equal("Segment ID: 河1 Chunk Number: 3 Item Set Number: 2 Flipped: True", info.ToString());
        // The unique id joins the same four fields with dashes.
        Assert.Equal("河1-3-2-True", info.GetUniqueId());
    }
}
