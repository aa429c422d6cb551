/*
 * Read-only flags that control normal and tangent generation for the water mesh.
 */
namespace IxdaRen.DynamicWaterSystem {
    public interface IDynamicWaterMeshSettings {
        bool CalculateNormals { get; }
        bool UseFastNormals { get; }
        bool SetTangents { get; }
    }
}
