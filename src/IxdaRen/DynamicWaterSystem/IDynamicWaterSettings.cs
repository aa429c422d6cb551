/*
 * Combines field sampling and fluid-volume access with grid, solver, mesh and obstruction settings
 * and with resolution and speed limits. IDynamicWaterFluidVolume already extends
 * IDynamicWaterFieldState, so an implementer provides the water-level members only once.
 */
using UnityEngine;

namespace IxdaRen.DynamicWaterSystem {
    public interface IDynamicWaterSettings : IDynamicWaterFieldState, IDynamicWaterFluidVolume {
        Vector2Int GridSize { get; }
        float NodeSize { get; }
        DynamicWaterSolver Solver { get; }

        bool CalculateNormals { get; }
        bool UseFastNormals { get; }
        bool SetTangents { get; }
        bool UseObstructions { get; }
        int ObstructionDataErosion { get; }
        bool MeshBakeObstructionData { get; }

        int MaxResolution();
        float MaxSpeed();
        BoxCollider PlaneCollider { get; }
    }
}
