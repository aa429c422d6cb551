namespace IxdaRen.DynamicWaterSystem {
    /// <summary>
    /// The water solver named by IDynamicWaterSettings; nothing calls it.
    /// </summary>
    public class DynamicWaterSolver {
    }
}
