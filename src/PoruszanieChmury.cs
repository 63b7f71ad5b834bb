using UnityEngine;

//przesuwa chmure powoli w bok; za prawa krawedzia nieba wraca na lewa krawedz
public class PoruszanieChmury : MonoBehaviour {

	//krawedzie nieba ustawiane przez LogikaSceny przed utworzeniem chmur
	public static float lewaKrawedzNieba;
	public static float prawaKrawedzNieba;

	public float predkosc = 1.0f;

	void Update () {
		Vector3 pozycja = transform.position;
		pozycja.x += predkosc * Time.deltaTime;
		if (pozycja.x > prawaKrawedzNieba) {
			pozycja.x = lewaKrawedzNieba;
		}
		transform.position = pozycja;
	}
}
