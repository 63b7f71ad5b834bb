/*
 * Drives the vehicle-picker screen. Start sizes and places the backdrop, arrows, Unlock button and
 * labels from the UI root's active height and the screen ratio, wires the click handlers, then
 * shows the vehicle stored in DaneGlobalne. Vehicle numbers are 1-based, and every change of
 * number goes through aktualizujWyswietlanyPojazd, which updates the arrows, the label, Unlock and
 * Next, and activates the matching model. Unlocking opens a purchase popup whose callback checks
 * the coins again before spending them.
 */
using UnityEngine;

public class WyborPojazdow : MonoBehaviour {
	public UIRoot root;
	public MenuMenager menuMenager;
	public PanelWspolny panelWspolny;
	
	public GameObject tloPodPojazdem;
	public GameObject przelacznikWLewo;
	public GameObject przelacznikWPrawo;
	public GameObject przyciskUnlock;
	public UILabel naglowekLabel;
	public UILabel tekstKosztuLabel;
	public GameObject[] pojazdy;
	
	/// <summary>
	/// Names are indexed by vehicle number minus one, so entry 0 belongs to vehicle 1.
	/// </summary>
	private string[] nazwyPojazdow = {"CCJ Racer", "Monster Truck", "Mini Roadster", "Crazy Cow Vehicle","Flying Racer", "Crazy Toilet Vehicle", "Farm Tractor"};
	
	/// <summary>
	/// The arrows are disabled at 1 and at DaneGlobalne.iloscPojazdow, which stops clicks from
	/// stepping past either end.
	/// </summary>
	private int aktualnyPojazd;
	private bool odblokowany;
	private string kosztTekst;
	private float wysokoscPrzycisku;
	
	// Use this for initialization
	void Start () {
		float screenRatio = (float)Screen.width/Screen.height;
		float activeHeight = root.activeHeight;
		// Width of the UI in virtual units; for example, activeHeight 720 on a 16:9 screen gives
		// 1280.
		float activeWidth = activeHeight * screenRatio;
		
		aktualnyPojazd = DaneGlobalne.numerWybranegoSamochodu;
		// This default arrow size is kept only when the backdrop gets clamped by height below.
		wysokoscPrzycisku = activeHeight * (0.15f - 0.016f);
		
		//skalowanie tla
		float rozmiarTlaSchowkaW = activeWidth * 0.825f;
		float rozmiarTlaSchowkaH = rozmiarTlaSchowkaW * 0.4545f;
		
		float maxY = activeHeight * 0.5625f;
		// The backdrop is 82.5% of the width at about 2.2:1, capped at 56.25% of the height. At
		// 1280x720, 1056 wide gives 480 high, which is over the 405 cap, so it becomes 891 by 405.
		// At 960 wide it is 792 by 360, which fits, so the arrows are sized from the width
		// instead: 960 × 0.0896 ≈ 86.
		if(rozmiarTlaSchowkaH > maxY){
			rozmiarTlaSchowkaH = maxY;
			rozmiarTlaSchowkaW = rozmiarTlaSchowkaH * 2.2f;
		} else {
			wysokoscPrzycisku = activeWidth * 0.0896f;
		}
		
		Vector3 skala = tloPodPojazdem.transform.localScale;
		skala.x = rozmiarTlaSchowkaW;
		skala.y = rozmiarTlaSchowkaH;
		tloPodPojazdem.transform.localScale = skala;
		
		Vector3 pozycja = tloPodPojazdem.transform.localPosition;
		pozycja.x = 0;
		pozycja.y = activeHeight * 0.05f;
		tloPodPojazdem.transform.localPosition = pozycja;
		
		//ustawienie przelacznikow
		Vector3 pozycjaPomocnicza = przelacznikWLewo.transform.localPosition;
		// The arrows sit on the backdrop's left and right edges, level with its centre.
		pozycjaPomocnicza.x = -rozmiarTlaSchowkaW/2f;
		pozycjaPomocnicza.y = pozycja.y;
		przelacznikWLewo.transform.localPosition = pozycjaPomocnicza;
		
		pozycjaPomocnicza.x = rozmiarTlaSchowkaW/2f;
		przelacznikWPrawo.transform.localPosition = pozycjaPomocnicza;
		
		Vector3 rozmiar = Vector3.zero;
		rozmiar.x = wysokoscPrzycisku;
		rozmiar.y = wysokoscPrzycisku;
		przelacznikWLewo.GetComponent<BoxCollider>().size = rozmiar;
		przelacznikWPrawo.GetComponent<BoxCollider>().size = rozmiar;
		// Colliders get the size with zero depth; z is set to 1 only for the tween targets' scale.
		rozmiar.z = 1;
		przelacznikWLewo.GetComponent<UIButton>().tweenTarget.transform.localScale = rozmiar;
		przelacznikWPrawo.GetComponent<UIButton>().tweenTarget.transform.localScale = rozmiar;
		
		UIEventListener.Get(przelacznikWLewo).onClick += przelaczNaPoprzedniPojazd;
		UIEventListener.Get(przelacznikWPrawo).onClick += przelaczNaNastepnyPojazd;
		
		//ustawienie przycisku Unlock
		pozycjaPomocnicza.x = 0;
		pozycjaPomocnicza.y = -activeHeight * 0.18f;
		przyciskUnlock.transform.localPosition = pozycjaPomocnicza;
		
		UIEventListener.Get(przyciskUnlock).onClick += uzytoUnlock;
		
		//ustawienie tekstow
		Vector3 poz = naglowekLabel.transform.localPosition;
		poz.y = -(int)(activeWidth * 0.05f);
		naglowekLabel.transform.localPosition = poz;
		
		// Puts the cost label near the backdrop's top edge: the backdrop's centre plus half its
		// height, less 0.76 of the label's own height.
		poz.y = tloPodPojazdem.transform.localPosition.y + skala.y/2f - tekstKosztuLabel.transform.localScale.y*0.76f;
		tekstKosztuLabel.transform.localPosition = poz;
		
		foreach(GameObject samochodek in pojazdy){
			samochodek.transform.localPosition = pozycja;
		}
		
		aktualizujWyswietlanyPojazd();
	}
	
	private void przelaczNaNastepnyPojazd(GameObject sender){	
		aktualnyPojazd++;
		aktualizujWyswietlanyPojazd();
	}
	
	private void przelaczNaPoprzedniPojazd(GameObject sender){
		aktualnyPojazd--;
		aktualizujWyswietlanyPojazd();
	}
	
	private void aktualizujWyswietlanyPojazd(){
		UIButton przyciskWLewo = przelacznikWLewo.GetComponent<UIButton>();
		UIButton przyciskWPrawo = przelacznikWPrawo.GetComponent<UIButton>();
		
		if(aktualnyPojazd == 1){
			przyciskWLewo.isEnabled = false;
		} else {
			przyciskWLewo.isEnabled = true;
		}
		
		if(aktualnyPojazd == DaneGlobalne.iloscPojazdow){
			przyciskWPrawo.isEnabled = false;
		} else {
			przyciskWPrawo.isEnabled = true;
		}
		
		// An unlocked vehicle hides Unlock, enables Next and becomes the global selection. A
		// locked one only shows its price, so browsing locked vehicles leaves the earlier
		// selection in DaneGlobalne.
		odblokowany = DaneGlobalne.czyPojazdJestOdblokowany(aktualnyPojazd);
		
		kosztTekst = nazwyPojazdow[aktualnyPojazd-1];
		
		if(odblokowany){
			przyciskUnlock.SetActive(false);
			panelWspolny.ustawDostepnoscNext(true);
			DaneGlobalne.numerWybranegoSamochodu = aktualnyPojazd;
		} else {
			przyciskUnlock.SetActive(true);
			kosztTekst = kosztTekst + " - Cost: " + DaneGlobalne.dajCeneOdblokowaniaPojazdu(aktualnyPojazd).ToString("# ### ##0") + " Coins";
			panelWspolny.ustawDostepnoscNext(false);
		}
		
		tekstKosztuLabel.text = kosztTekst;
		
		// The current model is activated first, then every other one is hidden.
		GameObject aktualnyPojazdGO = pojazdy[aktualnyPojazd - 1];
		aktualnyPojazdGO.SetActive(true);
		
		foreach(GameObject samochod in pojazdy){
			if(samochod != aktualnyPojazdGO){
				samochod.SetActive(false);
			}
		}
	}
	
	/// <summary>
	/// This only opens the popup, and nothing is spent here. It offers Buy when the coins cover the
	/// price, otherwise Get Coins along with the shortfall.
	/// </summary>
	private void uzytoUnlock(GameObject sender){
		int cena = DaneGlobalne.dajCeneOdblokowaniaPojazdu(aktualnyPojazd);
		string napis = nazwyPojazdow[aktualnyPojazd - 1];
		string wiadomosc = "Vehicle cost: " + cena.ToString("# ### ##0") + " coins";
		
		if(cena <= DaneGlobalne.dajIloscKasy()){
			menuMenager.wyswietlPopUpZakupow(napis, wiadomosc, "Buy", zamknietoPopUP);
		} else {
			wiadomosc = wiadomosc + "\nYou need " + (cena - DaneGlobalne.dajIloscKasy()).ToString("# ### ##0") + " more coins";
			menuMenager.wyswietlPopUpZakupow(napis, wiadomosc, "Get Coins", zamknietoPopUP);
		}
	}
	
	private void zamknietoPopUP(UIPopupState wybranaOpcja){
		// Any option except CANCEL goes on, and the price is compared with the coins held at close
		// time.
		if(wybranaOpcja == UIPopupState.CANCEL){
			return;
		}
		
		int cena = DaneGlobalne.dajCeneOdblokowaniaPojazdu(aktualnyPojazd);
		
		if(cena <= DaneGlobalne.dajIloscKasy()){
			DaneGlobalne.odblokujPojazd(aktualnyPojazd);
			DaneGlobalne.odejmijKase(cena);
			NGUITools.PlaySound(menuMenager.kupowanieClip, 0.5f, 1f);
			
		} else {
			menuMenager.zaladujPanel(TypPanelu.sklep);
		}
		
		// Refreshing makes a newly unlocked vehicle drop its Unlock button and become the selected
		// one.
		aktualizujWyswietlanyPojazd();
	}
}
