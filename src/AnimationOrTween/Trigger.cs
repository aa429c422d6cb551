namespace AnimationOrTween {
    /// <summary>
    /// Play style used by tween animations.
    /// </summary>

    public enum Trigger {
        /// <summary>
        /// The True and False forms fire for only one edge of the event; the plain forms fire for
        /// both.
        /// </summary>
        OnClick,
        OnHover,
        OnPress,
        OnHoverTrue,
        OnHoverFalse,
        OnPressTrue,
        OnPressFalse,
        OnActivate,
        OnActivateTrue,
        OnActivateFalse,
        OnDoubleClick,
        OnSelect,
        OnSelectTrue,
        OnSelectFalse,
    }
}
