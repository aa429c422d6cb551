namespace AnimationOrTween {
    /// <summary>
    /// Tween or animation's playback direction.
    /// </summary>

    public enum Direction {
        /// <summary>
        /// Play in reverse from end to beginning.
        /// </summary>

        Reverse = -1,

        /// <summary>
        /// Play back and forth from one end to the other.
        /// </summary>

        Toggle = 0,

        /// <summary>
        /// Play from beginning to end.
        /// </summary>

        Forward = 1,
    }
}
