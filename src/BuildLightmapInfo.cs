using System;
using UnityEngine;

/// <summary>
/// A renderer's lightmap of a scenery object.
/// </summary>
[Serializable]
public class BuildLightmapInfo
{
    public int renderInd;
    public int lightmapIndex;
    public Vector4 lightmapScaleOffset;
}
