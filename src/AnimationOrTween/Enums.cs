namespace AnimationOrTween
{
    /// <summary>
    /// Signed values give the play direction: -1 reverse, 0 toggle, 1 forward.
    /// </summary>
    [DoNotObfuscateNGUI]
    public enum Direction
    {
        Reverse = -1,
        Toggle = 0,
        Forward = 1,
    }

    /// <summary>
    /// What the condition has to be to make it so that the player gets disabled.
    /// </summary>

    [DoNotObfuscateNGUI]
    public enum DisableCondition
    {
        /// <summary>
        /// Uses the same signs as Direction, so it can be matched against the direction just
        /// played.
        /// </summary>
        DisableAfterReverse = -1,
        DoNotDisable = 0,
        DisableAfterForward = 1,
    }

    /// <summary>
    /// What the condition has to be to make it so that the player gets enabled.
    /// </summary>

    [DoNotObfuscateNGUI]
    public enum EnableCondition
    {
        /// <summary>
        /// Sets what happens to a disabled target when play is triggered.
        /// </summary>
        DoNothing,
        EnableThenPlay,
        IgnoreDisabledState,
    }

    [DoNotObfuscateNGUI]
    public enum Trigger
    {
        /// <summary>
        /// Input events that can start a tween or animation.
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

namespace UnityStandardAssets.Water
{
    /// <summary>
    /// Numeric values rise with quality, so tiers can be compared as numbers.
    /// </summary>
    public enum WaterQuality
    {
        High = 2,
        Medium = 1,
        Low = 0
    }
}
