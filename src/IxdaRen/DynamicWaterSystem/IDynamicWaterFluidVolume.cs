/*
 * Adds the volume's transform, size, density and collider to water-level sampling, plus a splash
 * call that takes a center, radius and force.
 */
using UnityEngine;

namespace IxdaRen.DynamicWaterSystem {
    public interface IDynamicWaterFluidVolume : IDynamicWaterFieldState {
        Transform transform { get; }
        Vector2 Size { get; }
        float Density { get; }
        BoxCollider Collider { get; }
        void CreateSplash(Vector3 center, float radius, float force);
    }
}
