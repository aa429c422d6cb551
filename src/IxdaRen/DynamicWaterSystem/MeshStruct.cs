/*
 * Groups a mesh's triangle, vertex, normal, tangent, UV and color arrays; sequential layout keeps
 * the fields in declared order.
 */
using System.Runtime.InteropServices;
using UnityEngine;

namespace IxdaRen.DynamicWaterSystem {
    [StructLayout(LayoutKind.Sequential)]
    internal struct MeshStruct {
        public int[] Triangles;
        public Vector3[] Vertices;

        public Vector3[] Normals;
        public Vector4[] Tangents;
        public Vector2[] UV;
        public Color32[] Colors32;
    }
}
