namespace AnimationOrTween {
    /// <summary>
    /// Condition used for automatically disabling the tween when it's playback is complete.
    /// </summary>

    public enum DisableCondition {
        /// <summary>
        /// Sign matches Direction: negative for reverse, positive for forward, zero to keep
        /// enabled.
        /// </summary>
        DisableAfterReverse = -1,
        DoNotDisable = 0,
        DisableAfterForward = 1,
    }
}
