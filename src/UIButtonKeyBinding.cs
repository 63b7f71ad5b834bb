/*
 * Lets a key act like pressing and clicking this object by sending OnPress and OnClick messages to
 * its components.
 */
using UnityEngine;

/// <summary>
/// Simple script that allows you to hook up a specific key code to execute the OnPress(true/false) and OnClick() functions.
/// </summary>

[AddComponentMenu("Game/UI/Button Key Binding")]
public class UIButtonKeyBinding : MonoBehaviour
{
	/// <summary>
	/// The key that will trigger the button.
	/// </summary>

	public KeyCode keyCode;

	/// <summary>
	/// Watch for the specified key press.
	/// </summary>

	void Update ()
	{
		// Keys are ignored while NGUI input has focus, so typing does not press the button.
		if (!UICamera.inputHasFocus)
		{
			// No key assigned, just bail out
			if (keyCode == KeyCode.None) return;

			// Track key press events
			if (Input.GetKeyDown(keyCode))
			{
				SendMessage("OnPress", true, SendMessageOptions.DontRequireReceiver);
			}

			// Release sends OnPress(false) before OnClick, matching the order of a pointer click.
			if (Input.GetKeyUp(keyCode))
			{
				SendMessage("OnPress", false, SendMessageOptions.DontRequireReceiver);
				SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
			}
		}
	}
}
