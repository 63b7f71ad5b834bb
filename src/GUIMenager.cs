/*
 * 
 * GUIMenager.cs
 * 
 * plik obslugujący wszystkie elemetny GUI scen rozgrywki 3D 
 * 
*/

using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class GUIMenager : MonoBehaviour
{
	/*
	 * **********************************************************
	 *                 PUBLICZNE ZMIENNE STRUKTURALNE
	 * **********************************************************
	*/
	#region referencje_publiczne
	//glowny obiekt systemu GUI - od niego zamiennie wyskalowane sa rozmiary przyciskow i element GUI
	public UIRoot root;
	
	//referencje tla kazdej sceny
	public GameObject tlo;	
	
	//referencje do paneli kazdej ze scen
	public UIPanel panelSkok;			//panel wyswietlany w trakcie trwania skoku
	public UIPanel panelPodsumowanie;	//panel wyswietlany po zakonczonym skoku domyslnie polaczony z panelem Skok - tj wyswietla dane z panelu skok oraz dodatkowe
	public UIPanel panelRankingi;			//panel zawierajacy rankingi
	
	//referencje do obiektow zwizualizujajcych pojedyńcze skoki - pojedyńczy obiekt ustawia swoja widodczsoc i zawiera wszystkie dane dotyczące konkretnego skoku; 
	//obecnie istnieja dwa takie obiekty - lewy (pierwszy skok) i prawy (drugi skok)
	public AudioClip dzwiekPrzejsciaDoPodsumowania;
	public GameObject zestawieniePrawe;
	public GameObject zestawienieLewe;		
	#endregion
	
	#region referencjePrzyciskow
	//przyciski z panelu podsumowania skoku
	public GameObject przyciskExit;		//wychodzi do menu glownego
	public GameObject przyciskVehicle;		//wychodzi do sceny pojazdu
	public GameObject przyciskRanks;		//przerzuca z ekranu podsumowania na ekran rankingu
	public GameObject przyciskJumpScore;	//przerzica z ekranu rankingu na ekran podsumowania
	public GameObject przyciskNext;		//przechodzi do kolejnego skoku - jesli dokonano wybranej ilosci skokow, w tym miejscu zosatniezakonczony turniej przez co dla turnieju przycisk ten jest po prostu nieaktywny 
	#endregion
	#region referencje LABELEK ORAZ OBIEKTOW POMOCNICZYCH
	public UILabel przyciskNextTekst;      //labela przycisku przejscia do nastepnego skoku tekstu - przycisk ten przyjmuje w zalenosci od sytuacji postac: 'Kolejna seria' lub 'Continue'
	public UILabel nickGracza;				//nick aktualnie wykonujacego skok gracza
	public UILabel osiagnietyDystans;      //dystans uzyskany podczas skoku przez obecnego zawodnika (-ow) - wysiwietl ten sam wpis jezeli w danym turnieju skocznia go zrobilo dwoch graczy na raz)
	public UILabel ladowanie;				//napis 'Landing jump'
	public UILabel osiagnietyDystansScore;	//dystans uzyskany z 'jump score'
	public UILabel ladowanieScore;			//napis 'Landing jump'
	public UILabel totalScore;				//napis 'Total jump'
	public UILabel conntestRankOpis;
	public UILabel cupRankOpis;
	public UILabel conntestRank;
	public UILabel cupRank;
	public UISprite conntestRankPodkladka;
	public UISprite cupRankPodkladka;
	public GameObject contestRankBelkaSeparator;
	public GameObject cupRankBelkaSeparator;
        public UISprite[] podkladkiCoins;     //tablica obiektow przechowujacych podkladki container od monet - pod podkladkami motna wyswwietlic ewentualny opis monet
        public UILabel[] opisyCoins;          //tablica obiektow przechowujacych opisy buntu (jezeli wyswietlane) oraz opisy ilosci monet - jako ze w czasie normalnego skoku monety nie wystepuja to sa wyswietlone tylko w przypadku 'jump score'
        public UILabel[] ilosciCoins;         //tablica labelek z iloscia monet dla kazdej belki

    public GameObject pausaButton;
    public UILabel miernikOdlegloscTekst;      //wskaznik odleglosci: wyswietlanie prognozowanej odleglosci rzutu, przy wypracowanej sily wiatru przeciw i dobrze wybranej dlugosci progu oraz wprowadzonych korektach [N]
	public UILabel silaWiatruTekst;           //wyswietla sile wiatru wiejacego przeciwko 
    public GameObject wskaznikWaitru;           //obiet gui obsugujacy animacje na wskazniku wiatru
    public UISprite[] podkladkiLadowanie;      //podkladki pod napisy ladowania - kazda w innym kolorze
	public UILabel[] opisyLadowanie;      //prefabrykant- gui zaiwera labele z tekstem: nick skoczka + ladowanie wszystkie w jednej linii - jezeli wyswietlam napis ladowanie moge kazda czcionke oddzielnie oraz kazda w innym kolorze
	public UILabel nowyRekordTekst;		  //jezeli gracz wylodluje zadany wiekszy niz jakikolowiek uzyskany z nim aktualnie na skoczni to wyswietlm odpowiedni napis + spadajace gwiazdy
	public UILabel nowyRekordPojazduTekst;//labela gui wyswietlajaca tekst 'new vehicle record!' jezeli gracz przekroczy swoj osobisty najlepszy dystant 
	public UILabel kontynuacjaTekst;	//tekst informujacu jak kontynuowac - wyswietlany przez caly czas na ostatnim ekranie podsumowania
	private bool miganieZachetyWlaczone; //jesli ta wartosc wynosi true - to wlacza sie cyklicznie wylaczac i wylaczac tekst zachety
	
	#endregion 
/*
 * **********************************************************
 *      TABLICE REFERENCJI DO OBIROW PRZEDSTAWIAJACYCH DANE KAZDEGO GRACZA LUDZKIEGO + OP [CPU] PODCZAS GENEROWANIA RANKINGU
 * **********************************************************
*/
	private const int iloscElemetowNaListeRankingowej = 30;

	public ElementListyRankingowej[] obiketyListRankingowych;  //zmienna przechowujaca referencje ElementyListyRankingowej dla kazdego gracza ludzkiego + op
    public GameObject przyciskCupRanks;                       //referencja przycisku zmieniającego rnkning na pucharowy
    public GameObject przyciskConntestRanks;                  //referencja przycisku zmieniajacegi ranking na rankning zawodow
    //jezeli ta wartosc wynosi :true: to wyswietlony zostanie ranking na puchay - jezeli :false: to na zawody
    private bool wyswietlanieRankingowPucharowych;

    public UIPanel panelListyRankingowej;                //panel zawierajacy cala liste rankingowa (jest to obiekt NGUI-owy UIPanel) w konsekwencji wymaga; zeby GameObject przechowujacych ElementListyRankingowej nie ustawiac jako dzieci Menadżera GUI - tylko jako dzieci tego właśnie panelu
 
    public UIPanel panelScrollBar;                    //panel zawierajacy scrollbar horyzontalny dla listy rankingowej


    public GameObject popUpKomunikatPrefab;
	
	//delegat reagujący na kliknięca wykonywany w tym menadzerze, gdy kliknięto dany przycisk PopUp. 
	//		Jest 'jego' delegatem, bo w jego wlasciwosciach zadeklarowany jest spsob w jaki sprawdzane sa naciskane przyciski - w związku zm ust. delegat rectPopupa uruchmiając nowy delegat rectPopup
	//		wraz z nowym (i oderwanym od 'delegata' z rect [tj oryginalnego knd PopupUp] spsobem na reagowanie na naciski)
	private  ClickDelegate  pierwotnyDelegatPopUp;
	private bool wyswietlanyPopUp;
	
	#region funkcjePubliczne_Start_i_else
    //funkcja odpowidzialna za ustawienie rozmiarow, polozenie kolorow i treści wszystkich paneli
    void Start()
    {
        //ustalenie rozmiarów przycisków od margionesw umieszonych na ekranach
        float wspolczynnikWymiarowEkranu = (float)Screen.width / Screen.height;
        float szerokoscSceny = root.activeHeight * wspolczynnikWymiarowEkranu;
        float wysokoscSceny = root.activeHeight;

        //ustawienie pozycji elementow sceny w pionie
        float wysokoscPrzyciskow = wysokoscSceny / 7.2f;
        float poczatekPrzyciskow = szerokoscSceny / 9.6f;
        Vector3 pozycjePrzyciskow = przyciskExit.transform.localPosition;
        pozycjePrzyciskow.x = -szerokoscSceny / 2 + szerokoscSceny * 0.17f;
        pozycjePrzyciskow.y = -wysokoscSceny / 2 + (poczatekPrzyciskow);   //przycisk eksit wylaow sie w dolnym lewym rogu - i przesuniecie o wartosc początku przycisków
        float granicaPrzycisku = -wysokoscSceny * 0.7625f + wysokoscSceny / 2 - wysokoscPrzyciskow / 2; //ustalenie wysokości, granicznej wysokości na jakiej znajdują się przyciski (wyznacza to panel z belką CON-TEST/CUP
        if (pozycjePrzyciskow.y > granicaPrzycisku)
        {
            pozycjePrzyciskow.y = granicaPrzycisku;
        }
        przyciskExit.transform.localPosition = pozycjePrzyciskow;

        UIEventListener.Get(przyciskExit).onClick += uruchomionoExit;


        pozycjePrzyciskow.x = 0;
        przyciskVehicle.transform.localPosition = pozycjePrzyciskow;
        UIEventListener.Get(przyciskVehicle).onClick += uruchomionoVehicle;

        przyciskRanks.transform.localPosition = pozycjePrzyciskow;
        UIEventListener.Get(przyciskRanks).onClick += uruchomionoRanks;

        przyciskJumpScore.transform.localPosition = pozycjePrzyciskow;
        UIEventListener.Get(przyciskJumpScore).onClick += uruchomionoJumpScore;

        pozycjePrzyciskow.x = szerokoscSceny * 0.33f;
        przyciskNext.transform.localPosition = pozycjePrzyciskow;
        UIEventListener.Get(przyciskNext).onClick += uruchomionoNext;
		
		//korekta falszowania rozmiarow obiekow zestawienieLewe i zestawieniePrawe dla roznyc hproporcji bokow ekranu
        Vector3 skaloweZeztawien = zestawienieLewe.transform.localScale;
        Vector3 pozycjeZestawien = zestawienieLewe.transform.localPosition;
        if (wspolczynnikWymiarowEkranu > 1.7f) // ekran najszerszy od okna pracy
        {
            skaloweZeztawien.x = 1.1f;
            skaloweZeztawien.y = 1.1f;
            pozycjeZestawien.y += 30f;
        }
        else if (wspolczynnikWymiarowEkranu > 1.59f)//ekran najsztszy od okna pracy
        {
			skaloweZeztawien.x = 1.05f;
			skaloweZeztawien.y = 1.05f;
            pozycjeZestawien.y += 10f;
		}
        else if (wspolczynnikWymiarowEkranu > 1.49f)//ekran troche szszerszy od okna pracy
        {
            skaloweZeztawien.x = 1.0f;
            skaloweZeztawien.y = 1.0f;
        }
        else if (wspolczynnikWymiarowEkranu > 1.3f)//ekran jeszcze troche liter szerszy od okna pracy
        {
            skaloweZeztawien.x = 0.9f;
            skaloweZeztawien.y = 0.9f;
            pozycjeZestawien.y -= 15f;
        }
        else//ekran najwezszy od okna pracy
        { 
            skaloweZeztawien.x = 0.85f;
            skaloweZeztawien.y = 0.85f;
            pozycjeZestawien.y -= 25f;
        }
        zestawienieLewe.transform.localScale = skaloweZeztawien;
        zestawieniePrawe.transform.localScale = skaloweZeztawien;
        zestawienieLewe.transform.localPosition = pozycjeZestawien;
        zestawieniePrawe.transform.localPosition = pozycjeZestawien;

        //ustawienie przyciskow dla oraz wyswietlanych labelek z punktami -[do wyswietlenie w trybie gry - CON-TEST]
        switch (Zawody.wybranyTypRozgrywki)
        {
            case TypRozgrywki.puchar:      //wyswietlane sa oba rankingi
                przyciskVehicle.SetActive(false);
                przyciskRanks.SetActive(true);
                przyciskJumpScore.SetActive(false);
                break;
            case TypRozgrywki.pojedyczneZawody:            //bedzie wyswietlony tylko ranking CON-TEST
                przyciskVehicle.SetActive(false);
                przyciskRanks.SetActive(true);
                przyciskJumpScore.SetActive(false);
                cupRankPodkladka.spriteName = "belka-a04";
                cupRank.text = string.Empty;
                cupRankOpis.text = string.Empty;
                cupRankBelkaSeparator.SetActive(false);
                break;
            case TypRozgrywki.trening:             //nie bedzie wyswietlany zaden ranking
                przyciskVehicle.SetActive(true);
                przyciskRanks.SetActive(false);
                przyciskJumpScore.SetActive(false);
                conntestRankPodkladka.spriteName = "belka-a04";
                conntestRank.text = string.Empty;
                conntestRankOpis.text = string.Empty;
                contestRankBelkaSeparator.SetActive(false);
                cupRankPodkladka.spriteName = "belka-a04";
                cupRank.text = string.Empty;
                cupRankOpis.text = string.Empty;
                cupRankBelkaSeparator.SetActive(false);
                break;
            default:            //pozostale tryby gry
                przyciskVehicle.SetActive(false);
                przyciskRanks.SetActive(true);
                przyciskJumpScore.SetActive(false);
                break;
        }

		wylaczTekstyLadowania();
        nowyRekordTekst.gameObject.SetActive(false);
        nowyRekordPojazduTekst.gameObject.SetActive(false);
        kontynuacjaTekst.gameObject.SetActive(false);
        //po ustawieniu wszystkich elementow GUI umieszczam referencje do tego obiektu w LogikeSceny
        LogikaSceny logikaSceny = GameObject.Find("LogikaSceny").GetComponent<LogikaSceny>();
        logikaSceny.ustawGUI(this);

        //reszta ustawien jest związana z rankingami
        UIEventListener.Get(przyciskCupRanks).onClick += uruchomionoCupRanks;
        UIEventListener.Get(przyciskConntestRanks).onClick += uruchomionoConntestRanks;
        if (Zawody.wybranyTypRozgrywki != TypRozgrywki.puchar)
        {
            przyciskCupRanks.SetActive(false);
            przyciskConntestRanks.SetActive(false);
        }
        if (wspolczynnikWymiarowEkranu > 1.48) //dla ekranow szroszych od wertykalego okna  ( ten zas jest mozliwy do poszerzenia) naleza zamienic przyciski poprawnymi
        {
            Vector3 skaleList = Vector3.one;
            przyciskCupRanks.transform.localScale = skaleList;
            przyciskConntestRanks.transform.localScale = skaleList;

            pozycjePrzyciskow.y = przyciskCupRanks.transform.localPosition.y;
            przyciskCupRanks.transform.localPosition = pozycjePrzyciskow;
            pozycjePrzyciskow.y = przyciskConntestRanks.transform.localPosition.y;
            przyciskConntestRanks.transform.localPosition = pozycjePrzyciskow;
            
            Vector3 pozycjaListy = panelListyRankingowej.transform.localPosition;
            pozycjaListy.x = pozycjaListy.x + szerokoscSceny / 25f;
            panelListyRankingowej.transform.localPosition = pozycjaListy;
            pozycjaListy = panelScrollBar.transform.localPosition;
            pozycjaListy.x = pozycjaListy.x + szerokoscSceny / 25f;
            panelScrollBar.transform.localPosition = pozycjaListy;
        }

        kontynuacjaTekst.text = "Press any key to continue...";
        nickGracza.text = DaneGlobalne.dajNickGracza(1);
	}
    
    public void wylaczLoadingScreen() 
    {
    }
	#endregion
	
	
	#region funkcjeDoObslugiPrzyciskow
	//funkcje wykonywane po nacisnieciu dowolnego z przyciskow
	private void uruchomionoExit(GameObject sender)
	{
	}
	
	private void uruchomionoVehicle(GameObject sender)
	{
	}
	
	private void uruchomionoRanks(GameObject sender)
	{
	}
	

	private void uruchomionoJumpScore(GameObject sender)
	{
	}

    private void uruchomionoNext(GameObject sender)
	{
	}

    private void uruchomionoCupRanks(GameObject sender)
	{
//        przycisk wyswietla tekst 'cup ranks' - jezeli wyswietlamy CUP RANKS 
        wyswietlanieRankingowPucharowych = true;
        wyswietlRankingi();
	}

    private void uruchomionoConntestRanks(GameObject sender)
    {
//        przycisk wyswietla tekst 'con-test ranks' - jezeli wyswietlamy CON-TEST RANKS 
        wyswietlanieRankingowPucharowych = false;
        wyswietlRankingi();
    }
	#endregion
	
	#region funkcjePubliczne_wyswietlanieTextow_i_GameObjectow
    
    public void wyswietlNapisRekorduSkoczni( bool wyswietlanie )
	{
		//wylacza/wylacza napis 'nowy rekord' w zaleznosci od wartosci wyswietlanie (true = wlacza false = wylacza)
		nowyRekordTekst.gameObject.SetActive(wyswietlanie);
	}
	
	public void wyswietlNapisRekorduPojazdu( bool wyswietlanie )
	{
		//wylacza/wylacza napis 'nowy rekord' w zaleznosci od wartosci wyswietlanie (true = wlacza false = wylacza)
		nowyRekordPojazduTekst.gameObject.SetActive(wyswietlanie);
	}

    public void migajTekstemZachety(bool wyswietlanie)
    {
        if (wyswietlanie == true && miganieZachetyWlaczone == false)
        {
            miganieZachetyWlaczone = true;
            StartCoroutine("miaganieTekstemZachety");
        }
        else if (wyswietlanie == false && miganieZachetyWlaczone == true)
        {
            miganieZachetyWlaczone = false;
        }
    }

    IEnumerator miaganieTekstemZachety()
    {
        while(miganieZachetyWlaczone == true)
        {
            kontynuacjaTekst.gameObject.SetActive(!kontynuacjaTekst.gameObject.activeInHierarchy);
            yield return new WaitForSeconds(0.5f);
        }

        kontynuacjaTekst.gameObject.SetActive(false);
    }


	public void wyswietlTekstLadowania( int idOpisu, string tekst, Color kolor)
	{
		pausaButton.SetActive(false);
		opisyLadowanie[idOpisu].gameObject.SetActive(true);
		podkladkiLadowanie[idOpisu].gameObject.SetActive(true);

        opisyLadowanie[idOpisu].color = kolor;
        podkladkiLadowanie[idOpisu].color = kolor;
        opisyLadowanie[idOpisu].text = tekst;
        
        TweenScale efektRozciaganiaSkaleieTekstu = opisyLadowanie[idOpisu].GetComponent<TweenScale>();
        if(efektRozciaganiaSkaleieTekstu != null)
        {
            efektRozciaganiaSkaleieTekstu.Reset();
            efektRozciaganiaSkaleieTekstu.Play(true);
        }
	}	
		
	//funkcja wylaczajaca obecnie widoczne teksty ladowania wraz z ich podkladkami
	public void wylaczTekstyLadowania()
	{
		pausaButton.SetActive(true);

        for( int i = 0; i < 4; i++)
        {
			opisyLadowanie[i].gameObject.SetActive(false);	//wylaczenie obiektu reprezentujacego tekst ladowania
			podkladkiLadowanie[i].gameObject.SetActive(false);
        }
	}	

	//funkcja wspolna dla okien rankingu woraz podsumowania
	public void wyswietlPodsumowanie()
	{
		//wylaczenie wszystkich napiwsow np new record
		wyswietlNapisRekorduPojazdu(false);
		wyswietlNapisRekorduSkoczni(false);
        this.migajTekstemZachety(false);
		wylaczTekstyLadowania();

        if(panelPodsumowanie.gameObject.activeSelf == false)
            NGUITools.PlaySound(dzwiekPrzejsciaDoPodsumowania, 0.45f);

		panelSkok.gameObject.SetActive(false);
		panelPodsumowanie.gameObject.SetActive(true);
		zestawienieLewe.SetActive(true);
		zestawieniePrawe.SetActive(true);
		panelRankingi.gameObject.SetActive(false);
		//wlaczenie lub nie przcisku
		if(Zawody.wybranyTypRozgrywki != TypRozgrywki.trening)
		{
			przyciskRanks.SetActive(true);
			przyciskJumpScore.SetActive(false);
		}
			
	}
	//funkcja wspolna dla okien rankingu woraz podsumowania
	public void wyswietlajPanelSkoku()
	{
		panelSkok.gameObject.SetActive(true);
		panelPodsumowanie.gameObject.SetActive(false);
		panelRankingi.gameObject.SetActive(false);
	}

	//funkcja wyswietlajaca podkladki oraz ewnetualne opisy orza ilosc monet dla belki container
	public void wyswietlajBelkeCoins( int idBelki, bool wyswietlaj, string tekstOpisu = "", string tekstIlosciMonet = "")
	{
		//funkcja przyjmuje 4 argumenty: idBelki - indeks belki
		//wyswietlaj      -w wartosci true wlaczy lub odwrotnie wylaczy monety obecne dla danej belki
		//tekstOpisu      - domyślny - pusty - teks - opis belki
		//tekstIlosciMonet- tekst z iloscia monet zdobyta dla danej serii
		
		opisyCoins[idBelki].gameObject.SetActive(wyswietlaj);
		ilosciCoins[idBelki].gameObject.SetActive(wyswietlaj);
		
		if(wyswietlaj == true)
		{
			//jezeli monety maja byc wyswietlaone uruchomic grafike konturową
			podkladkiCoins[idBelki].spriteName = "belka-b02";
			opisyCoins[idBelki].text = tekstOpisu;
			ilosciCoins[idBelki].text = tekstIlosciMonet;		
		}
		else
		{
			//w przeciwnwm wypadku pdkladka bewzbarwna
			podkladkiCoins[idBelki].spriteName = "belka-b03";
		}
	}
    
    public void wyswietlRankingi()
    {
		for(int i = 0; i < iloscElemetowNaListeRankingowej; ++i)
		{
            int idGracza;  
            //numer aktualnego miejsca gracza
            if(wyswietlanieRankingowPucharowych)
            {
                //jezeli wyswietlamy ranking pucharow
                idGracza = Zawody.rankingPucharowy[i];	//^ numer - identyfikator gracza ludzkiego następnie graczy comp
            }
            else
            {
                //jezeli wuswietlamy rankink zawodow
                idGracza = Zawody.rankingZawodow[i];
            }
			int miejsce = i + 1;	//zmienna przechowujaca miejsce - jako ze petla zaczyna sie od 0
            for(int n = i - 1; n >= 0; n--)
            {
                int idPoprzednika;
                float wynikGracza, wynikPoprzednika;

                //pobieranie ilosci uzyskanych punktow dla dwoch sąsiednich graczy/OP na rankingu
                if(wyswietlanieRankingowPucharowych)
                {
                    //jezeli wyswietlamy ranking pucharow
                    idPoprzednika = Zawody.rankingPucharowy[n];
                    wynikGracza = Zawody.wynikiPucharowe[idGracza];
                    wynikPoprzednika = Zawody.wynikiPucharowe[idPoprzednika];	    
                }
                else
                {
                    //jezeli wuswietlamy rankink zawodow
                    idPoprzednika = Zawody.rankingZawodow[n];
                    wynikGracza = Zawody.wynikiGraczy[idGracza, 0]
                        + Zawody.wynikiGraczy[idGracza, 1];
                    wynikPoprzednika = Zawody.wynikiGraczy[idPoprzednika, 0]
                        + Zawody.wynikiGraczy[idPoprzednika, 1];
                }
                    
                if(wynikGracza == wynikPoprzednika)
                {
                   //jezeli takie same wyswietl miejsce takie samo jak poprzednik
                   miejsce = n + 1;
                }
                else
                { 
                    //w p.p. przerwij petle
                    break;
                }
            }

            string nick;
            if(idGracza < Zawody.iloscGraczy)
            {
                nick = Zawody.nickiGraczy[Zawody.idGraczyLudzkich[idGracza]];
            }
            else
            {
                nick = Zawody.nazwiskaCPU[idGracza - Zawody.iloscGraczy];
            }

            if(wyswietlanieRankingowPucharowych)
            {
                //jezeli wyswietlamy ranking pucharow
                obiketyListRankingowych[i].ustawDanePucharu(
                    miejsce,
                    nick,
                    Zawody.wynikiPucharowe[idGracza]
                );
            }
            else
            {
                //jezeli wuswietlamy rankink zawodow
                obiketyListRankingowych[i].ustawDaneZawodow(
                    miejsce,
                    nick,
                    Zawody.wynikiGraczy[idGracza, 0],
                    Zawody.wynikiGraczy[idGracza, 1],
                    Zawody.wynikiGraczy[idGracza, 0] +
                        Zawody.wynikiGraczy[idGracza, 1]
                );
            }
        }

        //dzialania po wczesniejszm ustawieniu wszystkich danych:
        zestawienieLewe.SetActive(false);
		zestawieniePrawe.SetActive(false);
		panelRankingi.gameObject.SetActive(true);
		przyciskRanks.SetActive(false);
		przyciskJumpScore.SetActive(true);
	}
    
    #endregion
    
    #region funkcje wyświetlajace okna PopUp
    //wyswietlanie okna potwierdzenia wyjscia
    public void wyswietlPopUpKomunikatu( string naglowek, string tresc,  string tekstZatwierdzenia, string tekstOdwolania, ClickDelegate delegatePopUp )
    {
		//metoda wyswietla PopUp z określonym nagłowkiem (zmienna naglowek) , trescia (zmienna tresc), delegatu popUp, ktory bedzie wykonywany po naciskniecie przyciskow w popUpie,
		//opuni ten zglosi odowolanie wyswietlania PopUpa, gdy to juz nasąpi powiadomi delegata oryginalnego ze kliknieto wskany przycisk
	
		//sprawdzenie czy aktualnie nie jest wyswietlany inny PopUp - jezeli jest nie wykonywać nic
		if(wyswietlanyPopUp == true)
		{
			return;
		}
		
        UIPopup klasaPopUpKomunikatu = popUpKomunikatPrefab.GetComponent<UIPopup>();

        klasaPopUpKomunikatu.naglowekText = naglowek;
        klasaPopUpKomunikatu.trescText = tresc;
        klasaPopUpKomunikatu.submitText = tekstZatwierdzenia;
        klasaPopUpKomunikatu.cancelText = tekstOdwolania;

		//dezaktywacja kliknięc na oknach
		aktywacjaReagowaniaPaneli(false);

        GameObject egzemplarzPopup = NGUITools.AddChild(this.gameObject, popUpKomunikatPrefab);

        //ponowne ustawienie zmiennej klasaPopUpKomunikatu - tj aktualnego egzemplarza
        klasaPopUpKomunikatu = egzemplarzPopup.GetComponent<UIPopup>();
        klasaPopUpKomunikatu.SetClickDelegate(zamknietoPopUp);
		
		//zmiana koloru tla okna PopUp podczas pauzowania
		if(naglowek.Contains("Pause"))
		{
			Debug.Log("zmienianie koloru tla popuip");
            UITexture tlo = egzemplarzPopup.GetComponentInChildren<UITexture>();
            if (tlo != null)
			{
                tlo.color = new Color(1.0f, 1.0f, 1.0f, 0.9f);
				Debug.Log("zmienianie koloru tla popup");
			}
		}
		
        pierwotnyDelegatPopUp = delegatePopUp;
		wyswietlanyPopUp = true;
    }
	
	//funkcja wykonywana po zokno PopUp zgłosi ze zamknieto panel PopUpu
	private void zamknietoPopUp( UIPopupState stanPopUp)
	{
		//przywrocenie panela PopUp
		aktywacjaReagowaniaPaneli(true);
		wyswietlanyPopUp = false;
		
		//powiadomienie delegata ze kliknieto wskany przycisk PopUpa
		if(pierwotnyDelegatPopUp != null)
		{
			pierwotnyDelegatPopUp(stanPopUp);
		}
	}
	
	//funkcja aktywujaca/dezaktywujaca reackje panelow na kliknięcia [ ze wzgledu na aktywny POPUP]
	private void aktywacjaReagowaniaPaneli(bool aktywacja)
	{
		BoxCollider[] obiekty = panelSkok.GetComponentsInChildren<BoxCollider>();
		
		for(int i = 0; i < obiekty.Length; ++i)
		{
			obiekty[i].enabled = aktywacja;
		}
		
		obiekty = panelRankingi.GetComponentsInChildren<BoxCollider>();
		
		for(int i = 0; i < obiekty.Length; ++i)
		{
			obiekty[i].enabled = aktywacja;
		}
		
		obiekty = panelPodsumowanie.GetComponentsInChildren<BoxCollider>();
		
		for(int i = 0; i < obiekty.Length; ++i)
		{
			obiekty[i].enabled = aktywacja;
		}
	}
	#endregion
}
