using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Collects rows of vertices, each row joined to the one before by quads, and writes them into a
/// new or reused mesh.
/// </summary>
public class MeshBuilder
{
    Mesh mesh;
    List<Vector3> vertices = new List<Vector3>();
    List<Vector2> uv = new List<Vector2>();
    List<int> triangles = new List<int>();
    int lastRowStart;
    int lastRowLength;
    int firstRowLength;
    bool pinNormals;
    Vector3 startNormal;
    Vector3 endNormal;

    public void ReuseMesh(Mesh mesh)
    {
        this.mesh = mesh;
        vertices.Clear();
        uv.Clear();
        triangles.Clear();
        lastRowLength = firstRowLength = 0;
        pinNormals = false;
    }

    public void CreateNewMesh()
    {
        ReuseMesh(new Mesh());
    }

    public bool IsEmpty()
    {
        return triangles.Count == 0;
    }

    /// <summary>The first and the last row get these normals, so neighbouring chunks shade alike at their seam.</summary>
    public void SetTrackNormalEndpoints(Vector3 start, Vector3 end)
    {
        pinNormals = true;
        startNormal = start;
        endNormal = end;
    }

    /// <summary>
    /// Adds a row (u across it, v given); with connect it is joined to the previous row of the
    /// same length, facing the side from which the rows run left to right and away.
    /// </summary>
    public void AddRow(Vector3[] points, float v, bool connect)
    {
        int start = vertices.Count;
        for (int i = 0; i < points.Length; i++)
        {
            vertices.Add(points[i]);
            uv.Add(new Vector2(points.Length > 1 ? i / (float)(points.Length - 1) : 0f, v));
        }
        if (connect && lastRowLength == points.Length)
        {
            for (int i = 0; i < points.Length - 1; i++)
            {
                int a = lastRowStart + i, c = start + i;
                triangles.AddRange(new[] { a, c, a + 1, a + 1, c, c + 1 });
            }
        }
        if (start == 0)
            firstRowLength = points.Length;
        lastRowStart = start;
        lastRowLength = points.Length;
    }

    public Mesh GetMesh()
    {
        mesh.triangles = new int[0];
        mesh.vertices = vertices.ToArray();
        mesh.uv = uv.ToArray();
        mesh.triangles = triangles.ToArray();
        mesh.RecalculateNormals();
        if (pinNormals)
        {
            Vector3[] normals = mesh.normals;
            for (int i = 0; i < firstRowLength; i++) normals[i] = startNormal;
            for (int i = lastRowStart; i < lastRowStart + lastRowLength; i++) normals[i] = endNormal;
            mesh.normals = normals;
        }
        mesh.RecalculateBounds();
        return mesh;
    }
}
