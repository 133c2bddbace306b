/*
 * Builds and holds the meshes of one track chunk as child objects. Init runs the chunk's waypoint
 * modifier, turns the interpolated waypoints into track points, and lets the chunk's generators
 * fill shared static mesh builders for the road, collider, shoulders, sidewall and extra sidewall.
 * It then places the finished meshes into filters, renderers and colliders. Child objects and
 * meshes survive between Init calls, so a pooled instance reuses them; parts not needed on a call
 * are deactivated rather than destroyed, and their activeSelf decides which meshes are collected.
 * SaveData and LoadData keep the raw track arrays so the render mesh can be dropped and rebuilt
 * later.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Represents a single chunk of track, contains all the rendering information and is part of a linked list with its references to its neighbouring chunks
/// </summary>
public class TrackChunkBehavior : MonoBehaviour {
    /// <summary>
    /// Set at the start of Init; the gizmo drawing returns early while it is null.
    /// </summary>
    public TrackChunk chunk;
    /// <summary>
    /// Cross-sections produced by the points generator from the chunk's interpolated waypoints;
    /// Init generates meshes only when there are at least two of them.
    /// </summary>
    public TrackPoint[] trackPoints;

    #region static mesh builders
    /// <summary>
    /// Shared by every chunk instance: each Init prepares a builder with ReuseMesh or CreateNewMesh
    /// before the generators fill it, and takes its mesh with GetMesh before returning.
    /// </summary>
    private static MeshBuilder meshBuilder = new MeshBuilder();
    private static MeshBuilder colliderMeshBuilder = new MeshBuilder();
    /// <summary>
    /// Allocated by the first chunk that needs shoulders, sized to that chunk's shoulder count, and
    /// grown, never shrunk, by a later chunk whose material has more.
    /// </summary>
    private static MeshBuilder[] roadShoulderMeshBuilder;
    private static MeshBuilder sidewallMeshBuilder = new MeshBuilder();
    private static MeshBuilder extraSidewallMeshBuilder = new MeshBuilder();
    #endregion

    #region game object components
    #region track
    /// <summary>
    /// 赛道根节点
    /// </summary>
    public GameObject trackObj;

    public MeshFilter trackMeshFilter;
    public MeshRenderer trackMeshRenderer;
    public Mesh trackMesh;


    public TrackMaterialType.TrackMaterialType materialType;//数据类型

    public MeshCollider trackMeshCollider;
    #endregion
    #endregion

    #region other gameobjects
    /// <summary>
    /// Generic list of other gameobjects in the chunk behavior. Used to attach decoration, buildings etc to the chunk behavior (child game objects)
    /// </summary>
    public List<GameObject> otherGameObjects = new List<GameObject>();
    #endregion

    /// <summary>
    /// Debugging information used by gui and also can be used for placing buildings/decoration on the start of a chunk behavior for example
    /// </summary>
    public string debugInfo = "";
    #region data



    /// <summary>
    /// Looked up by chunk.trackType on each Init; supplies the shoulder layouts, pipe head assets
    /// and render materials, and Update calls its DynamicMaterial every frame.
    /// </summary>
    public TrackMaterial trackMaterial;
    public GameObject roadShoulder;
    /// <summary>
    /// Parallel arrays with one entry per shoulder, left shoulders first, then right. Collider
    /// entries stay null when the shoulder generator does not ask for colliders.
    /// </summary>
    public MeshFilter[] roadShoulderMeshFilter;
    public MeshRenderer[] roadShoulderMeshRenderer;
    public Mesh[] roadShoulderMesh;
    public MeshCollider[] roadShoulderCollider;
    public GameObject sidewall;
    public MeshFilter sidewallMeshFilter;
    public MeshRenderer sidewallMeshRenderer;
    public Mesh sidewallMesh;
    public GameObject extraSidewall;
    public MeshFilter extraSidewallMeshFilter;
    public MeshRenderer extraSidewallMeshRenderer;
    public Mesh extraSidewallMesh;
    /// <summary>
    /// Separate collision mesh filled through the track generator's collider builder; when null,
    /// the track collider uses the render mesh instead.
    /// </summary>
    public Mesh colliderMesh;
    #endregion


    // 钢管接口接头父物体
    private GameObject pipeHeadsObj = null;

    /// <summary>
    /// Raw copies of the track mesh taken by SaveData for LoadData; normals are not kept and are
    /// recomputed on load.
    /// </summary>
    public Vector3[] meshVert;
    public int[] meshTriangles;
    public Vector2[] meshUv;
    public Vector4[] meshTangents;

    public TrackChunkEditorBehavior chunkEditorBehavior;

    #region save/load chunk data [switching between high/low quality chunks]

    /// <summary>
    /// Saves the important raw data of the chunk
    /// </summary>
    public void SaveData() {
        // Without a mesh there is nothing to copy, and any earlier saved arrays stay as they were.
        if (trackMesh == null){
            return;
        }
        meshVert = trackMesh.vertices;
        meshUv = trackMesh.uv;
        meshTriangles = trackMesh.triangles;
        meshTangents = trackMesh.tangents;
    }

    /// <summary>
    /// Loads the stored raw track data into the meshfilter and generates the mesh for rendering
    /// </summary>
    public void LoadData() {
        // A mesh that still exists is left as it is, so LoadData only rebuilds once trackMesh has
        // been set to null.
        if (trackMesh != null) {
            return;
        }

        trackMesh = new Mesh();
        trackMesh.vertices = meshVert;
        trackMesh.uv = meshUv;
        trackMesh.triangles = meshTriangles;
        trackMesh.RecalculateNormals();
        trackMesh.RecalculateBounds();

        trackMeshFilter.sharedMesh = trackMesh;
        trackMeshCollider.sharedMesh = trackMesh;
    }
    #endregion




    /// <summary>
    /// //初始化赛道节点
    /// </summary>
    /// <param name="chunk">Line Segment的实体赛道块数据</param>
    /// <param name="pointsGenerator">里程碑实体数据</param>
    /// <param name="lastChunk">上一个赛道块其中的lineSegment</param>
    public void Init(TrackChunk chunk, TrackPointGenerator pointsGenerator, TrackChunk lastChunk, GameObject model = null) {
        this.chunk = chunk;
        // Only the track and pipe heads go under model when one is given; shoulders and walls are
        // always parented to this object's own transform. This call must come before generation
        // because it prepares the shared track builder.
        InitTrackComponents(model == null  ? gameObject : model);

        // Runs before the points are generated, since the points are taken from the interpolated
        // waypoints that the modifier may change.
        if (chunk.waypointModifier != null) {//对当前路点插值处理
            chunk.waypointModifier.Modify(chunk);
        }

        //创建里程碑
        trackPoints = pointsGenerator.GeneratePoints(chunk.interpolatedWaypoints);
        //从赛道配置文件中创建赛道材质
        trackMaterial = TrackMaterialFactory.Instance.GetMaterial(chunk.trackType);

        // With fewer than two track points no generator runs; the consume steps below still run,
        // and an empty track builder leaves the chunk's previous trackMesh in place.
        if (trackPoints.Length > 1) {
            if (chunk.trackMeshGenerator != null) {
                // Hands this chunk's existing collider mesh back to the shared builder when there
                // is one, otherwise starts a new one.
                if (colliderMesh != null) {
                    colliderMeshBuilder.ReuseMesh(colliderMesh);
                } else {
                    colliderMeshBuilder.CreateNewMesh();
                }
                // The builder is handed over before GenerateMesh, and the collider mesh is read
                // from it after generation.
                chunk.trackMeshGenerator.SetColliderMeshCollider(colliderMeshBuilder);//赛道碰撞mesh构造
                chunk.trackMeshGenerator.GenerateMesh(meshBuilder, trackPoints, trackMaterial, chunk, lastChunk);//构建赛道mesh
            }

            // Only the Default shoulder generator type is handled here. Its object count is the
            // material's left plus right shoulder entries; for example, 2 left and 1 right give 3
            // shoulder objects.
            if (chunk.roadShoulderMeshGenerator != null && chunk.roadShoulderMeshGenerator.type == RoadShoulderMeshGeneratorType.Default) {
                InitRoadShoulderComponts(trackMaterial.leftRoadShoulder.Length + trackMaterial.rightRoadShoulder.Length
                    , (chunk.roadShoulderMeshGenerator as RoadShoulderMeshGeneratorDefult).needMeshCollider);
            } else {
                // Deactivated, not destroyed, so a later Init can reuse it; the inactive state
                // also keeps the shoulder meshes from being collected below.
                if (roadShoulder != null) {//否则，进行清理
                    roadShoulder.SetActive(false);
                }
            }

            // Pipe heads are built only for the 3D default generator with a Half3D material;
            // otherwise any heads left from earlier use are hidden.
            if (chunk.trackMeshGenerator != null
                && chunk.trackMeshGenerator is TrackMeshGeneratorDefault3D
                && trackMaterial.type == TrackMaterialType.TrackMaterialType.Half3D) {
                InitPipeHeads(model == null  ? gameObject : model, chunk) ;
            } else if (pipeHeadsObj != null) {
                pipeHeadsObj.SetActive(false);
            }

            // Running outer offsets of the left and right shoulder stacks in the cross-section
            // plane. They stay zero without Default shoulders and are handed to the sidewall
            // generator's Offset.
            Vector2 offsetLeft = Vector2.zero;
            Vector2 offsetRight = Vector2.zero;

            if (chunk.roadShoulderMeshGenerator != null && chunk.roadShoulderMeshGenerator.type == RoadShoulderMeshGeneratorType.Default) {
                // this is a really ugly way to incorporate the dynamically chosen number of road shoulders,
                //  but it will work for now
                int meshBuilderCount = 0;
                // Left shoulders use builder indices 0 to L-1 and right ones continue from L,
                // matching the order in which they are collected below; for example, 2 left and 1
                // right use indices 0, 1 and 2.
                for (int i = 0; i < trackMaterial.leftRoadShoulder.Length; i++) {
                    float angle = trackMaterial.leftRoadShoulder[i].angle;
                    (chunk.roadShoulderMeshGenerator as RoadShoulderMeshGeneratorDefult).SetRoadShoulderAttribute(
                        true, offsetLeft, i);

                    // Each shoulder starts where the previous one ended. A 2-wide shoulder at 0
                    // degrees followed by a 1-wide one at 90 degrees gets offsets (0,0) and (2,0),
                    // leaving offsetLeft at (2,1).
                    offsetLeft += trackMaterial.leftRoadShoulder[i].shoulderWidth * new Vector2(Mathf.Cos(angle * Mathf
                                    .Deg2Rad), Mathf.Sin(angle * Mathf.Deg2Rad));

                    chunk.roadShoulderMeshGenerator.GenerateMesh(roadShoulderMeshBuilder[meshBuilderCount++], trackPoints,
                        trackMaterial,
                        chunk, lastChunk);
                }

                // Same accumulation for the right side; the index passed to
                // SetRoadShoulderAttribute restarts at 0, while the builder index continues from
                // the left side.
                for (int i = 0; i < trackMaterial.rightRoadShoulder.Length; i++) {
                    float angle = trackMaterial.rightRoadShoulder[i].angle;
                    (chunk.roadShoulderMeshGenerator as RoadShoulderMeshGeneratorDefult).SetRoadShoulderAttribute(
                        false,
                        offsetRight, i);

                    offsetRight += trackMaterial.rightRoadShoulder[i].shoulderWidth * new Vector2(Mathf.Cos(angle * Mathf
                                    .Deg2Rad), Mathf.Sin(angle * Mathf.Deg2Rad));

                    chunk.roadShoulderMeshGenerator.GenerateMesh(roadShoulderMeshBuilder[meshBuilderCount++], trackPoints,
                        trackMaterial,
                        chunk, lastChunk);
                }
            }

            // None and Empty sidewall types get no visible object, but a non-null generator still
            // receives the offsets and generates into the shared builder below.
            if (chunk.sidewallMeshGenerator != null && chunk.sidewallMeshGenerator.type != SidewallMeshGeneratorType.None &&
                chunk.sidewallMeshGenerator.type != SidewallMeshGeneratorType.Empty)//后面两项为空
            {
                //初始化侧边fence
                InitSideWallComponents();
            } else {
                if (sidewall != null) {
                    sidewall.SetActive(false);
                }
            }

            if (chunk.sidewallMeshGenerator != null) {
                chunk.sidewallMeshGenerator.Offset(offsetLeft, offsetRight);
                //形成侧面栅栏
                chunk.sidewallMeshGenerator.GenerateMesh(sidewallMeshBuilder, trackPoints, trackMaterial, chunk, lastChunk);
            }

            // Unlike the sidewall, the extra sidewall is generated only when its object has been
            // set up.
            if (chunk.extraSidewallMeshGenerator != null && chunk.extraSidewallMeshGenerator.type !=
                    ExtraSidewallMeshGeneratorType.None)//不是空的
            {
                InitExtraSidewallComponents();
                chunk.extraSidewallMeshGenerator.GenerateMesh(extraSidewallMeshBuilder, trackPoints, trackMaterial, chunk
                    , lastChunk);
            } else {
                if (extraSidewall != null)
                    extraSidewall.SetActive(false);
            }
        }
        #region consume/build meshes
        // The first and last point normals are given to the builder before it produces the mesh;
        // the inner check keeps that indexing within range.
        if (!meshBuilder.IsEmpty()) {
            if (trackPoints.Length > 1)
                meshBuilder.SetTrackNormalEndpoints(trackPoints[0].normal, trackPoints[trackPoints.Length - 1].normal);
            trackMesh = meshBuilder.GetMesh();
        }

        if (!colliderMeshBuilder.IsEmpty()) {
            colliderMesh = colliderMeshBuilder.GetMesh();//生成碰撞器
        }

        // Open-road materials render with otherMaterial; in both cases trackMesh and the collider
        // mesh go through AddMesh.
        if (trackMaterial.isOpenRoadMaterial) {
            AddMesh(trackMesh, trackMaterial.otherMaterial, colliderMesh);
        } else {
            AddMesh(trackMesh, trackMaterial.material, colliderMesh);
        }

        // activeSelf marks which parts this Init set up. Shoulders are collected in the same
        // left-then-right index order as they were generated, and an empty builder passes null,
        // which clears that shoulder's filter and collider.
        if (roadShoulder != null && roadShoulder.activeSelf) {
            // really ugly, but I don't know how much time I should take for it for the pilot
            for (int i = 0; i < trackMaterial.leftRoadShoulder.Length + trackMaterial.rightRoadShoulder.Length; i++) {
                if (!roadShoulderMeshBuilder[i].IsEmpty()) {
                    roadShoulderMesh[i] = roadShoulderMeshBuilder[i].GetMesh();
                    AddRoadShoulderMesh(roadShoulderMesh[i], trackMaterial.material, i);
                } else {
                    AddRoadShoulderMesh(null, trackMaterial.material, i);
                }
            }
        }

        // Same pattern for the sidewall: an empty builder leaves its filter without a mesh.
        if (sidewall != null && sidewall.activeSelf) {
            if (!sidewallMeshBuilder.IsEmpty()) {
                sidewallMesh = sidewallMeshBuilder.GetMesh();
                AddSidewallMesh(sidewallMesh, trackMaterial.material);
            } else {
                AddSidewallMesh(null, trackMaterial.material);
            }
        }

        if (extraSidewall != null && extraSidewall.activeSelf) {
            if (!extraSidewallMeshBuilder.IsEmpty()) {
                extraSidewallMesh = extraSidewallMeshBuilder.GetMesh();
                AddExtraSidewallMesh(extraSidewallMesh, trackMaterial.material);
            } else {
                AddExtraSidewallMesh(null, trackMaterial.material);
            }
        }
        #endregion
    }

    public void Init()
    {

    }

    #region initialize game object components
    /// <summary>
    /// 创建钢管对象？
    /// </summary>
    /// <param name="gameObject"></param>
    /// <param name="chunk"></param>
    private void InitPipeHeads(GameObject gameObject, TrackChunk chunk) {
        // 钢管接头为空
        if (pipeHeadsObj == null) {
            // Heads go at the chunk's first and last waypoint for each shown lane (left, center,
            // right), with separate flags for the start and the end.
            pipeHeadsObj = new GameObject("PipeHeads");
            pipeHeadsObj.transform.parent = gameObject.transform;
            pipeHeadsObj.transform.localPosition = -chunk.position;
            pipeHeadsObj.transform.localRotation = Quaternion.identity;
            pipeHeadsObj.transform.localScale = Vector3.one;

            // 转换为 TrackMeshGeneratorDefault3D 强制赛道转换
            TrackMeshGeneratorDefault3D defaultmesh = (chunk.trackMeshGenerator as TrackMeshGeneratorDefault3D);
            Mesh pipeMesh = defaultmesh.GetPipeMesh(trackMaterial.PipeHeadMesh);
            // dis is how far below each waypoint, along -normal, a head sits: half the track width
            // divided by the cosine of half of (trisCount-2)*180/trisCount degrees. With trisCount
            // 6 that is 120, halved to 60, cos 0.5, so a width of 2 gives dis 2.
            float dis = (defaultmesh.trackWidth / 2.0f) / Mathf.Cos((defaultmesh.trisCount - 2) * 180f / defaultmesh.trisCount
                / 2 * Mathf.Deg2Rad);
            TrackWaypoint first = chunk.waypoints[0];
            TrackWaypoint last = chunk.waypoints[chunk.waypoints.Length - 1];
            // Start heads look along the first waypoint's forward and end heads along the reverse
            // of the last one's, so each end's head faces into the chunk, with the waypoint normal
            // as up.
            Quaternion forwardRotation = Quaternion.LookRotation(first.forward, first.normal);
            Quaternion backwardRotation = Quaternion.LookRotation(-last.forward, last.normal);

            // Side lanes are shifted trackDis from the waypoint toward its left or right edge
            // position; the center lane sits on the waypoint itself.
            if (defaultmesh.showLeftTrack)//左道
		    {
                if (defaultmesh.showLeftTrackStartPipeHead)//起点
				{
                    CreatePipeHead("左道起点钢管接头", pipeHeadsObj, pipeMesh, chunk.position +
                        first.position + (first.positionLeft - first.position).normalized * defaultmesh.trackDis - first.normal * dis, forwardRotation,
                        trackMaterial.PipeHeadMat);
                }

                if (defaultmesh.showLeftTrackEndPipeHead)//终点
				{
                    CreatePipeHead("左道终点钢管接头", pipeHeadsObj, pipeMesh, chunk.position +
                        last.position + (last.positionLeft - last.position).normalized * defaultmesh.trackDis - last.normal * dis, backwardRotation, trackMaterial.PipeHeadMat);
                }
            }

            if (defaultmesh.showCenterTrack)//中道
		    {
                if (defaultmesh.showCenterTrackStartPipeHead)//起点
				{
                    CreatePipeHead("中道起点钢管接头", pipeHeadsObj, pipeMesh, chunk.position +
                        first.position - first.normal * dis, forwardRotation, trackMaterial.PipeHeadMat);
                }

                if (defaultmesh.showCenterTrackEndPipeHead)//终点
				{
                    CreatePipeHead("中道终点钢管接头", pipeHeadsObj, pipeMesh, chunk.position +
                        last.position - last.normal * dis, backwardRotation, trackMaterial.PipeHeadMat);
                }
            }

            if (defaultmesh.showRightTrack)//右道
		    {
                if (defaultmesh.showRightTrackStartPipeHead)//起点
				{
                    CreatePipeHead("右道起点钢管接头", pipeHeadsObj, pipeMesh, chunk.position +
                        first.position + (first.positionRight - first.position).normalized * defaultmesh.trackDis - first.normal * dis, forwardRotation,
                        trackMaterial.PipeHeadMat);
                }

                if (defaultmesh.showRightTrackEndPipeHead)//终点
				{
                    CreatePipeHead("右道终点钢管接头", pipeHeadsObj, pipeMesh, chunk.position +
                        last.position + (last.positionRight - last.position).normalized * defaultmesh.trackDis - last.normal * dis, backwardRotation, trackMaterial.PipeHeadMat);
                }
            }


        } else {
            // A reused chunk's heads are built anew at this chunk's ends.
            pipeHeadsObj.SetActive(false);
            // Deactivated first because Destroy only takes effect later in the frame; clearing the
            // field lets the recursive call take the build branch.
            Destroy(pipeHeadsObj);
            pipeHeadsObj = null;
            InitPipeHeads(gameObject, chunk);
        }
    }

    /// <summary>
    /// Each head gets its own renderer with shadows off and a MeshCollider on the Ground layer,
    /// like the track.
    /// </summary>
    private void CreatePipeHead(string name, GameObject parentObj, Mesh pipeMesh, Vector3 pos, Quaternion rot, Material mat) {
        GameObject pipeHead = new GameObject(name);
        pipeHead.transform.parent = parentObj.transform;
        // Positions include chunk.position and are set as local to pipeHeadsObj, which sits at
        // -chunk.position, so they line up with the track mesh built in the chunk's own space.
        pipeHead.transform.localPosition = pos;
        pipeHead.transform.localRotation = rot;
        pipeHead.transform.localScale = Vector3.one;

        MeshFilter pipeFilter = pipeHead.AddComponent<MeshFilter>();
        pipeFilter.mesh = pipeMesh;

        MeshRenderer pipeRender = pipeHead.AddComponent<MeshRenderer>();
        pipeRender.material = mat;

        pipeHead.layer = LayerMask.NameToLayer("Ground");
        pipeRender.castShadows = false;
        pipeHead.AddComponent<MeshCollider>();
    }

    /// <summary>
    /// Creates the Track child with a filter, a renderer and a collider on first use and
    /// reactivates it on later calls. It then prepares the shared track builder with this chunk's
    /// old mesh or a new one, so it must run before any generator writes to meshBuilder.
    /// </summary>
    private void InitTrackComponents(GameObject gameObject ) {
        if (trackObj == null) {//对象不存在
            trackObj = new GameObject("Track");
            trackObj.transform.parent = gameObject.transform;
            trackObj.transform.localPosition = Vector3.zero;
            trackObj.transform.localRotation = Quaternion.identity;
            trackObj.transform.localScale = Vector3.one;

            trackMeshFilter = trackObj.AddComponent<MeshFilter>();
            trackMeshRenderer = trackObj.AddComponent<MeshRenderer>();
            trackObj.layer = LayerMask.NameToLayer("Ground");
            trackMeshRenderer.castShadows = false;

            trackMeshCollider = trackObj.AddComponent<MeshCollider>();
        } else {//确保如果我们重用TrackChunkBehavior实例目标对象被设置为可见。
            trackObj.SetActive(true);
        }

        if (trackMesh != null) {
            meshBuilder.ReuseMesh(trackMesh);
        } else {
            meshBuilder.CreateNewMesh();
        }
    }

    /// <summary>
    /// Builds one child per shoulder under a RoadShoulder parent and keeps them across calls while
    /// the count stays the same, then prepares the static shoulder builders for this chunk's
    /// meshes.
    /// </summary>
    private void InitRoadShoulderComponts(int count, bool needCollider) {
        // A reused chunk whose material has another shoulder count builds its shoulders anew.
        if (roadShoulder != null && roadShoulderMeshFilter.Length != count) {
            roadShoulder.SetActive(false);
            Destroy(roadShoulder);
            roadShoulder = null;
        }
        //初始化 - 对象 - 第一次使用
        if (roadShoulder == null) {
            roadShoulder = new GameObject("RoadShoulder");
            roadShoulder.transform.parent = transform;
            roadShoulder.transform.localPosition = Vector3.zero;
            roadShoulder.transform.localRotation = Quaternion.identity;
            roadShoulder.transform.localScale = Vector3.one;

            roadShoulderMeshFilter = new MeshFilter[count];
            roadShoulderMeshRenderer = new MeshRenderer[count];
            // The static array is replaced only when it is too short, but its first count entries
            // get fresh builders whenever this chunk builds its children; a chunk that keeps its
            // children uses the builders already in place.
            if (roadShoulderMeshBuilder == null || roadShoulderMeshBuilder.Length < count) roadShoulderMeshBuilder = new MeshBuilder[count];
            roadShoulderMesh = new Mesh[count];
            roadShoulderCollider = new MeshCollider[count];

            for (int i = 0; i < count; ++i) {
                GameObject r = new GameObject("RoadShoulder" + (i + 1));
                r.transform.parent = roadShoulder.transform;
                r.transform.localPosition = Vector3.zero;
                r.transform.localRotation = Quaternion.identity;
                r.transform.localScale = Vector3.one;

                roadShoulderMeshFilter[i] = r.AddComponent<MeshFilter>();
                roadShoulderMeshRenderer[i] = r.AddComponent<MeshRenderer>();
                roadShoulderMeshRenderer[i].castShadows = false;
                roadShoulderMeshBuilder[i] = new MeshBuilder();

                // Without colliders the collider entries stay null and the child stays on its
                // default layer; AddRoadShoulderMesh checks for that null.
                if (needCollider) {
                    roadShoulderCollider[i] = r.AddComponent<MeshCollider>();
                    r.layer = LayerMask.NameToLayer("Ground");
                }
            }
        } else {
            roadShoulder.SetActive(true);//表示对象已被实例计数  - 必须重新设置为可见。
        }

        // Runs for new and kept children alike, so every builder in use starts from this chunk's
        // mesh at that index or from an empty new one.
        for (int i = 0; i < count; ++i) {
            if (roadShoulderMesh[i] != null) {
                roadShoulderMeshBuilder[i].ReuseMesh(roadShoulderMesh[i]);
            } else {
                roadShoulderMeshBuilder[i].CreateNewMesh();
            }
        }
    }

    /// <summary>
    /// Same create-or-reactivate pattern as the track, without a collider; the shared sidewall
    /// builder then starts from this chunk's old sidewall mesh or a new one.
    /// </summary>
    private void InitSideWallComponents() {
        if (sidewall == null) {
            sidewall = new GameObject("Sidewall");
            sidewall.transform.parent = transform;
            sidewall.transform.localPosition = Vector3.zero;
            sidewall.transform.localRotation = Quaternion.identity;

            sidewallMeshFilter = sidewall.AddComponent<MeshFilter>();
            sidewallMeshRenderer = sidewall.AddComponent<MeshRenderer>();
            sidewallMeshRenderer.castShadows = false;
        } else {
            sidewall.SetActive(true);
        }

        if (sidewallMesh != null) {
            sidewallMeshBuilder.ReuseMesh(sidewallMesh);
        } else {
            sidewallMeshBuilder.CreateNewMesh();
        }
    }

    /// <summary>
    /// Mirrors InitSideWallComponents for the extra sidewall object and its builder.
    /// </summary>
    private void InitExtraSidewallComponents() {
        if (extraSidewall == null) {
            extraSidewall = new GameObject("Extra Sidewall");
            extraSidewall.transform.parent = transform;
            extraSidewall.transform.localPosition = Vector3.zero;
            extraSidewall.transform.localRotation = Quaternion.identity;

            extraSidewallMeshFilter = extraSidewall.AddComponent<MeshFilter>();
            extraSidewallMeshRenderer = extraSidewall.AddComponent<MeshRenderer>();
            extraSidewallMeshRenderer.castShadows = false;
        } else {
            extraSidewall.SetActive(true);
        }

        if (extraSidewallMesh != null) {
            extraSidewallMeshBuilder.ReuseMesh(extraSidewallMesh);
        } else {
            extraSidewallMeshBuilder.CreateNewMesh();
        }
    }
    #endregion

    #region add meshes
    /// <summary>
    /// A missing material, whether null or destroyed by Unity's bool test, hides the track renderer
    /// while the collider is still assigned.
    /// </summary>
    private void AddMesh(Mesh mesh, Material material, Mesh colliderMesh = null) {
        trackMeshFilter.sharedMesh = mesh;

        if (material) {
            trackMeshRenderer.sharedMaterial = material;
            trackMeshRenderer.enabled = true;
        } else {
            trackMeshRenderer.enabled = false;
        }

        // Cleared first so the collider sees a change even when the same reused Mesh object is
        // assigned again.
        trackMeshCollider.sharedMesh = null;
        // Without a separate collider mesh, the track collides against its render mesh.
        if (colliderMesh == null)
        {
            trackMeshCollider.sharedMesh = mesh;
        }
        else
        {
            trackMeshCollider.sharedMesh = colliderMesh;
        }
    }

    /// <summary>
    /// Enabled first and switched off again only when the material is missing, so a renderer hidden
    /// by an earlier call is shown again.
    /// </summary>
    private void AddSidewallMesh(Mesh mesh, Material material) {
        sidewallMeshFilter.sharedMesh = mesh;

        sidewallMeshRenderer.enabled = true;
        if (material)
            sidewallMeshRenderer.sharedMaterial = material;
        else
            sidewallMeshRenderer.enabled = false;
    }

    /// <summary>
    /// The renderer check covers null entries. The collider gets the same mesh as the filter, so a
    /// null mesh clears both.
    /// </summary>
    private void AddRoadShoulderMesh(Mesh mesh, Material material, int index) {
        roadShoulderMeshFilter[index].sharedMesh = mesh;
        if (roadShoulderMeshRenderer[index] != null) {
            roadShoulderMeshRenderer[index].enabled = true;
            if (material)
                roadShoulderMeshRenderer[index].sharedMaterial = material;
            else
                roadShoulderMeshRenderer[index].enabled = false;
        }

        if (roadShoulderCollider[index] != null) {
            roadShoulderCollider[index].sharedMesh = mesh;
        }
    }

    private void AddExtraSidewallMesh(Mesh mesh, Material material) {
        extraSidewallMeshFilter.sharedMesh = mesh;

        extraSidewallMeshRenderer.enabled = true;
        if (material)
            extraSidewallMeshRenderer.sharedMaterial = material;
        else
            extraSidewallMeshRenderer.enabled = false;
    }
    #endregion





    /// <summary>
    /// Draws in the chunk's local space. Each waypoint shows a white center line to the next one, a
    /// red normal 3 units long and a blue cross-section from the left edge through the segment
    /// points to the right edge; track points show their cross-section in red.
    /// </summary>
    void OnDrawGizmosSelected() {
        if (chunk == null)
            return;

        //debugging variables

        Gizmos.matrix = transform.localToWorldMatrix;
        for (int n = 0; n < chunk.interpolatedWaypoints.Length; n++) {
            TrackWaypoint wp1 = chunk.interpolatedWaypoints[n];

            if ((n + 1) < chunk.interpolatedWaypoints.Length) {
                TrackWaypoint wp2 = chunk.interpolatedWaypoints[n + 1];
                Gizmos.color = Color.white;
                Gizmos.DrawLine(wp1.positionMiddle, wp2.positionMiddle);
            }

            Gizmos.color = Color.red;
            Gizmos.DrawLine(wp1.positionMiddle, wp1.positionMiddle + wp1.normal * 3);
            Gizmos.color = Color.blue;

            Gizmos.DrawLine(wp1.positionLeft, wp1.positionSegmentLeft);
            Gizmos.DrawLine(wp1.positionSegmentLeft, wp1.positionSegmentRight);
            Gizmos.DrawLine(wp1.positionSegmentRight, wp1.positionRight);
        }

        for (int n = 0; n < trackPoints.Length; n++) {
            Gizmos.color = Color.red;
            Gizmos.DrawLine(trackPoints[n].left, trackPoints[n].leftSegment);
            Gizmos.DrawLine(trackPoints[n].leftSegment, trackPoints[n].rightSegment);
            Gizmos.DrawLine(trackPoints[n].rightSegment, trackPoints[n].right);
        }
    }




    #region manage child game objects and components
    /// <summary>
    /// Destroys only the extra objects added through AddGameObject, skipping ones already
    /// destroyed, and empties the list; track, shoulder and wall meshes are kept for the next Init.
    /// </summary>
    public void Clear()
    {
        for (int i = 0; i < otherGameObjects.Count; i++) {
            if (otherGameObjects[i])
                Destroy(otherGameObjects[i]);
        }
        otherGameObjects.Clear();
    }

    /// <summary>
    /// Reparents the object under this chunk so it moves and deactivates with it, and records it
    /// for Clear.
    /// </summary>
    public void AddGameObject(GameObject go) {
        go.transform.parent = transform;
        otherGameObjects.Add(go);
    }

    /// <summary>
    /// Adds a new GroundWave to the Track child on every call, so trackObj must already exist from
    /// an earlier Init.
    /// </summary>
    public void AddGroundWave(Camera mainCamera) {
        trackObj.AddComponent<GroundWave>().SetMainCamera(mainCamera);
    }
    #endregion

    /// <summary>
    /// Lets the chunk's material update itself each frame once Init has set it.
    /// </summary>
    public void Update()
    {
        if (trackMaterial != null) {
            trackMaterial.DynamicMaterial();
        }
    }
}
