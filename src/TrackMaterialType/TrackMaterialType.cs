namespace TrackMaterialType
{
    /// <summary>
    /// The look of a road chunk; each has its row in the track config file.
    /// </summary>
    public enum TrackMaterialType
    {
        常规,
        Half3D
    }
}
