/*
 * Extends UIButtonColor with an enabled state held in the collider's enabled flag. A disabled
 * button ignores hover and press and is tinted disabledColor; setting isEnabled toggles the
 * collider and tweens the color.
 */
using UnityEngine;

/// <summary>
/// Button-like UI Widget includes additional state for disabled and handling for sprite-based buttons.
/// </summary>

[AddComponentMenu("NGUI/Interaction/Button")]
public class UIButton : UIButtonColor
{
	public Color disabledColor = Color.grey;

	override protected void OnEnable ()
	{
		if (isEnabled)
		{
			base.OnEnable();
		}
		else
		{
			UpdateColor(false, true);
		}
	}

	/// <summary>
	/// Don't react on hover unless the button is enabled.
	/// </summary>

	override public void OnHover (bool isOver) { if (isEnabled) base.OnHover(isOver); }

	/// <summary>
	/// Don't react on press unless the button is enabled.
	/// </summary>

	override public void OnPress (bool isPressed) { if (isEnabled) base.OnPress(isPressed); }

	/// <summary>
	/// Whether the button is currently enabled. A disabled button will have a gray sprite instead of the normal one.
	/// </summary>

	public bool isEnabled
	{
		get
		{
			// With no collider the button reports disabled, and the setter does nothing.
			Collider col = collider;
			return col && col.enabled;
		}
		set
		{
			Collider col = collider;
			if (!col) return;

			if (col.enabled != value)
			{
				col.enabled = value;
				UpdateColor(value, false);
			}
		}
	}

	/// <summary>
	/// Update the button's visible state.
	/// </summary>

	public void UpdateColor (bool shouldBeEnabled, bool immediate)
	{
		// Tweens tweenTarget to defaultColor or disabledColor over 0.15 s, running Init once first
		// if needed. immediate snaps the color and stops the tween; without a tweenTarget nothing
		// changes.
		if (tweenTarget)
		{
			if (!mStarted)
			{
				mStarted = true;
				Init();
			}

			Color c = shouldBeEnabled ? defaultColor : disabledColor;
			TweenColor tc = TweenColor.Begin(tweenTarget, 0.15f, c);
	
			if (immediate)
			{
				tc.color = c;
				tc.enabled = false;
			}
		}
	}
}
