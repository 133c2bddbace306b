using System;
using UnityEngine;

/// <summary>
/// One scenery object of the build layer: its prefab name, pose, moving part and lightmaps.
/// </summary>
[Serializable]
public class BuildInfo
{
    public string buildName;
    public Vector3 localPosition;
    public Quaternion localRotation;
    public Vector3 localScale;
    public BuildComponentInfo buildCompInfo;
    public BuildLightmapInfo[] buildLightmapInfo;
}
