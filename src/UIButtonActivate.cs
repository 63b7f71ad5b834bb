/*
 * On click, sets the target object active or inactive per state; with no target nothing happens.
 */
using UnityEngine;

/// <summary>
/// Simple script that will activate the specified target game object on click.
/// </summary>

[AddComponentMenu("NGUI/Interaction/Button Activate")]
public class UIButtonActivate : MonoBehaviour
{
	public GameObject target;
	public bool state = true;

	void OnClick () { if (target != null) NGUITools.SetActive(target, state); }
}
