/*
 * Lays out a shared frame of top and bottom bars, sound and music toggles, a coin counter and a
 * Back/GetCoins/Next row, all from the active height and an aspect-derived width. The toggles keep
 * local flags that mirror DaneGlobalne and show one button of each pair at a time. The coin label
 * is refreshed through a static DaneGlobalne delegate, subscribed in Start and removed in
 * OnDestroy. The menu manager calls the public methods to switch the layout and the button states.
 */
using UnityEngine;

public class PanelWspolny : MonoBehaviour {

	public UIRoot root;

	public MenuMenager menuMenager;

	public GameObject pasekGorny;
	public GameObject pasekDolny;

	public GameObject przyciskDzwiekWl;
	public GameObject przyciskDzwiekWyl;

	public GameObject przyciskMuzykaWl;
	public GameObject przyciskMuzykaWyl;
	
	public GameObject przyciskBack;
	public GameObject przyciskGetCoins;	
	public GameObject przyciskNext;
	public UILabel tekstPrzyciskuNext;

	private bool muzykaWlaczona = false;
	private bool dzwiekWlaczony = false;
	public UILabel licznikMonetLabel;

	public GameObject tloPodLicznikiemMonet;

	private float wysokoscPrzyciskowGlownych;
	
	void Start () 
	{
		//sprawdzamy tutaj jaki jest aspect Ratio ekranu, musimy usatwic pozycje naszych elementow pod tym kontem.
		float aspectratio = (float)Screen.width/Screen.height;	
		float height = root.activeHeight;
		float width = height*aspectratio;

		// This value is stored because ustawRozmieszczenie reads it. If that method runs before
		// Start, the value is still zero.
		wysokoscPrzyciskowGlownych = height/7.2f;
		
		//potrzebne zmienne pomocnicze
		Vector3 scale;		//skala - przyadek ze beda sie powtarzalc obiekty co kilka linijek
		Vector3 pos;		//Pozycja - przyadek ze beda sie powtarzalc obiekty co kilka linijek

		//ustawiamy pasek górny
		scale = pasekGorny.transform.localScale;
		pos = pasekGorny.transform.localPosition;

		// The negative y scale flips the top bar. With a width of 1280, scale.y is -133.33 and
		// pos.y = 24 - 133.33 = -109.33.
		scale.y = -width/9.6f;
		scale.x = width;
		pos.y = Mathf.Abs(scale.y*0.18f)-Mathf.Abs(scale.y);
		pos.x = 0;
		pasekGorny.transform.localScale = scale;
		pasekGorny.transform.localPosition = pos;

		//ustawiamy pasek dolny
		scale.y = -scale.y;
		// The bottom bar reuses the same scale with a positive height, so it is not flipped.
		pasekDolny.transform.localScale = scale;

		//ustawiamy przyciski dzwieku i muzyki
		float wielkoscPrzyciskowDzwieku = height*0.094f;
		float poprawka = wielkoscPrzyciskowDzwieku*0.2f;
		pos = przyciskMuzykaWyl.transform.localPosition;
		pos.z = 0;
		// The music buttons sit in the top-right corner, inset by poprawka. At a height of 720 the
		// size is 67.68 and poprawka is 13.54, so x = 640 - 13.54 - 33.84, which is about 592.6.
		pos.x = width/2-poprawka-wielkoscPrzyciskowDzwieku/2;
		pos.y = height/2-poprawka/2-wielkoscPrzyciskowDzwieku/2;
		przyciskMuzykaWyl.transform.localPosition = pos;
		UIEventListener.Get(przyciskMuzykaWyl).onClick += zmianaMuzyka;

		// Both buttons of a pair share one position and one handler. The SetActive calls below
		// keep exactly one of them visible.
		przyciskMuzykaWl.transform.localPosition = pos;
		UIEventListener.Get(przyciskMuzykaWl).onClick += zmianaMuzyka;

		// The sound pair goes one button width plus one gap to the left of the music pair.
		pos.x =  pos.x - poprawka - wielkoscPrzyciskowDzwieku;
		przyciskDzwiekWyl.transform.localPosition = pos;
		UIEventListener.Get(przyciskDzwiekWyl).onClick += zmianaDzwiek;

		przyciskDzwiekWl.transform.localPosition = pos;
		UIEventListener.Get(przyciskDzwiekWl).onClick += zmianaDzwiek;

		muzykaWlaczona = DaneGlobalne.czyMuzykaJestWlaczona();
		dzwiekWlaczony = DaneGlobalne.czyDzwiekJestWlaczony();

		przyciskMuzykaWl.SetActive(!muzykaWlaczona);
		przyciskMuzykaWyl.SetActive(muzykaWlaczona);
		przyciskDzwiekWl.SetActive(!dzwiekWlaczony);
		przyciskDzwiekWyl.SetActive(dzwiekWlaczony);

		aktualizujLicznikMonet();

		float wielkoscPrzycisku = height*0.07f;
		float dlugoscTlaLicznikow = wielkoscPrzycisku*3.69f;
		Vector3 posKasa = tloPodLicznikiemMonet.transform.localPosition;
		posKasa.x = poprawka/2 + dlugoscTlaLicznikow/2;
		// pos.y still holds the y of the sound buttons, so the coin background hangs below them.
		posKasa.y = pos.y - height/2;

		tloPodLicznikiemMonet.transform.localPosition = posKasa;
		Vector3 monLabPoz = licznikMonetLabel.transform.localPosition;
		// The label is shifted right by 11% of the background's length.
		monLabPoz.x = posKasa.x + dlugoscTlaLicznikow*0.11090141f;
		monLabPoz.y = posKasa.y;
		licznikMonetLabel.transform.localPosition = monLabPoz;

		pos.x = -width/2 + width*0.17f;
		// The bottom row sits one bar height above the screen's bottom edge, but it is capped at
		// przyciskExtraGory. At a height of 720, -226.67 is above the cap of -239, so the row is
		// clamped to -239.
		pos.y = -height/2 + scale.y;

		float przyciskExtraGory = -height*0.7625f + height/2 - wysokoscPrzyciskowGlownych/2;

		if(pos.y > przyciskExtraGory)
			pos.y = przyciskExtraGory;

		przyciskBack.transform.localPosition = pos;
		UIEventListener.Get(przyciskBack).onClick += uruchomionoBack;
		
		pos.x = 0;
		przyciskGetCoins.transform.localPosition = pos;//w misjach nie chcial sie pojawiac licznik podczas losowanie jakies init
		UIEventListener.Get(przyciskGetCoins).onClick += uruchomionoGetCoins;
		
		pos.x = width*0.33f;
		przyciskNext.transform.localPosition = pos;
		UIEventListener.Get(przyciskNext).onClick += uruchomionoNext;

		// Without the removal in OnDestroy, this static delegate would keep calling into a
		// destroyed panel.
		DaneGlobalne.zmianaIlosciKasyDelegate += aktualizujLicznikMonet; 
	}

	void OnDestroy()
	{
		DaneGlobalne.zmianaIlosciKasyDelegate -= aktualizujLicznikMonet;
	}

	void zmianaDzwiek(GameObject sender)
	{
		Debug.Log("zmiana Dzwieku");
		// The flag is flipped, stored globally and then shown by swapping which button is active.
		dzwiekWlaczony = !dzwiekWlaczony;
		DaneGlobalne.ustawDzwiek(dzwiekWlaczony);

		przyciskDzwiekWl.SetActive(!dzwiekWlaczony);
		przyciskDzwiekWyl.SetActive(dzwiekWlaczony);
	}

	void zmianaMuzyka(GameObject sender)
	{
		Debug.Log("zmiana Muzyki");
		muzykaWlaczona = !muzykaWlaczona;
		DaneGlobalne.ustawMuzyke(muzykaWlaczona);

		przyciskMuzykaWl.SetActive(!muzykaWlaczona);
		przyciskMuzykaWyl.SetActive(muzykaWlaczona);

		// Music changes also make the menu manager re-check its music settings.
		menuMenager.zrewidujUstawieniaMuzyki();
	}

	private void uruchomionoBack(GameObject sender)
	{
		menuMenager.zaladujPoprzedniPanel();
	}

	private void uruchomionoGetCoins(GameObject sender)
	{
		menuMenager.zaladujPanel(TypPanelu.sklep);
	}

	private void uruchomionoNext(GameObject sender)
	{
		menuMenager.zaladujNastepnyPanel();
	}
	
	public void aktualizujLicznikMonet()
	{
		long kasa = DaneGlobalne.dajIloscKasy();

		// The format groups the digits in threes, separated by spaces.
		string liczba = "Coins: " + kasa.ToString("# ### ### ##0");

		// Totals above twelve digits get a taller line height of 40 instead of 20.
		if(kasa > 999999999999L)
		{
			licznikMonetLabel.lineHeight = 40;
		}
		else
		{
			licznikMonetLabel.lineHeight = 20;
		}
		licznikMonetLabel.text = liczba;
	}

	//funkcja przenosi pod spodem pasek dolny jesli to jest glowny wybor panele to pasek ma byc inaczej byc kolo koszyka itp
	public void ustawRozmieszczenie(bool panelGlowny)
	{
		float aspectratio = (float)Screen.width/Screen.height;	
		float height = root.activeHeight;
		float width = height*aspectratio;

		float wysKopiiPaska = width/9.6f;

		Vector3 pos = pasekDolny.transform.localPosition;

		if(panelGlowny)
		{
			pasekGorny.SetActive(false);
			// In main mode the top bar is hidden and the bottom bar is raised. At 1280x720 this
			// gives 43.2 + (46.5 - 66.67), which is about 23.03.
			pos.y = height*0.06f + (wysokoscPrzyciskowGlownych*0.93f/2 - wysKopiiPaska/2);
		}
		else
		{
			pasekGorny.SetActive(true);
			pos.y = 0;
		}

		pasekDolny.transform.localPosition = pos;
	}

	public void wyswietlajPrzyciskiDolne(bool wyswietlaniePrzyciskow, bool sklep)
	{
		przyciskBack.SetActive(wyswietlaniePrzyciskow);
		przyciskGetCoins.SetActive(wyswietlaniePrzyciskow);
		przyciskNext.SetActive(wyswietlaniePrzyciskow);

		Vector3 przyciskBackPos = przyciskBack.transform.localPosition;
		// The shop view hides GetCoins and Next and pins Back at -315. Any other view lines Back
		// up with GetCoins.
		if(sklep)
		{
			przyciskGetCoins.SetActive(false);
			przyciskNext.SetActive(false);
			przyciskBackPos.y = -315;
		}
		else
		{
			przyciskBackPos.y = przyciskGetCoins.transform.localPosition.y;
		}
		przyciskBack.transform.localPosition = przyciskBackPos;
	}

	public void ustawDostepnoscNext(bool dostepnosc)
	{
		// Every UIButton on Next is toggled, and UpdateColor refreshes its look at once.
		UIButton[] przyciski = przyciskNext.GetComponents<UIButton>();
		foreach(UIButton b in przyciski)
		{
			b.isEnabled = dostepnosc;
			b.UpdateColor(dostepnosc, false);
		}
	}

	public void ustawTekstPrzyciskuNextNaStart(bool start)
	{
		if(start)
		{
			tekstPrzyciskuNext.text = "Start";
		}
		else
		{
			tekstPrzyciskuNext.text = "Next";
		}
	}
}
