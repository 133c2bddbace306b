/*
 * Base class for extra sidewall geometry on a track chunk. The public GenerateMesh compares this
 * generator with the previous chunk's generator. When they differ, it calls the old one's end
 * hook, then the new one's start hook, and finally the protected per-chunk GenerateMesh. All three
 * hooks and Serialize are empty here, so the base class adds no geometry.
 */
using UnityEngine;

public class ExtraSidewallMeshGenerator : IDataSerializable {

    public ExtraSidewallMeshGeneratorType type = ExtraSidewallMeshGeneratorType.None;

    public ExtraSidewallMeshGenerator(ExtraSidewallMeshGeneratorType type) {
        this.type = type;
    }

    public void GenerateMesh(MeshBuilder builder, TrackPoint[] trackPoints, TrackMaterial trackMaterial, TrackChunk chunk, TrackChunk lastChunk) {
        // A null lastChunk leaves lastType null, so only the start hook runs, and it receives
        // null.
        ExtraSidewallMeshGenerator lastType = null;
        if (lastChunk != null) lastType = lastChunk.extraSidewallMeshGenerator;
        ExtraSidewallMeshGenerator newType = this;
        // The two generators are compared by reference, so two separate instances with the same
        // type value still trigger both hooks.
        if (lastType != newType) {
            // The old generator's end hook runs first and is given the new generator. The start
            // hook then receives the old one.
            if (lastType != null) lastType.OnEndGeneratorType(newType, builder, trackPoints, trackMaterial, chunk);
            newType.OnStartGeneratorType(lastType, builder, trackPoints, trackMaterial, chunk);
        }
        // Runs for every chunk, whether or not the generator changed.
        GenerateMesh(builder, trackPoints, trackMaterial, chunk);
    }

    protected virtual void OnStartGeneratorType(ExtraSidewallMeshGenerator lastSidewallMeshGenerator, MeshBuilder builder, TrackPoint[] trackPoints, TrackMaterial trackMaterial, TrackChunk chunk) {

    }

    protected virtual void OnEndGeneratorType(ExtraSidewallMeshGenerator newSidewallMeshGenerator, MeshBuilder builder, TrackPoint[] trackPoints, TrackMaterial trackMaterial, TrackChunk chunk) {
    }

    protected virtual void GenerateMesh(MeshBuilder builder, TrackPoint[] trackPoints, TrackMaterial trackMaterial, TrackChunk chunk) {

    }

    public virtual void Serialize(DataSerializer dataSerializer) {
    }

}
