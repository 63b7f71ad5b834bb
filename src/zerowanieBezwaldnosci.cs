using UnityEngine;

public class zerowanieBezwaldnosci : MonoBehaviour {

	// Use this for initialization
	void Start () {
		this.rigidbody2D.inertia = 0.03f;
	}

}
