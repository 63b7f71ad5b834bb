/*
 * Runs the hill-selection screen. Start fills the K and HS distances, lays out the world scroller
 * and grid from the UI root's size, and hooks each hill checkbox to kliknietoSkocznie. A hill is
 * addressed by a flat 0-based index, which splits into a 1-based world number and a TypSkoczni by
 * division and remainder by DaneGlobalne.iloscSkoczniWSwiecie. The wybraneSkocznie flags hold the
 * selection. Clicks, purchases and restores all refresh the view through aktualizujWidokSkoczni,
 * which also gates Next, and zatwierdzWybraneSkocznie turns the flags into the hill list Zawody
 * needs to start a cup or single event.
 */
using UnityEngine;

public class WyborSkoczni : MonoBehaviour {
	public UIRoot root;
	public MenuMenager menuMenager;
	public PanelWspolny panelWspolny;
	public UILabel[] nazwySkoczni;
	public UILabel[] daneSkoczni;
	public UICheckbox[] zaznaczeniaSkoczni;
	public GameObject[] tlaZaznaczen;
	public GameObject[] blokadySkoczni;
	
	public UIGrid siatkaSwiatow;
	public GameObject[] swiaty;
	public UILabel naglowekLabel;
	
	public UIPanel scrollBar;
	public GameObject tloScrollBar;
	public UIPanel panelScrolowany;
	
	
	/// <summary>
	/// Created by whichever runs first, Start or ustawZaznaczeniaZUstawien.
	/// </summary>
	private bool[] wybraneSkocznie;
	private int iloscWybranychSkoczni;
	/// <summary>
	/// Index of the locked hill whose purchase popup is open; zamknietoPopUP reads it back, since
	/// the popup callback gets only the chosen option.
	/// </summary>
	private int idKliknietejSkoczni;
	/// <summary>
	/// Copied from DaneGlobalne when the component is created; it sizes every per-hill array and
	/// loop.
	/// </summary>
	private int iloscSkoczni = DaneGlobalne.iloscSkoczni;
	private int[] punktyK;
	private int[] punktyHS;
	
	// Use this for initialization
	void Start () {
		wypelnijPunktySkoczni();
		utworzTabliceWybranychSkoczniJesliNieIstnieje();
		
		float screenRatio = (float)Screen.width/Screen.height;
		float activeHeight = root.activeHeight;
		float activeWidth = activeHeight * screenRatio;
		
		for(int i = 0; i < iloscSkoczni; i++){
			daneSkoczni[i].text = "K: " + punktyK[i] + "m HS: " + punktyHS[i] + "m";
		}
		
		
		Vector3 poz = naglowekLabel.transform.localPosition;
		poz.y = -(int)(activeWidth * 0.05f);
		naglowekLabel.transform.localPosition = poz;
		
		// Layout example at 1280x720: world cell 96, scrollbar 279.36, scrollbar background
		// 293.33.
		float rozmiarSwiata = activeHeight/7.5f;
		float scrollbarWidth = rozmiarSwiata * 2.91f;
		float scrollbarTlaWidth = scrollbarWidth * 1.05f;
		
		// Puts the background's centre at 17% of the width, and the next line makes that relative
		// to the screen centre: 217.6 − 146.66 = 70.94, then −640 + 70.94 = −569.06.
		float scrollBarLeftOffset = activeWidth * 0.17f - scrollbarTlaWidth/2f; 
		scrollBarLeftOffset = -activeWidth/2f + scrollBarLeftOffset;
		
		Vector3 poz2 = scrollBar.transform.localPosition;
		poz2.x = scrollBarLeftOffset;
		scrollBar.transform.localPosition = poz2;
		
		Vector3 rozmiartla = tloScrollBar.transform.localScale;
		// Twice the offset's magnitude, 1138.13 in the example.
		rozmiartla.x = Mathf.Abs(scrollBarLeftOffset) * 2f;
		tloScrollBar.transform.localScale = rozmiartla;
		
		
		Vector4 rozmiarPanelu = panelScrolowany.clipRange;
		// clipRange z is the clip width, here the full UI width.
		rozmiarPanelu.z = activeWidth;
		panelScrolowany.clipRange = rozmiarPanelu;
		
		// Same value as the first offset, 70.94 in the example.
		float softness = activeWidth * 0.17f - scrollbarTlaWidth/2f;
		panelScrolowany.clipSoftness = new Vector2(softness , 1f);
		
		
		//ustawienie siatki
		float rozmiarKomorki = activeWidth * 0.33f;
		
		Vector3 poz3 = siatkaSwiatow.transform.localPosition;
		// Grid starts at −569.06 + 146.66 = −422.4, which is 17% of the width from the left edge,
		// with cells 422.4 (33% of the width) apart.
		poz3.x = scrollBarLeftOffset + scrollbarTlaWidth/2f;
		siatkaSwiatow.transform.localPosition = poz3;
		
		siatkaSwiatow.cellWidth = rozmiarKomorki;
		siatkaSwiatow.Reposition();
		
		aktualizujWidokSkoczni();
		
		
		
		for(int i=0; i<iloscSkoczni; i++){
			UIEventListener.Get(zaznaczeniaSkoczni[i].gameObject).onClick += kliknietoSkocznie;
		}
		
		//wyrownanie wielkosci flag dla roznych proporcji ekranu
		if(screenRatio < 1.3f){
			Vector3 skala = new Vector3(0.9f,0.9f,0.9f);
			for(int i=0; i<DaneGlobalne.iloscSwiatow; i++){
				swiaty[i].transform.localScale = skala;
			}
		}
	}
	
	public void aktualizujWidokSkoczni(){
		// Labels of locked hills are drawn white at 66% alpha.
		Color szary = new Color(1,1,1,0.66f);
		iloscWybranychSkoczni = 0;
		
		for(int i=0; i<iloscSkoczni; i++){
			// Converts the flat index to world and type; if each world had three hills, index 7
			// would be world 3, type value 1.
			int nrSwiata = (i/DaneGlobalne.iloscSkoczniWSwiecie) + 1;
			TypSkoczni typSkoczni = (TypSkoczni)(i%DaneGlobalne.iloscSkoczniWSwiecie);
			
			bool skoczniaJestOdblokowana = DaneGlobalne.czySkoczniaJestOdblokowana(nrSwiata, typSkoczni);
			// For a locked hill the checkbox is disabled, isChecked is not updated and the flag is
			// not counted, though the flag itself is kept.
			zaznaczeniaSkoczni[i].enabled = skoczniaJestOdblokowana;
			
			tlaZaznaczen[i].SetActive(skoczniaJestOdblokowana);
			blokadySkoczni[i].SetActive(!skoczniaJestOdblokowana);
			
			if(skoczniaJestOdblokowana){
				nazwySkoczni[i].color = Color.white;
				daneSkoczni[i].color = Color.white;
				zaznaczeniaSkoczni[i].isChecked = wybraneSkocznie[i];
				
				if(wybraneSkocznie[i]){
					iloscWybranychSkoczni++;
				}
				
				
			} else {
				nazwySkoczni[i].color = szary;
				daneSkoczni[i].color = szary;
			}
		}
		
		// Next is enabled only for three or more counted hills in a cup, or exactly one in any
		// other mode.
		if(Zawody.wybranyTypRozgrywki == TypRozgrywki.puchar){
			if(iloscWybranychSkoczni < 3){
				panelWspolny.ustawDostepnoscNext(false);
			} else {
				panelWspolny.ustawDostepnoscNext(true);
			}
			
		} else {
			if(iloscWybranychSkoczni != 1){
				panelWspolny.ustawDostepnoscNext(false);
			} else {
				panelWspolny.ustawDostepnoscNext(true);
			}
		}
	}
	
	private void kliknietoSkocznie(GameObject sender){
		int idSkoczniKtoraKliknieta = -1;
		
		for(int i=0; i<iloscSkoczni; i++){
			if(zaznaczeniaSkoczni[i].gameObject == sender){
				idSkoczniKtoraKliknieta = i;
				break;
			}
		}	
		
		// −1 means the sender matched no hill checkbox, so the click is ignored.
		if(idSkoczniKtoraKliknieta == -1){
			return;
		}
		
		int nrSwiata;
		TypSkoczni typSkoczni;
		wyznaczNrSwiataiTypNaPodstawieIDSkoczni(idSkoczniKtoraKliknieta, out nrSwiata, out typSkoczni);
		
		if(DaneGlobalne.czySkoczniaJestOdblokowana(nrSwiata, typSkoczni)){
			// Outside cup mode, picking an unselected hill first clears all flags so only one
			// stays selected, and clicking the selected hill turns it off. In a cup, each click
			// toggles only its own hill.
			if(wybraneSkocznie[idSkoczniKtoraKliknieta] == false && Zawody.wybranyTypRozgrywki != TypRozgrywki.puchar){
				for(int i=0; i<iloscSkoczni; i++){
					wybraneSkocznie[i] = false;
				}
			}
			
			wybraneSkocznie[idSkoczniKtoraKliknieta] = !wybraneSkocznie[idSkoczniKtoraKliknieta];
		} else {
			idKliknietejSkoczni = idSkoczniKtoraKliknieta;
			probaOdblokowaniaSkoczni(nrSwiata, typSkoczni);
		}
		
		aktualizujWidokSkoczni();
	}
	
	private void probaOdblokowaniaSkoczni(int nrSwiata, TypSkoczni typSkoczni){
		int cena = DaneGlobalne.dajCeneSkoczni(nrSwiata, typSkoczni);
		
		string napis = "World " + nrSwiata;
		
		// A type value with no case here leaves just the world in the title.
		switch(typSkoczni){
		case TypSkoczni.normalna:
			napis = napis + " - Normal Hill";
			break;
		case TypSkoczni.duza:
			napis = napis + " - Large Hill";
			break;
		case TypSkoczni.mamucia:
			napis = napis + " - Flying Hill";
			break;
		}
		
		string wiadomosc = "Hill cost: " + cena.ToString("# ### ##0") + " coins";
		
		// Offers Buy when the coins cover the price, otherwise Get Coins with the shortfall; a
		// cost of 5000 with 3200 coins shows 1800 more.
		if(cena <= DaneGlobalne.dajIloscKasy()){
			menuMenager.wyswietlPopUpZakupow(napis, wiadomosc, "Buy", zamknietoPopUP);
		} else {
			wiadomosc = wiadomosc + "\nYou need " + (cena - DaneGlobalne.dajIloscKasy()).ToString("# ### ##0") + " more coins";
			menuMenager.wyswietlPopUpZakupow(napis, wiadomosc, "Get Coins", zamknietoPopUP);
		}
	}
	
	private void zamknietoPopUP(UIPopupState wybranaOpcja){
		if(wybranaOpcja == UIPopupState.CANCEL){
			return;
		}
		
		int nrSwiata;
		TypSkoczni typSkoczni;
		wyznaczNrSwiataiTypNaPodstawieIDSkoczni(idKliknietejSkoczni, out nrSwiata, out typSkoczni);
		// Price and coins are checked again at close time; a shortfall loads the shop panel
		// instead.
		int cena = DaneGlobalne.dajCeneSkoczni(nrSwiata, typSkoczni);
		
		if(cena <= DaneGlobalne.dajIloscKasy()){
			DaneGlobalne.odblokujSkocznie(nrSwiata, typSkoczni);
			DaneGlobalne.odejmijKase(cena);
			NGUITools.PlaySound(menuMenager.kupowanieClip, 0.5f, 1f);
		} else {
			menuMenager.zaladujPanel(TypPanelu.sklep);
		}
		
		aktualizujWidokSkoczni();
	}
	
	private void wyznaczNrSwiataiTypNaPodstawieIDSkoczni(int idSkoczni, out int nrSwiata, out TypSkoczni typSkoczni){
		// An out-of-range index gives world −1 and the normal type.
		if(idSkoczni < 0 || idSkoczni >= iloscSkoczni){
			nrSwiata = -1;
			typSkoczni = TypSkoczni.normalna;
			return;
		}
		
		nrSwiata = (idSkoczni/DaneGlobalne.iloscSkoczniWSwiecie) + 1;
		typSkoczni = (TypSkoczni)(idSkoczni%DaneGlobalne.iloscSkoczniWSwiecie);
	}
	
	public void ustawZaznaczeniaZUstawien(){
		utworzTabliceWybranychSkoczniJesliNieIstnieje();
		
		// Cup mode copies the saved cup flags. Other modes clear every flag and mark only the hill
		// last used alone, whose saved ID indexes the array directly.
		if(Zawody.wybranyTypRozgrywki == TypRozgrywki.puchar){
			bool[] pomocnicza = DaneGlobalne.dajOstatnieUzycieSkoczniWPucharze();
			
			for(int i=0; i<iloscSkoczni; i++){
				wybraneSkocznie[i] = pomocnicza[i];
			}
		} else {
			for(int i=0; i<iloscSkoczni; i++){
				wybraneSkocznie[i] = false;
			}
			
			wybraneSkocznie[DaneGlobalne.dajIDSkoczniOstatnioUzytejPojedynczo()] = true;
		}
		
		aktualizujWidokSkoczni();
	}
	
	public UIPanel[] dajPaneleDoAnimacji(){
		// Scrolled panel first, then the scrollbar panel.
		UIPanel[] tablica = new UIPanel[2];
		tablica[0] = panelScrolowany;
		tablica[1] = scrollBar;
		
		return tablica;
	}
	
	private void utworzTabliceWybranychSkoczniJesliNieIstnieje(){
		if(wybraneSkocznie == null){
			wybraneSkocznie = new bool[iloscSkoczni];
		}
	}
	
	public bool zatwierdzWybraneSkocznie(){
		// Writes the 1-based numbers of flagged hills in ascending order, and their count, into
		// Zawody before the mode check, so both are set even when false is returned.
		iloscWybranychSkoczni = 0;
		
		for(int i=0; i<iloscSkoczni; i++){
			if(wybraneSkocznie[i]){
				Zawody.numerySkoczniPucharowych[iloscWybranychSkoczni] = i+1;
				iloscWybranychSkoczni++;
			}
		}
		
		Zawody.iloscSkoczni = iloscWybranychSkoczni;
		
		// Training and single events need exactly one hill and save its 0-based index. A cup needs
		// three or more and saves every flag. The method returns true only after the matching
		// start call.
		if(Zawody.wybranyTypRozgrywki == TypRozgrywki.trening || Zawody.wybranyTypRozgrywki == TypRozgrywki.pojedyczneZawody){
			if(iloscWybranychSkoczni == 1){
				DaneGlobalne.ustawIDOstatnioUzytejSkoczniPojedynczo(Zawody.numerySkoczniPucharowych[0] - 1);
				Zawody.zacznijNoweZawody();
			} else {
				return false;
			}
			
		} else if(Zawody.wybranyTypRozgrywki == TypRozgrywki.puchar){
			if(iloscWybranychSkoczni >= 3){
				DaneGlobalne.ustawOstatnieUzycieSkoczniWPucharze(wybraneSkocznie);
				Zawody.zacznijNowyPuchar();
			} else {
				return false;
			}
		} else {
			return false;
		}
		
		return true;
	}
	
	private void wypelnijPunktySkoczni(){
		punktyK = new int[iloscSkoczni];
		punktyHS = new int[iloscSkoczni];
		
		// Indexed by flat hill index and written in blocks of three; a literal such as 080 is
		// plain decimal, since C# has no octal literals.
		punktyK[0] = 080;
		punktyHS[0] = 108;
		punktyK[1] = 120;
		punktyHS[1] = 145;
		punktyK[2] = 180;
		punktyHS[2] = 205;
		
		punktyK[3] = 085;
		punktyHS[3] = 107;
		punktyK[4] = 130;
		punktyHS[4] = 160;
		punktyK[5] = 190;
		punktyHS[5] = 220;

		punktyK[6] = 080;
		punktyHS[6] = 107;
		punktyK[7] = 150;
		punktyHS[7] = 177;
		punktyK[8] = 225;
		punktyHS[8] = 265;

		punktyK[9] = 080;
		punktyHS[9] = 107;
		punktyK[10] = 155;
		punktyHS[10] = 179;
		punktyK[11] = 230;
		punktyHS[11] = 270;

		punktyK[12] = 225;
		punktyHS[12] = 237;
		punktyK[13] = 290;
		punktyHS[13] = 308;
		punktyK[14] = 515;
		punktyHS[14] = 550;
		
		punktyK[15] = 070;
		punktyHS[15] = 085;
		punktyK[16] = 130;
		punktyHS[16] = 160;
		punktyK[17] = 185;
		punktyHS[17] = 216;
	}
}
