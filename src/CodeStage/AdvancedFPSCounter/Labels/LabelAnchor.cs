/*
 * Byte-backed set of four corner anchors, numbered zero through three in declared order.
 */
namespace CodeStage.AdvancedFPSCounter.Labels {
    public enum LabelAnchor : byte {
        UpperLeft,
        UpperRight,
        LowerLeft,
        LowerRight
    }
}
