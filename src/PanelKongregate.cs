using UnityEngine;
using System.Collections;

public class PanelKongregate : MonoBehaviour {

	public UIRoot root;

	public MenuMenager menuMenager;
	
	public GameObject logo;
	public GameObject logoNapis1;
	public GameObject logoNapis2;
	public GameObject pasekGorny;
	public GameObject przyciskLogowania;
	public GameObject przyciskTrybuGoscinnego;

	void Start () 
	{
		//sprawdzamy tutaj jaki jest aspect Ratio ekranu, musimy usatwic pozycje naszych elementow pod tym kontem.
		float aspectratio = (float)Screen.width/Screen.height;
		float height = root.activeHeight;
		float width = height*aspectratio;
		
		//potrzebne zmienne pomocnicze
		Vector3 scale;		//skala - przyadek ze beda sie powtarzalc obiekty co kilka linijek
		Vector3 pos;		//Pozycja - przyadek ze beda sie powtarzalc obiekty co kilka linijek

		//Ustal wielkosci i pozycje obieko5w na ekranie
		scale = logo.transform.localScale;
		pos = logo.transform.localPosition;
		
		Vector3 paskScale = pasekGorny.transform.localScale;
		Vector3 paskPos = pasekGorny.transform.localPosition;
		
		paskScale.y = width/9.6f;
		paskScale.x = width;
		
		//ustawiamy wpsolrzedne wielkosc logo
		if(aspectratio > 1.428f)
		{
			//w razie przypadku ze jest zbyt wysoki ekrna ustawiamy logo oraz pasek na gorze tak aby do siebie pasowaly
			scale.y = height*0.4f;
			paskPos.y = scale.y/2-paskScale.y/2.15f;
		}
		else if(aspectratio > 1.325f)
		{
			scale.y = height*0.35f;
			paskPos.y = scale.y/2-paskScale.y/2.4f;
		}
		else
		{	//w razie przpadku ze ekran jest wybitnie niski ustawiamy wielkosc logo odpowiednio
			scale.y = height*0.31f;
			paskPos.y = scale.y/2-paskScale.y/3;
		}

		scale.x = scale.y*2.28f;
		
		//ustawiamy wpsolrzedne wybranego logo w centrum ekranu
		pos.x = 0;
		pos.y = -height*0.008125f;
		
		logo.transform.localScale = scale;
		logo.transform.localPosition = pos;

		//ustawamy wielkosc oraz pozycje napisu bedacego logo		
		Vector3 nspsScale = scale;
		Vector3 nspsPos = pos;
		
		nspsScale.y *= 0.143f;
		nspsScale.x = nspsScale.y*4.292f;
		nspsPos.y -= scale.y*0.045f;
		logoNapis1.transform.localScale = nspsScale;
		logoNapis1.transform.localPosition = nspsPos;
		
		nspsScale.y = scale.y*0.149f;
		nspsScale.x = nspsScale.y*6.38f;
		logoNapis2.transform.localScale = nspsScale;
		nspsPos.y = pos.y-scale.y*0.394f;
		logoNapis2.transform.localPosition = nspsPos;
		
		
		//ustawiamy pozycje i skale paska gornego
		paskPos.x = 0;			
		paskPos.y = -paskPos.y;

		pasekGorny.transform.localScale = paskScale;
		pasekGorny.transform.localPosition = paskPos;
		
		//ustawiamy wysokosc i skale przyciskow oraz ustawiamy ich odpowiednie pozycje
		float przyciskWielkosc = height/7.2f;
		
		pos = przyciskLogowania.transform.localPosition;
		pos.y = height/2 + logo.transform.localPosition.y - scale.y - przyciskWielkosc*0.15f;		
		przyciskLogowania.transform.localPosition = pos;
		UIEventListener.Get(przyciskLogowania).onClick += wybranoLogowanie;
		
		pos.y -= przyciskWielkosc*1.125f;
		przyciskTrybuGoscinnego.transform.localPosition = pos;
		
		UIEventListener.Get(przyciskTrybuGoscinnego).onClick += wybranoTrybGoscinny;
		
		
		float wysKopiiPrzyciskow = przyciskWielkosc*0.93f;
		float wysKopiiPaska = width/6;
		
		pos.x = wysKopiiPaska/2 - width/2;
		pos.y = height*0.06f - height/2 + wysKopiiPrzyciskow/2;
		paskPos.y = height*0.06f + wysKopiiPrzyciskow/2 - paskScale.y/2;
		
		StartCoroutine("sprawdzajStanZalogowania");
	}

	void wybranoLogowanie(GameObject sender)
	{
		Kongregate.ShowSignIn();
	}

	void wybranoTrybGoscinny(GameObject sender)
	{
		menuMenager.zaladujNastepnyPanel();
	}

	IEnumerator sprawdzajStanZalogowania()
	{
		while(string.Equals(Kongregate.userId, "0"))
		{
			yield return new WaitForSeconds(0.4f);
		}

		menuMenager.zaladujNastepnyPanel();
	}
}
