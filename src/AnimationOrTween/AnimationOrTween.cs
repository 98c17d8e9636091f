using UnityEngine;

namespace AnimationOrTween
{
/// <summary>
/// What to do when the current state becomes the desired state.
/// </summary>

public enum EnableCondition
{
	DoNothing,
	EnableThenPlay,
	IgnoreDisabledState,
}

/// <summary>
/// What to do when the tweening has finished.
/// </summary>

public enum DisableCondition
{
	/// <summary>
	/// The signs line up with Direction, where -1 is reverse and 1 is forward.
	/// </summary>
	DisableAfterReverse = -1,
	DoNotDisable = 0,
	DisableAfterForward = 1,
}

/// <summary>
/// Animation direction in relation to the current state.
/// </summary>

public enum Direction
{
	Reverse = -1,
	/// <summary>
	/// Toggle is 0, so it stays apart from the signed directions.
	/// </summary>
	Toggle = 0,
	Forward = 1,
}

/// <summary>
/// How the animation will react to events such as OnClick, OnHover, etc.
/// </summary>

public enum Trigger
{
	OnClick,
	OnHover,
	OnPress,
	/// <summary>
	/// The True and False variants react only to that state, while the plain triggers react to
	/// both.
	/// </summary>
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
