// Stand-in for the Unity engine: assets (TextAsset, Sprite, Material, Mesh, RuntimeAnimatorController), blank but keeping their values.
using System;
using System.Text;

namespace UnityEngine
{
    /// <summary>
    /// Imitates Unity's asset classes: a TextAsset decodes its bytes as UTF-8, and a Mesh stores
    /// copies of its arrays, checks triangle indices against its vertices and recomputes bounds
    /// when triangles are set.
    /// </summary>
    public class TextAsset : Object
    {
        byte[] m_Bytes = new byte[0];
        internal TextAsset() { }
        internal TextAsset(byte[] bytes) { m_Bytes = bytes; }
        public string text => Encoding.UTF8.GetString(m_Bytes).TrimStart('\uFEFF');
    }

    public class Sprite : Object { }
    public class RuntimeAnimatorController : Object { }

    public class Material : Object
    {
        internal Material() { }
        public Material(Material source) { name = source.name; mainTextureOffset = source.mainTextureOffset; }
        public Vector2 mainTextureOffset { get; set; }
    }

    public sealed class Mesh : Object
    {
        Vector3[] m_Vertices = new Vector3[0], m_Normals = new Vector3[0];
        Vector2[] m_Uv = new Vector2[0];
        int[] m_Triangles = new int[0];
        public Mesh() { }
        public Vector3[] vertices { get => (Vector3[])m_Vertices.Clone(); set => m_Vertices = (Vector3[])(value ?? new Vector3[0]).Clone(); }
        public Vector3[] normals { get => (Vector3[])m_Normals.Clone(); set => m_Normals = (Vector3[])(value ?? new Vector3[0]).Clone(); }
        public Vector2[] uv { get => (Vector2[])m_Uv.Clone(); set => m_Uv = (Vector2[])(value ?? new Vector2[0]).Clone(); }
        /// <summary>
        /// In this stub tangents are always empty and cannot be set, unlike Unity, where assigned
        /// tangents are read back.
        /// </summary>
        public Vector4[] tangents => new Vector4[0];
        public int[] triangles
        {
            get => (int[])m_Triangles.Clone();
            set
            {
                foreach (int i in value ?? new int[0])
                    if (i < 0 || i >= m_Vertices.Length) throw new ArgumentException("Mesh.triangles: index " + i + " is out of bounds.");
                m_Triangles = (int[])(value ?? new int[0]).Clone();
                RecalculateBounds();
            }
        }
        public Bounds bounds { get; set; }

        /// <summary>Each vertex gets the normalized sum of its triangles' normals (Cross(b-a, c-a), as Unity's clockwise front faces).</summary>
        public void RecalculateNormals()
        {
            var n = new Vector3[m_Vertices.Length];
            for (int t = 0; t + 2 < m_Triangles.Length; t += 3)
            {
                int a = m_Triangles[t], b = m_Triangles[t + 1], c = m_Triangles[t + 2];
                Vector3 f = Vector3.Cross(m_Vertices[b] - m_Vertices[a], m_Vertices[c] - m_Vertices[a]);
                n[a] += f; n[b] += f; n[c] += f;
            }
            for (int i = 0; i < n.Length; i++) n[i] = n[i].normalized;
            m_Normals = n;
        }

        public void RecalculateBounds()
        {
            if (m_Vertices.Length == 0) { bounds = new Bounds(Vector3.zero, Vector3.zero); return; }
            Vector3 min = m_Vertices[0], max = m_Vertices[0];
            foreach (Vector3 v in m_Vertices) { min = Vector3.Min(min, v); max = Vector3.Max(max, v); }
            var b = new Bounds(); b.SetMinMax(min, max); bounds = b;
        }
    }
}
