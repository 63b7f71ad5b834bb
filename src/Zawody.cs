/*
 * Holds the game-mode, hill, landing and menu-panel enums, plus a static class that keeps all
 * competition and cup state for 30 result slots: human players come first and computer jumpers
 * after them. Call inicjalizuj once to allocate the arrays, then zacznijNowyPuchar or
 * zacznijNoweZawody. Each wprowadzOdlegloscSkoku call records one human jump. Once every human has
 * jumped, skonczSerie fills the remaining slots with random results and ranks all slots. After the
 * second series, skonczZawody awards cup points, re-ranks the cup and moves to the next hill,
 * whose number sets both the hill type and the world.
 */
using UnityEngine;

public enum TypRozgrywki{
	puchar = 0,
	pojedyczneZawody = 1,
	trening = 2
}

public enum TypSkoczni{
	normalna = 0,
	duza = 1,
	mamucia = 2
}

/// <summary>
/// These values are cast to int and added straight to a jump's score, so changing them changes
/// scoring.
/// </summary>
public enum TypLadowania{
	zle = -20,
	poprawne = 0,
	dobre = 20
}

public enum TypPanelu{
	glowny = 0,
	/// <summary>
	/// brak shares the value 0 with glowny, so the two compare equal.
	/// </summary>
	brak = glowny,
	wyborPojazdow = 1,
	wyborTrybu = 2,
	wyborSkoczni = 3,
	upgradePojazdu = 4,
	sklep = 5,
	help = 6,
	sklepZenlelix = 7,
	kongregateLogin = 8
}

public enum UzytyPrzycisk{
	zaden,
	back,
	coins,
	next
}

public static class Zawody {
	
	/// <summary>
	/// Total result slots per competition: human players take the first iloscGraczy slots and
	/// computer jumpers take the rest.
	/// </summary>
	public const int iloscGraczyWZawodach = 30;
	public static int iloscGraczy = 1;
	public static string[] nickiGraczy;
	public static int[] idGraczyLudzkich;
	/// <summary>
	/// Indexed as [slot, series]; only two series fit, which is why skonczSerie ends the
	/// competition once idSerii passes 1.
	/// </summary>
	public static float[,] wynikiGraczy;
	
	/// <summary>
	/// Slot indices ordered best first by two-series total, rebuilt after each series.
	/// </summary>
	public static int[] rankingZawodow;
	
	public static int[] wynikiPucharowe;
	/// <summary>
	/// Slot indices ordered best first by cup points in wynikiPucharowe.
	/// </summary>
	public static int[] rankingPucharowy;
	
	public static string[] nazwiskaCPU;
	
	private static int idSerii;
	
	private static bool zawodySkonczone;
	private static bool pucharSkonczony;
	private static int idSkoczniWPucharze;
	public static int iloscSkoczni;
	
	public static int[] numerySkoczniPucharowych;

	/// <summary>
	/// Slot of the next human to jump; wprowadzOdlegloscSkoku does not advance it in training mode.
	/// </summary>
	private static int idObecnegoGracza;
	
	/// <summary>
	/// Must be set before the last human jump of a series, because skonczSerie reads its world
	/// number and wind vector.
	/// </summary>
	public static LogikaSceny obecnaScena;
	
	public static TypRozgrywki wybranyTypRozgrywki = TypRozgrywki.trening;

	public static bool czyZawodySaSkonczone{
		get { return zawodySkonczone;}
	}
	
	public static bool czyPucharJestSkonczony{
		get { return pucharSkonczony;}
	}
	
	/// <summary>
	/// Wraps to the last human slot when the index has been reset to 0; for example, with 3 humans
	/// it gives 2 right after a series ends.
	/// </summary>
	public static int idOstatnioSkaczacegoGracza{
		get{
			int temp = idObecnegoGracza - 1;
			if( temp < 0)
				temp = iloscGraczy - 1;
			return temp;
		}
	}
	
	
	public static int numerObecnejSkoczni{
		get{return numerySkoczniPucharowych[idSkoczniWPucharze];}
	}
	
	
	/// <summary>
	/// Allocates every array and sets both rankings to identity order; it must run before any other
	/// member, since all of them index these arrays. Hill lookups treat the entries of
	/// numerySkoczniPucharowych as 1-based hill numbers.
	/// </summary>
	public static void inicjalizuj()
	{
		utworzTabliceNazwiskCPU();
		idGraczyLudzkich = new int[DaneGlobalne.maksymalnaIloscGraczyLudzkich];
		rankingZawodow = new int[iloscGraczyWZawodach];
		rankingPucharowy = new int[iloscGraczyWZawodach];
		wynikiGraczy = new float[iloscGraczyWZawodach,2];
		wynikiPucharowe = new int[iloscGraczyWZawodach];
		
		for(int i=0;i < iloscGraczyWZawodach; i++)
		{
			rankingPucharowy[i] = i;
			rankingZawodow[i] = i;
			wynikiPucharowe[i] = 0;
			wynikiGraczy[i,0] = 0;
			wynikiGraczy[i,1] = 0;
		}
		numerySkoczniPucharowych = new int[DaneGlobalne.iloscSkoczni];
		zawodySkonczone = false;
		pucharSkonczony = false;
	}
	
	/// <summary>
	/// Clears scores and the competition ranking and restarts at series 0 with the first human,
	/// while keeping cup points so a cup can span several competitions. When no object named Menu
	/// Menager exists, it queues the vehicle upgrade panel and loads the loading scene with the
	/// menu as its target.
	/// </summary>
	public static void zacznijNoweZawody()
	{
		zawodySkonczone = false;
		if(wybranyTypRozgrywki == TypRozgrywki.pojedyczneZawody)
			pucharSkonczony = false;
		
		for(int i=0;i < iloscGraczyWZawodach; i++)
		{
			rankingZawodow[i] = i;
			wynikiGraczy[i,0] = 0;
			wynikiGraczy[i,1] = 0;
		}
		idSerii = 0;
		idObecnegoGracza = 0;
		
		
		GameObject gm = GameObject.Find("Menu Menager");
		if(gm == null)
		{
			MenuMenager.panelDoZaladowania = TypPanelu.upgradePojazdu;
			LoadingPanel.nazwaScenyDoWczytania = "NGUI Menu";
			Application.LoadLevel("Loading Scene");
		}
	}
	

	
	/// <summary>
	/// Clears cup points and the cup ranking and rewinds to the first hill before starting that
	/// hill's competition.
	/// </summary>
	public static void zacznijNowyPuchar()
	{
		pucharSkonczony = false;
		for(int i=0;i < iloscGraczyWZawodach; i++)
		{
			rankingPucharowy[i] = i;
			wynikiPucharowe[i] = 0;
		}
		idSkoczniWPucharze = 0;
		zacznijNoweZawody();
	}
	
	
	public static float wprowadzOdlegloscSkoku( float  odleglosc, TypLadowania tl)
	{
		TypSkoczni tsn = dajTypObecnejSkoczni();
		
		float mnoznik=1.0f;
		string eventTitle = string.Empty;
		switch(tsn)
		{
		case TypSkoczni.normalna:
			mnoznik = 2;
			eventTitle = "Normal";
			break;
		case TypSkoczni.duza:
			mnoznik = 1.5f;
			eventTitle = "Large";
			break;
		case TypSkoczni.mamucia:
			mnoznik = 1.0f;
			eventTitle = "Flying";
			break;
		}
		
		// Example: 95.37 on a normal hill with a good landing gives 190.74, which rounds to 190.7,
		// plus 20 makes 210.7.
		wynikiGraczy[idObecnegoGracza, idSerii] = odleglosc * mnoznik;
		wynikiGraczy[idObecnegoGracza, idSerii] = Mathf.Round(wynikiGraczy[idObecnegoGracza, idSerii] * 10.0f) / 10.0f; 
		wynikiGraczy[idObecnegoGracza, idSerii] += (int)tl;
		
		// Slot and series are saved first because skonczSerie may reset both; the return value
		// reads the saved pair.
		int idGraczaSkoku = idObecnegoGracza;
		int idSeriiSkoku = idSerii;
		
		//po to aby w trybie treningowy lotek nie nabijal 
		//magicznych idOstatnionSkaczacegoGracza
		if(Zawody.wybranyTypRozgrywki != TypRozgrywki.trening)
		{
			idObecnegoGracza++;
		
			// Once every human has jumped, skonczSerie fills the remaining slots starting at this
			// index.
			if(idObecnegoGracza >= iloscGraczy)
				skonczSerie();
		}
		

		// The stat takes the raw distance truncated to an integer, not the multiplied score, under
		// a name built from the world number and the hill label.
		int eventValue = (int)odleglosc;
		Kongregate.SubmitStat("Best Distance World " + dajObecnySwiat() + " - " + eventTitle + " Hill" , eventValue);
		return wynikiGraczy[idGraczaSkoku, idSeriiSkoku];
	}
	
	private static void skonczSerie()
	{

		TypSkoczni tsn = dajTypObecnejSkoczni();
		int nrSwiata = obecnaScena.nrSwiata;
		Vector2 wektorWiatru = obecnaScena.dajWektorWiatru();

		float mnoznik=1.0f;
		float wartoscWiatru = 0;
		switch(tsn)
		{
		case TypSkoczni.normalna:
			mnoznik = 2;
			wartoscWiatru = 5;
			break;
		case TypSkoczni.duza:
			mnoznik = 1.5f;
			wartoscWiatru = 15;
			break;
		case TypSkoczni.mamucia:
			mnoznik = 1.0f;
			wartoscWiatru = 30;
			break;
		}
		
		// The wind base is scaled by the wind vector; for example, base 15 with wind (1, -0.5)
		// gives 15/2.5*1 + 15*(-0.5) = -1.5, which is added to each simulated raw distance.
		wartoscWiatru = wartoscWiatru/2.5f * wektorWiatru.x + wartoscWiatru * wektorWiatru.y;
		
		float maxDist = dajMaksymalnaOdelglsocNPCNaSkoczni(tsn, nrSwiata);
		float minDist = dajMinimalnaOdelglsocNPCNaSkoczni(tsn, nrSwiata);
		
		// The min-to-max range is split into 30 steps; each draw falls within 1.5 steps below a
		// ceiling that drops one step per slot, so later slots tend to score lower.
		float deltaDist = (maxDist - minDist)/30;
		int mnoznikLotka = 0;
		for(int i=idObecnegoGracza;i < iloscGraczyWZawodach; i++)
		{
			wynikiGraczy[i,idSerii] = Random.Range(maxDist - 1.5f * deltaDist, maxDist);

			wynikiGraczy[i,idSerii] += wartoscWiatru;
			// A result that wind pushes below the minimum is replaced by the minimum plus a small
			// random jitter.
			if(wynikiGraczy[i,idSerii] < minDist)
			{
				wynikiGraczy[i,idSerii] = minDist;
				wynikiGraczy[i,idSerii] += Random.Range(-0.6f,0.8f);
			}
			
			// The same multiplier and rounding as human jumps, so both kinds of score sit on one
			// scale.
			wynikiGraczy[i,idSerii] *= mnoznik;
			wynikiGraczy[i,idSerii] = Mathf.Round(wynikiGraczy[i,idSerii] * 10.0f) / 10.0f; 
			
			// Integer Random.Range excludes 6, giving -1 to 5: 3 to 5 become a +20 bonus, 0 to 2
			// no bonus, and -1 stays a -20 penalty, with odds of 3/7, 3/7 and 1/7.
			mnoznikLotka = Random.Range(-1,6);
			
			if(mnoznikLotka >= 3){
				mnoznikLotka = 1;
			}else if(mnoznikLotka >= 0 ){
				mnoznikLotka = 0;
			}
			wynikiGraczy[i,idSerii] += mnoznikLotka * (int)TypLadowania.dobre;
			
			maxDist -= deltaDist;
		}
		//okonczenie serii i przetwarzanie wynikow
		
		//ustawienie rankngu zawodow
		float[] kopiaWynikow = new float[iloscGraczyWZawodach];
		for(int i=0;i < iloscGraczyWZawodach; i++)
		{
			kopiaWynikow[i] = wynikiGraczy[i,0] + wynikiGraczy[i,1];
		}
		int najlepszyWynik = 0;
		// Selection by repeated maximum: the strict less-than keeps the lowest slot among equal
		// totals, and float.MinValue stops a slot from being picked twice.
		for(int i=0;i < iloscGraczyWZawodach; i++)
		{
			najlepszyWynik = 0;
			for(int j=0; j<iloscGraczyWZawodach; j++)
			{
				if(kopiaWynikow[najlepszyWynik] < kopiaWynikow[j])
					najlepszyWynik = j;
			}
			rankingZawodow[i] = najlepszyWynik;
			kopiaWynikow[najlepszyWynik] = float.MinValue;
		}

		idObecnegoGracza = 0; //przywracanie id obecnego czlowieka skaczacego do domyslnej
		idSerii++;
		if(idSerii > 1)
			skonczZawody();
	}
	
	
	private static float  dajMaksymalnaOdelglsocNPCNaSkoczni(TypSkoczni ts, int nrSwiata)
	{
		// normalna duza mamucia
		float[] temp ={
				132, 173, 365,
				142 ,193, 375,
				148,  217,  398,
				132,  223,  405,
				267,  351, 725,
				130,  228,  415};
		// World 1 with a normal hill reads element 0; each world takes iloscSkoczniWSwiecie
		// consecutive entries and the hill type picks among them; a world past the table throws
		// IndexOutOfRangeException.
		int nrSkoczni = (nrSwiata -1) * DaneGlobalne.iloscSkoczniWSwiecie + (int)ts;
		
		
		return temp[nrSkoczni];
	}
	
	private static float dajMinimalnaOdelglsocNPCNaSkoczni(TypSkoczni ts, int nrSwiata)
	{
		// normalna duza mamucia
		float[] temp ={
		35, 40, 70,
		20,30,60,
		67 ,60 , 80,
		
		21, 27, 26,
		30, 32, 50,
		30,40,45
			};
		// Uses the same indexing as the maximum table, so both tables must keep the same layout.
		int nrSkoczni = (nrSwiata -1) * DaneGlobalne.iloscSkoczniWSwiecie + (int)ts;
		
		return temp[nrSkoczni];
	}
	
	/// <summary>
	/// Marks the competition finished. In cup mode it also awards points by place, re-ranks the cup
	/// and advances the hill; after the last hill it flags the cup finished and wraps to the first
	/// hill.
	/// </summary>
	private static void skonczZawody()
	{
		zawodySkonczone = true;
		if(wybranyTypRozgrywki == TypRozgrywki.puchar){
			for(int i=0;i<iloscGraczyWZawodach; i++)
			{
				int iloscPunktow = dajIloscPunktowZaMiejsce(i+1);
				wynikiPucharowe[rankingZawodow[i]] += iloscPunktow;
				// Following slots whose two-series total equals the one just scored receive the
				// same place's points, and the shared index moves past them.
				for(int j=i+1;j<iloscGraczyWZawodach; j++)
				{					
					if(wynikiGraczy[rankingZawodow[i],0]+wynikiGraczy[rankingZawodow[i],1]
						== wynikiGraczy[rankingZawodow[j],0]+wynikiGraczy[rankingZawodow[j],1])
					{
						i++;
						wynikiPucharowe[rankingZawodow[i]] += iloscPunktow;
					}
					else{
						break;
					}
				}
			}
			
			// The cup ranking uses the same repeated-maximum selection on a copy, marking picked
			// slots with 0.
			int[] kopiaPunktow = (int[])wynikiPucharowe.Clone();
			int najlepszyWynik = 0;
			for(int i=0;i < iloscGraczyWZawodach; i++)
			{
				najlepszyWynik = 0;
				for(int j=0; j<iloscGraczyWZawodach; j++)
				{
					if(kopiaPunktow[najlepszyWynik] < kopiaPunktow[j])
						najlepszyWynik = j;
				}
				rankingPucharowy[i] = najlepszyWynik;
				kopiaPunktow[najlepszyWynik] = 0;
			}
			
			idSkoczniWPucharze++;
			if(idSkoczniWPucharze >= iloscSkoczni){
				pucharSkonczony = true;
				idSkoczniWPucharze = 0;
			}
		}
		idSerii = 0;
		idObecnegoGracza = 0; //przywracanie id obecnego czlowieka skaczacego do domyslnej
	}
	
	/// <summary>
	/// Places 1 to 30 map to 100 down to 1 point; any other place gives 0.
	/// </summary>
	private static int dajIloscPunktowZaMiejsce(int miejsce)
	{
		int ilosc=0;
		switch(miejsce)
		{
		case 1: 
			ilosc = 100;
			break;
		case 2:
			ilosc = 80;
			break;
		case 3:
			ilosc = 60;
			break;
		case 4:
			ilosc = 50;
			break;
		case 5:
			ilosc = 45;
			break;
		case 6:
			ilosc = 40;
			break;
		case 7:
			ilosc = 36;
			break;
		case 8:
			ilosc = 32;
			break;
		case 9:
			ilosc = 29;
			break;
		case 10:
			ilosc = 26;
			break;
		case 11:
			ilosc = 24;
			break;
		case 12:
			ilosc = 22;
			break;
		case 13:
			ilosc = 20;
			break;
		case 14:
			ilosc = 18;
			break;
		case 15:
			ilosc = 16;
			break;
		case 16:
			ilosc = 15;
			break;
		case 17:
			ilosc = 14;
			break;
		case 18:
			ilosc = 13;
			break;
		case 19:
			ilosc = 12;
			break;
		case 20:
			ilosc = 11;
			break;
		case 21:
			ilosc = 10;
			break;
		case 22:
			ilosc = 9;
			break;
		case 23:
			ilosc = 8;
			break;
		case 24:
			ilosc = 7;
			break;
		case 25:
			ilosc = 6;
			break;
		case 26:
			ilosc = 5;
			break;
		case 27:
			ilosc = 4;
			break;
		case 28:
			ilosc = 3;
			break;
		case 29:
			ilosc = 2;
			break;
		case 30:
			ilosc = 1;
			break;
		}
		return ilosc;
	}
	
	
	/// <summary>
	/// Hill numbers are 1-based: number 1 gives type 0 (normal) here and world 1 in dajObecnySwiat;
	/// the remainder picks the type and the quotient picks the world.
	/// </summary>
	public static TypSkoczni dajTypObecnejSkoczni()
	{
		return (TypSkoczni)((numerySkoczniPucharowych[idSkoczniWPucharze]-1)%DaneGlobalne.iloscSkoczniWSwiecie);
	}
	
	public static int dajObecnySwiat()
	{
		int swiat = (numerySkoczniPucharowych[idSkoczniWPucharze]-1)/DaneGlobalne.iloscSkoczniWSwiecie;	
		swiat++;
		return swiat;
	}
	
	private static void utworzTabliceNazwiskCPU()
	{
		// Fills a fixed list of 29 computer jumper names.
		nazwiskaCPU = new string[29];

		nazwiskaCPU[0] = "Virgil Harrison";
		nazwiskaCPU[1] = "Stewart Copeland";
		nazwiskaCPU[2] = "Dan Hampton";
		nazwiskaCPU[3] = "Mitchell Hill";
		nazwiskaCPU[4] = "Clayton Martin";
		nazwiskaCPU[5] = "Conrad Abbott";
		nazwiskaCPU[6] = "Brandon Ortiz";
		nazwiskaCPU[7] = "Justin Morrison";
		nazwiskaCPU[8] = "Abel Banks";
		nazwiskaCPU[9] = "Manuel Weber";
		nazwiskaCPU[10] = "Jeffrey Lane";
		nazwiskaCPU[11] = "Kurt Wade";
		nazwiskaCPU[12] = "Ronald Mcgee";
		nazwiskaCPU[13] = "Francisco Park";
		nazwiskaCPU[14] = "Allan Robertson";
		nazwiskaCPU[15] = "Tyler Figueroa";
		nazwiskaCPU[16] = "Gary Russell";
		nazwiskaCPU[17] = "Don Long";
		nazwiskaCPU[18] = "Wade Salazar";
		nazwiskaCPU[19] = "Wilson Padilla";
		nazwiskaCPU[20] = "Alberto Warner";
		nazwiskaCPU[21] = "Merle Burton";
		nazwiskaCPU[22] = "Carroll Moreno";
		nazwiskaCPU[23] = "Keith Henderson";
		nazwiskaCPU[24] = "Ellis Powers";
		nazwiskaCPU[25] = "Jeremy Woods";
		nazwiskaCPU[26] = "Rufus Harmon";
		nazwiskaCPU[27] = "William Horton";
		nazwiskaCPU[28] = "Joseph Clayton";
	
	}
	
}
