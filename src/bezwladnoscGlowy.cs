/*
 * Sets this object's 2D rigidbody rotational inertia to 1.1 at start.
 */
using UnityEngine;

public class bezwladnoscGlowy : MonoBehaviour {

	void Start () {
		this.rigidbody2D.inertia = 1.1f;
	}

}
