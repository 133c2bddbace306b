/*
 * Mirrors one BuildLightmapInfo entry as a record inside BuildInfoData.buildLightmapInfo, which is
 * built through the generic default factory; Serialize passes the three fields by ref under keys
 * equal to their names.
 */
using UnityEngine;

/// <summary>
/// Lightmap of one renderer of a building.
/// </summary>
public class BuildLightmapInfoData : IDataSerializable
{
    [DataSerializable]
    public int renderInd;

    [DataSerializable]
    public int lightmapIndex;

    [DataSerializable]
    public Vector4 lightmapScaleOffset;

    public void Serialize(DataSerializer dataSerializer)
    {
        dataSerializer.Serialize("renderInd", ref renderInd);
        dataSerializer.Serialize("lightmapIndex", ref lightmapIndex);
        dataSerializer.Serialize("lightmapScaleOffset", ref lightmapScaleOffset);
    }
}
