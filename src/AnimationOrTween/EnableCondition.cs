namespace AnimationOrTween {
    /// <summary>
    /// Condition to be used when enabling and playing back the tweener.
    /// </summary>

    public enum EnableCondition {
        /// <summary>
        /// Do not do anything.
        /// </summary>

        DoNothing = 0,

        /// <summary>
        /// Enable thyself object then play.
        /// </summary>

        EnableThenPlay = 1,

        /// <summary>
        /// In standalone builds of your game it's possible to click on a collider
        /// and then drag the cursor away. This is considered a valid click by Unity.
        /// As such, to prevent this, the game object must be enabled on press, and Unity
        /// will then send an OnClick(). However OnClick() will be sent even if the game
        /// object was disabled in OnPress() -- it will just be re-enabled right away
        /// with no visible effect. The solution is to check the enabled
        /// state in OnClick(), and prevent further actions if the object is disabled.
        /// Note, however, that now that the OnClick is also sent the second time around,
        /// it will reverse play the TweenPosition.
        /// </summary>

        IgnoreDisabledState = 2,
    }
}
