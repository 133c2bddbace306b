/*
 * Holds one entry of BuildGroupData.builds: BuildGroup.SerializeBuilds fills it from a BuildInfo
 * through BuildGroupTransition.TransBuildInfoData, and TransBuildGroup reads it back through
 * TransBuildInfo. Serialize hands each field by ref to the DataSerializer under a key equal to its
 * name.
 */
using UnityEngine;

/// <summary>
/// Record of one building: its name, local transform, moving part and lightmaps.
/// </summary>
public class BuildInfoData : IDataSerializable
{
    [DataSerializable]
    public string buildName;

    [DataSerializable]
    public Vector3 localPosition;

    [DataSerializable]
    public Quaternion localRotation;

    [DataSerializable]
    public Vector3 localScale;

    [DataSerializable(factory = typeof(BuildComponentFactory))]
    public BuildComponentInfoData buildCompInfo;

    [DataSerializable(factory = typeof(DefaultDataSerializableFactory<BuildLightmapInfoData>))]
    public BuildLightmapInfoData[] buildLightmapInfo;

    public void Serialize(DataSerializer dataSerializer)
    {
        dataSerializer.Serialize("buildName", ref buildName);
        dataSerializer.Serialize("localPosition", ref localPosition);
        dataSerializer.Serialize("localRotation", ref localRotation);
        dataSerializer.Serialize("localScale", ref localScale);
        // Nested records name a factory both in the field's attribute and in this call, and the
        // two name the same factory here.
        dataSerializer.Serialize("buildCompInfo", ref buildCompInfo, BuildComponentFactory.Instance);
        dataSerializer.Serialize("buildLightmapInfo", ref buildLightmapInfo, DefaultDataSerializableFactory<BuildLightmapInfoData>.Instance);
    }
}
