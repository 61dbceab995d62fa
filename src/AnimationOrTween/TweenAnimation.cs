using UnityEngine;
using AnimationOrTween;
using System;

namespace AnimationOrTween
{
    /// <summary>
    /// Input events that can trigger a tween.
    /// </summary>
    public enum Trigger
    {
        OnClick,
        /// <summary>
        /// Hover over the specified targets.
        /// </summary>
        OnHover,
        /// <summary>
        /// Press the specified targets.
        /// </summary>

        OnPress,
        /// <summary>
        /// Hover over these objects activating the targets.
        /// </summary>

        OnHoverTrue,
        /// <summary>
        /// Hover over these objects deactivating the targets.
        /// </summary>

        OnHoverFalse,
        /// <summary>
        /// Press these objects, activating the targets.
        /// </summary>

        OnPressTrue,
        /// <summary>
        /// Press these objects, deactivating the targets.
        /// </summary>

        OnPressFalse,
        /// <summary>
        /// Select these objects, activating the targets.
        /// </summary>

        OnActivate,

        /// <summary>
        /// Select these objects, activating the targets.
        /// </summary>

        OnActivateTrue,

        /// <summary>
        /// Select these objects, deactivating the targets.
        /// </summary>

        OnActivateFalse,

        /// <summary>
        /// Double-click on these objects activating the targets.
        /// </summary>

        OnDoubleClick,

        /// <summary>
        /// Select these objects activating the targets.
        /// </summary>

        OnSelect,

        /// <summary>
        /// Select these objects activating the targets.
        /// </summary>

        OnSelectTrue,

        /// <summary>
        /// Select these objects deactivating the targets.
        /// </summary>

        OnSelectFalse
    }

    /// <summary>
    /// Play direction; Toggle reverses the current direction.
    /// </summary>
    public enum Direction
    {
        Forward = 1,
        Toggle = 0,
        Reverse = -1

    }

    /// <summary>
    /// Disable the target after the tween finishes in the given direction, or never.
    /// </summary>
    public enum DisableCondition
    {
        DisableAfterReverse = -1,
        DoNotDisable = 0,
        DisableAfterForward = 1
    }

    /// <summary>
    /// What to do if the target is disabled when play is requested.
    /// </summary>
    public enum EnableCondition
    {
        DoNothing = 0,
        EnableThenPlay = 1,
        IgnoreDisabledState = 2
    }
}
