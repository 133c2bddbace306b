using UnityEngine;

/// <summary>
/// How chunks of one track type look: materials, road shoulders, the pipe heads of pipe roads,
/// the path resolution, and the scrolling of the water texture.
/// </summary>
public class TrackMaterial
{
    public TrackMaterialType.TrackMaterialType type;
    public Material material;
    public Material otherMaterial;
    public bool isOpenRoadMaterial;
    public int WAYPOINT_INTERPOLATION_RESOLUTION = 8;
    public RoadShoulderInfo[] leftRoadShoulder = new RoadShoulderInfo[0];
    public RoadShoulderInfo[] rightRoadShoulder = new RoadShoulderInfo[0];
    public Mesh PipeHeadMesh;
    public Material PipeHeadMat;
    public Vector2 scrollSpeed;

    /// <summary>Scrolls the textures with the game time, so calling it more than once a frame changes nothing.</summary>
    public void DynamicMaterial()
    {
        if (material)
            material.mainTextureOffset = scrollSpeed * Time.time;
        if (otherMaterial)
            otherMaterial.mainTextureOffset = scrollSpeed * Time.time;
    }
}
