/*
 * Turns this object's 2D collisions into landing events for the vehicle controller. On entry it
 * reports each collision with its relative speed, then passes the distance from the hill start of
 * the nearest terrain contact past it. On exit it reports the landing's end.
 */
using UnityEngine;

public class wykrywanieLadowania : MonoBehaviour {

	public Transform poczatekSkoczni;
	public Collider2D koliderTerenu;

	public SterowaniePojazdu sterowaniePojazdu;


	/// <summary>
	/// The smallest x beyond the start is used, so the nearest terrain contact counts.
	/// </summary>
	void OnCollisionEnter2D(Collision2D col)
	{
		int ilosc = col.contacts.Length;
		float odleglosc = float.PositiveInfinity;
		bool czyZaliczonyDystans = false;
		sterowaniePojazdu.wystapienieKolizji(this.gameObject, col.relativeVelocity.magnitude);

		for(int i = 0; i < ilosc; i++)
		{
			if(col.collider == koliderTerenu){
				if(col.contacts[i].point.x > poczatekSkoczni.position.x){
					if(col.contacts[i].point.x < odleglosc){
						odleglosc = col.contacts[i].point.x; 
						czyZaliczonyDystans = true;
					}
				}
			}
		}
		if(czyZaliczonyDystans){
			sterowaniePojazdu.ladowanie(odleglosc - poczatekSkoczni.position.x, gameObject, col);
		}

	}
	
	void OnCollisionExit2D(Collision2D col)
	{
		int ilosc = col.contacts.Length;
		// The object counts as past the start either by its own position or by any terrain contact
		// point.
		bool czyZaliczonyDystans = col.collider == koliderTerenu && transform.position.x > poczatekSkoczni.position.x;
		for(int i = 0; i < ilosc; i++)
		{
			if(col.collider == koliderTerenu){
				if(col.contacts[i].point.x > poczatekSkoczni.position.x){
					czyZaliczonyDystans = true;
				}
			}
		}
		if(czyZaliczonyDystans){
			sterowaniePojazdu.koniecLadowania(this.gameObject);
		}
	}

}
