/*
 * Handles the game-mode picker. Each button handler stores its mode in a local field and in
 * Zawody.wybranyTypRozgrywki, then aktulizujStanPaneluWyboruTrybu redraws the panel. Start reads
 * the mode back from Zawody before the first redraw, so the highlight matches the mode chosen
 * earlier.
 */
using UnityEngine;

public class WyborTrybuRozgrywki : MonoBehaviour {
	public UIRoot root;
	public GameObject hillsCupButton;
	public GameObject oneHillButton;
	public GameObject practiseButton;
	public GameObject zaznaczenie;
	public UILabel nickLabel;
	
	/// <summary>
	/// Local copy of the mode; each write in this class sets Zawody.wybranyTypRozgrywki to the same
	/// value.
	/// </summary>
	private TypRozgrywki wybranyTypRozgrywki;
	
	// Use this for initialization
	void Start () {
		wybranyTypRozgrywki = Zawody.wybranyTypRozgrywki;
		
		UIEventListener.Get(hillsCupButton).onClick += wybranoPuchar;
		UIEventListener.Get(oneHillButton).onClick += wybranoPojedynczeZawody;
		UIEventListener.Get(practiseButton).onClick += wybranoTrening;
		
		aktulizujStanPaneluWyboruTrybu();
		
		nickLabel.text = DaneGlobalne.dajNickGracza(1);
	}
	
	void wybranoPuchar(GameObject sender){
		wybranyTypRozgrywki = TypRozgrywki.puchar;
		Zawody.wybranyTypRozgrywki = TypRozgrywki.puchar;
		
		aktulizujStanPaneluWyboruTrybu();
	}
	
	void wybranoPojedynczeZawody(GameObject sender){
		wybranyTypRozgrywki = TypRozgrywki.pojedyczneZawody;
		Zawody.wybranyTypRozgrywki = TypRozgrywki.pojedyczneZawody;
		
		aktulizujStanPaneluWyboruTrybu();
	}
	
	void wybranoTrening(GameObject sender){
		wybranyTypRozgrywki = TypRozgrywki.trening;
		Zawody.wybranyTypRozgrywki = TypRozgrywki.trening;
		
		aktulizujStanPaneluWyboruTrybu();
	}
	
	public void aktulizujStanPaneluWyboruTrybu(){
		// With any player count other than one, every UIButton on the practice object is disabled
		// and greyed, and a practice choice falls back to the cup.
		if(Zawody.iloscGraczy != 1){
			UIButton[] tabPrzycisków = practiseButton.GetComponents<UIButton>();
			
			foreach(UIButton przycisk in tabPrzycisków){
				przycisk.isEnabled = false;
				przycisk.UpdateColor(false, false);
			}
			
			if(wybranyTypRozgrywki == TypRozgrywki.trening){
				wybranyTypRozgrywki = TypRozgrywki.puchar;
				Zawody.wybranyTypRozgrywki = TypRozgrywki.puchar;
			}
			
		} else {
			UIButton[] tabPrzycisków = practiseButton.GetComponents<UIButton>();
			
			foreach(UIButton przycisk in tabPrzycisków){
				przycisk.isEnabled = true;
				przycisk.UpdateColor(true, false);
			}
			
			// Single-player mode re-reads player 1's nick into the label.
			nickLabel.text = DaneGlobalne.dajNickGracza(1);
		}
		
		// Moves the highlight by copying the chosen button's local position.
		switch(wybranyTypRozgrywki){
		case TypRozgrywki.puchar:
			zaznaczenie.transform.localPosition = hillsCupButton.transform.localPosition;
			break;
		case TypRozgrywki.pojedyczneZawody:
			zaznaczenie.transform.localPosition = oneHillButton.transform.localPosition;
			break;
		case TypRozgrywki.trening:
			zaznaczenie.transform.localPosition = practiseButton.transform.localPosition;
			break;
		}
	}
	
	public void zmianaNicku(string nowyNick){
		// Stores the nick for player 1; the label is not changed here.
		DaneGlobalne.ustawNickGracza(1, nowyNick);
	}
}
