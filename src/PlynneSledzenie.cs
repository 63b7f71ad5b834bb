using UnityEngine;

public class PlynneSledzenie : MonoBehaviour {

	public Transform target;
	public float srodekSledzeniaX = 0.4f;
	public float srodekSledzeniaY = 0.55f;
	public float dampTime = 0.08f;
	private Vector3 velocity = Vector3.zero;
	

	void Start()
	{
	camera.transparencySortMode = TransparencySortMode.Orthographic;
	}
	
	void LateUpdate ()
	{
		//sprawdzajac co dokoladnie robi style smot damp zrozumiano ze ona fizycznie nie przestawiaa samej kamery a przesuwa rozdzielczość powiedziano ze jest to celowe
		//dlatego potrzebujemy akecji w late update bo jezeli kamera sie przetasuje w kolejce to nie brzechodzi to genialne podejscie

		if (!target)
		{
			velocity = Vector3.zero;
			Vector3 point2 = transform.position;
			point2.Set(0, 0, transform.position.z);
			transform.position = point2;
			return;
		}

		Vector3 point = camera.WorldToViewportPoint(target.position);
		
		point.x = srodekSledzeniaX;
		point.y = srodekSledzeniaY;

		Vector3 delta = target.position - camera.ViewportToWorldPoint(point);
		Vector3 destination = transform.position + delta;
		transform.position = Vector3.SmoothDamp (transform.position, destination, ref velocity, dampTime);
	}
}
