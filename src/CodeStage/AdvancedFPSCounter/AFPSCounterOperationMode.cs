/*
 * Byte-backed set of three operation modes, numbered zero through two in declared order.
 */
namespace CodeStage.AdvancedFPSCounter {
    public enum AFPSCounterOperationMode : byte {
        Disabled,
        Background,
        Normal
    }
}
