/*
 * Simulates wind that wanders near a random centre direction and strength. A coroutine nudges both
 * every 0.1 s, clamps them to a band around that centre, and pushes the result to an indicator, a
 * label and the public wektorWiatru. Calling wylosujNowyWiatr moves the centre while the coroutine
 * keeps running.
 */
using UnityEngine;
using System.Collections;

public class Wiatr : MonoBehaviour {
	
	public UILabel tekstWiatru;
	public GameObject wskaznikWiatru;
	
	float katObrotu;
	float silaWiatru;
	
	float maksymalnyKatObrotu;
	float minimalnyKatObrotu;
	private const float deltaKata = 4;
	
	float maksymalnaSilaWiatru;
	float minimalnaSilawiatru;
	private const float deltaSily = 0.3f;
	
	public Vector2 wektorWiatru;

	void Start () {
		wylosujNowyWiatr();
		StartCoroutine("przeliczWiatr");
	}
	
	
	
	public void wylosujNowyWiatr () {
		// Integer Random.Range excludes its maximum, so the angle is 0–359° and the strength
		// 0.0–3.9 m/s.
		katObrotu = Random.Range (0, 360);
		silaWiatru = Random.Range (0, 40);
		silaWiatru /= 10;
		
		maksymalnyKatObrotu = katObrotu + deltaKata;
		minimalnyKatObrotu = katObrotu - deltaKata;
		
		maksymalnaSilaWiatru = silaWiatru + deltaSily;
		minimalnaSilawiatru = silaWiatru - deltaSily;
		if (minimalnaSilawiatru < 0) {
			minimalnaSilawiatru = 0;
		}
	}
	
	
	
	public static Vector2 obrocWector (Vector2 v, float angle) {
		float sin = Mathf.Sin(angle*Mathf.Deg2Rad);
		float cos = Mathf.Cos(angle*Mathf.Deg2Rad);
	
		float tx = v.x;
		float ty = v.y;
		v.x = (cos * tx) - (sin * ty);
		v.y = (cos * ty) + (sin * tx);
		return v;
	}
	
	
	
	IEnumerator przeliczWiatr () {
		while (true) {
			// Each step moves the angle by up to ±2° and the strength by up to ±0.15 m/s. Clamping
			// keeps the wind within 4° and 0.3 m/s of the centre, and the strength never goes
			// below 0.
			katObrotu += Random.Range (0.0f, deltaKata) - deltaKata / 2.0f;
			silaWiatru += Random.Range (0.0f, deltaSily) - deltaSily / 2.0f;
			
			if (katObrotu > maksymalnyKatObrotu) {
				katObrotu = maksymalnyKatObrotu;
			}
			else if (katObrotu < minimalnyKatObrotu) {
				katObrotu = minimalnyKatObrotu;
			}
			
			if (silaWiatru > maksymalnaSilaWiatru) {
				silaWiatru = maksymalnaSilaWiatru;
			}
			else if (silaWiatru < minimalnaSilawiatru) {
				silaWiatru = minimalnaSilawiatru;
			}
			
			silaWiatru = Mathf.Round(silaWiatru * 10) / 10;
			
			if (wskaznikWiatru != null) {
				wskaznikWiatru.transform.eulerAngles = new Vector3(0, 0, katObrotu);
			}
			if (tekstWiatru != null) {
				// A float 2 prints as "2", so whole values get ".0" appended.
				if (silaWiatru == Mathf.Round(silaWiatru)){
					tekstWiatru.text = silaWiatru + ".0 m/s";
				}
				else {
					tekstWiatru.text = silaWiatru + " m/s";
				}
			}
			
			// For example, 90° at 1.5 m/s gives about (0, 1.5).
			wektorWiatru.x = Mathf.Cos(katObrotu*Mathf.Deg2Rad);
			wektorWiatru.y = Mathf.Sin(katObrotu*Mathf.Deg2Rad);
			wektorWiatru *= silaWiatru;
			
			yield return new WaitForSeconds(0.1f);
		}
	}
	
}
