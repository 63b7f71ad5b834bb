using UnityEngine;

public static class FunkcjeGlobalne
{
	//umozliwia rysowanie etykiet z obramowaniem
	//pierwszy argument: obiekt Rect dla tworzonego tesktu
	//drugi argument: text etykiety
	//trzeci argument: kolor obramowania etykiety
	public static void labelZOutline(Rect obszarTesktu, string tekst, Color kolorOutline)
	{
		//zamierzony styl etykiety z obramowaniem symuluje funkcja ponawiajaca Label 12 razy w kółko i to pod rożnymi katami wokół głownej 
		//kolejne tworzone kopie malowane sa w kolorze obramowania, na koniec tworzona jest równiez etykieta glowna w glownym kolorze
		
		//poniżej zmiana koloru etykiety na kolor obramowania 
		Color pierwotnyKolor = GUI.contentColor;
		GUI.contentColor = kolorOutline;
		
		//ustalenie grubości obramowania
		float grubosc = DaneGlobalne.mnoznikEkranu * 1.5f;
		
		Rect skorygowanyObszarTesktu = obszarTesktu;
		
		//rysowanie obramowania
		for (int i = 0; i < 360; i += 30)
		{
			float radiany = i*Mathf.Deg2Rad;
			skorygowanyObszarTesktu.x = obszarTesktu.x + (Mathf.Sin(radiany) * grubosc);
			skorygowanyObszarTesktu.y = obszarTesktu.y + (Mathf.Cos(radiany) * grubosc);
			
		    GUI.Label(skorygowanyObszarTesktu, tekst );
		}
		
		//wlaciwy tekst    
		GUI.contentColor = pierwotnyKolor;
		GUI.Label(obszarTesktu, tekst );
	}
}
