/*
 * Runs the menu scene as a set of NGUI panels, one of them current at a time. Start picks the
 * first panel from the static panelDoZaladowania and, when no background scene is present, loads
 * one with input blocked. Next and back actions go through zaladujNastepnyPanel and
 * zaladujPoprzedniPanel into zaladujPanel, which switches aktualnyPanel and runs a fade coroutine.
 * A popup disables the panels' colliders and sets wyswietlanyPopUp, which blocks every navigation
 * until the popup's callback clears it.
 */
using UnityEngine;
using System.Collections;

public class MenuMenager : MonoBehaviour {

	public GameObject popUpZakupyPrefab;
	public GameObject popUpKomunikatPrefab;

	public UIPanel panelGlowny;
	public UIPanel wyborPojazdow;
	public UIPanel wyborTrybu;
	public UIPanel wyborSkoczni;
	public WyborSkoczni wyborSkoczniScript;
	public UIPanel ekranPrzedZawodami;
	public EkranPrzedZawodami ekranPrzedZawodamiScript;

	public UIPanel sklep;
	public Sklep sklepScript;

	public UIPanel panelHelp;

	public UIPanel sklepZenlelix;

	public UIPanel panelKongregate;

	/// <summary>
	/// Type of the panel left most recently; the shop's back action returns to it, and help's Next
	/// starts the contest only when this is upgradePojazdu.
	/// </summary>
	private TypPanelu typStaregoPanelu;
	private UIPanel aktualnyPanel;

	public AudioClip kupowanieClip;

	/// <summary>
	/// Static, so it keeps its value across scene loads; Start reads it to choose the first panel.
	/// </summary>
	public static TypPanelu panelDoZaladowania = TypPanelu.brak;

	public PanelWspolny panelWspolny;

	/// <summary>
	/// Set while any fade runs; the transition coroutine polls it to wait for earlier fades.
	/// </summary>
	private bool trwaAnimacjaFade;

	/// <summary>
	/// True from showing a popup until its callback; while set, panel changes and further popups
	/// are ignored.
	/// </summary>
	private bool wyswietlanyPopUp;

	private ClickDelegate pierwotnyDelegatPopUp;

	// Use this for initialization
	void Start () {
		// brak and kongregateLogin get the main layout without bottom buttons; any other value
		// gets the compact layout with bottom buttons.
		if(panelDoZaladowania == TypPanelu.brak || panelDoZaladowania == TypPanelu.kongregateLogin) {
			Debug.Log("Pierwsze wejscie w Menu");
			panelWspolny.ustawRozmieszczenie(true);
			panelWspolny.wyswietlajPrzyciskiDolne(false, false);
			if(panelDoZaladowania == TypPanelu.brak) {
				aktualnyPanel = panelGlowny;
				panelGlowny.gameObject.SetActive(true);
			}
			else if(panelDoZaladowania == TypPanelu.kongregateLogin) {
				aktualnyPanel = panelKongregate;
				panelKongregate.gameObject.SetActive(true);
			}
		}
		else {
			panelWspolny.ustawRozmieszczenie(false);
			panelWspolny.wyswietlajPrzyciskiDolne(true, false);
		}

		if(panelDoZaladowania == TypPanelu.upgradePojazdu) {
			ekranPrzedZawodami.gameObject.SetActive(true);
			ekranPrzedZawodami.alpha = 1.0f;
			aktualnyPanel = ekranPrzedZawodami;
			panelWspolny.ustawTekstPrzyciskuNextNaStart(true);
		}
		else if(panelDoZaladowania == TypPanelu.wyborTrybu) {
			wyborTrybu.gameObject.SetActive(true);
			wyborTrybu.alpha = 1.0f;
			aktualnyPanel = wyborTrybu;
			panelWspolny.ustawTekstPrzyciskuNextNaStart(false);
		}


		// Without a LogikaSceny object the background scene is loaded first; otherwise input is
		// enabled straight away.
		if(GameObject.Find("LogikaSceny") == null) {
			StartCoroutine(wlaczSceneTla());
		}
		else {
			wylaczLoadingScreen();
		}

	}

	private void wylaczLoadingScreen() {
		UIPanel menuWspolne = panelWspolny.gameObject.GetComponent<UIPanel>();
		aktywacjaReagowaniaPanelu(true, aktualnyPanel);
		aktywacjaReagowaniaPanelu(true, menuWspolne);
		zrewidujUstawieniaMuzyki();
	}

	public void zrewidujUstawieniaMuzyki() {
		AudioSource aSource = gameObject.GetComponent<AudioSource>();
		aSource.enabled = DaneGlobalne.czyMuzykaJestWlaczona();
	}

	/// <summary>
	/// Switches colliders for all children of a panel; a null panel is ignored. When enabling, a
	/// button whose tween color equals its disabledColor is skipped, so buttons disabled through
	/// UIButton.isEnabled stay unclickable.
	/// </summary>
	private void aktywacjaReagowaniaPanelu(bool aktywacja, UIPanel panel) {
		if(panel == null) return;
		BoxCollider[] colliders = panel.GetComponentsInChildren<BoxCollider>();
		foreach(BoxCollider col in colliders) {
			if(aktywacja) {
				UIButton uib = col.gameObject.GetComponent<UIButton>();
				if(uib != null && uib.tweenTarget != null) {
					TweenColor tc = uib.tweenTarget.GetComponent<TweenColor>();
					if(tc != null && tc.color == uib.disabledColor) continue;
				}
			}
			col.enabled = aktywacja;
		}
	}
	
	// Update is called once per frame
	void Update () {
		// Escape goes back, or asks before quitting on the main panel; Jump acts as Next only
		// while the shared Next button is enabled.
		if (Input.GetKeyDown(KeyCode.Escape)) {
			if(aktualnyPanel != panelGlowny) {
				zaladujPoprzedniPanel();
			}
			else wyswietlPopUpKomunikatu("Quit the game", "Are you sure you want to quit Crazy Car Jumping?", "Quit", ( state => zamknietoPopUPWyjscia(state) ));
		}
		else if(Input.GetButtonDown("Jump")) {
			if(panelWspolny.przyciskNext.GetComponent<UIButton>().isEnabled) zaladujNastepnyPanel();
		}
	}

	void zamknietoPopUPWyjscia(UIPopupState state) {
		if(state == UIPopupState.CANCEL) return;
		Application.Quit();
	}

	/// <summary>
	/// Runs after zamknietoPopUp has cleared the popup flag, so zaladujPanel is not blocked here.
	/// </summary>
	void zamknietoPopUPWyjsciaZPucharu(UIPopupState state) {
		if(state == UIPopupState.CANCEL) return;
		zaladujPanel(TypPanelu.wyborSkoczni);
	}

	/// <summary>
	/// Forward order is vehicles, mode, hills, the pre-contest screen, then the contest. Before the
	/// first jump, help comes in between, and its Next then starts the contest and records the
	/// first jump.
	/// </summary>
	public void zaladujNastepnyPanel() {
		if(wyswietlanyPopUp) return;
		if(aktualnyPanel == panelGlowny) return;
		if(aktualnyPanel == wyborPojazdow) {
			zaladujPanel(TypPanelu.wyborTrybu);
		}
		else if(aktualnyPanel == wyborTrybu) {
			zaladujPanel(TypPanelu.wyborSkoczni);
		}
		else if(aktualnyPanel == wyborSkoczni) {
			if(wyborSkoczniScript.zatwierdzWybraneSkocznie()) {
				zaladujPanel(TypPanelu.upgradePojazdu);
			}
			else return;
		}
		else if(aktualnyPanel == ekranPrzedZawodami) {
			if(!DaneGlobalne.czyWykonanoPierwszySkok()) {
				zaladujPanel(TypPanelu.help);
				return;
			}
			StartCoroutine("zaladujSkocznieZawodow");
		}
		else if(aktualnyPanel == panelHelp) {
			if(typStaregoPanelu == TypPanelu.upgradePojazdu) {
				StartCoroutine("zaladujSkocznieZawodow");
				DaneGlobalne.wykonanoPierwszySkok();
			}
			else zaladujPanel(TypPanelu.glowny);
		}
		else if(aktualnyPanel == sklepZenlelix) {
			zaladujPanel(TypPanelu.glowny);
		}
		else if(aktualnyPanel == panelKongregate) {
			zaladujPanel(TypPanelu.glowny);
		}
	}

	/// <summary>
	/// Builds the scene name from hill type and world: duza in world 3 gives skoczniaDuza3. The
	/// name is stored in LoadingPanel before the loading scene loads. Any other hill type leaves
	/// the stored name unchanged.
	/// </summary>
	private IEnumerator zaladujSkocznieZawodow() {

		yield return new WaitForSeconds(0.05f);

		TypSkoczni ts = Zawody.dajTypObecnejSkoczni();
		int nrSwiata = Zawody.dajObecnySwiat();

		switch (ts) {
		case TypSkoczni.normalna:
			LoadingPanel.nazwaScenyDoWczytania = "skoczniaNormalna"+nrSwiata;
			break;
		case TypSkoczni.duza:
			LoadingPanel.nazwaScenyDoWczytania = "skoczniaDuza"+nrSwiata;
			break;
		case TypSkoczni.mamucia:
			LoadingPanel.nazwaScenyDoWczytania = "skoczniaMamucia"+nrSwiata;
			break;
		}
		Application.LoadLevel("Loading Scene");

	}

	/// <summary>
	/// Back on the main panel quits without asking; the shop returns to whichever panel opened it.
	/// </summary>
	public void zaladujPoprzedniPanel() {
		if(wyswietlanyPopUp) return;
		if(aktualnyPanel == panelGlowny) {
			Application.Quit();
			return;
		}
		if(aktualnyPanel == wyborPojazdow) {
			zaladujPanel(TypPanelu.glowny);
		}
		else if(aktualnyPanel == wyborTrybu) {
			zaladujPanel(TypPanelu.wyborPojazdow);
		}
		else if(aktualnyPanel == wyborSkoczni) {
			zaladujPanel(TypPanelu.wyborTrybu);
		}
		else if(aktualnyPanel == ekranPrzedZawodami) {
			// For an unfinished style cup past its first hill, the popup sets wyswietlanyPopUp.
			// The zaladujPanel call below then returns at once, and the move happens only in the
			// confirmation callback.
			if(Zawody.wybranyTypRozgrywki == TypRozgrywki.puchar && !Zawody.czyPucharJestSkonczony && Zawody.numerObecnejSkoczni != Zawody.numerySkoczniPucharowych[0]) {
				wyswietlPopUpKomunikatu("Abandon the Hills Cup", "Are you sure? The progress will be lost..", "Leave cup", ( state => zamknietoPopUPWyjsciaZPucharu(state) ));	
			}
			zaladujPanel(TypPanelu.wyborSkoczni);
		}
		else if(aktualnyPanel == sklep) {
			zaladujPanel(typStaregoPanelu);
		}
		else if(aktualnyPanel == panelHelp) {
			zaladujPanel(TypPanelu.glowny);
		}
		else if(aktualnyPanel == sklepZenlelix) {
			zaladujPanel(TypPanelu.glowny);
		}
	}

	/// <summary>
	/// Maps the type to a panel and refreshes the mode and hill panels before they show;
	/// kongregateLogin and other types fall back to the main panel. Asking for the current panel
	/// does nothing.
	/// </summary>
	public void zaladujPanel(TypPanelu typPanelu) {
		if(wyswietlanyPopUp) return;
		UIPanel staryPanel = aktualnyPanel;
		UIPanel zaladowanyPanel;
		switch (typPanelu) {
			case TypPanelu.glowny :
				zaladowanyPanel = panelGlowny;
				break;
			case TypPanelu.wyborPojazdow :
				zaladowanyPanel = wyborPojazdow;
				break;
			case TypPanelu.wyborTrybu :
				zaladowanyPanel = wyborTrybu;
				WyborTrybuRozgrywki wyborTrybuScript = wyborTrybu.gameObject.GetComponent<WyborTrybuRozgrywki>();
				wyborTrybuScript.aktulizujStanPaneluWyboruTrybu();
				break;
			case TypPanelu.wyborSkoczni :
				zaladowanyPanel = wyborSkoczni;
				wyborSkoczniScript.ustawZaznaczeniaZUstawien();
				break;
			case TypPanelu.upgradePojazdu :
				zaladowanyPanel = ekranPrzedZawodami;
				break;
			// The background billing service runs only while the shop is open and is stopped below
			// when the shop is left.
			case TypPanelu.sklep :
				Soomla.Store.SoomlaStore.StartIabServiceInBg();
				zaladowanyPanel = sklep;
				break;
			case TypPanelu.help :
				zaladowanyPanel = panelHelp;
				break;
			case TypPanelu.sklepZenlelix :
				zaladowanyPanel = sklepZenlelix;
				break;
			default :
				zaladowanyPanel = panelGlowny;
				break;
		}

		if(staryPanel == zaladowanyPanel) return;

		// aktualnyPanel switches at once while the fade takes several frames, so further input
		// already targets the new panel.
		StartCoroutine(zrobPrzejsciePomiedzyPanelami(staryPanel, zaladowanyPanel));

		aktualnyPanel = zaladowanyPanel;

		// Leaving vehicle selection also saves the chosen car as last used; leaving
		// panelKongregate keeps the previous type.
		if(staryPanel == panelGlowny) {
			typStaregoPanelu = TypPanelu.glowny;
		}
		else if(staryPanel == wyborPojazdow) {
			DaneGlobalne.ustawOstatnioUzywanyPojazd(DaneGlobalne.numerWybranegoSamochodu);
			typStaregoPanelu = TypPanelu.wyborPojazdow;
		}
		else if(staryPanel == wyborTrybu) {
			typStaregoPanelu = TypPanelu.wyborTrybu;
		}
		else if(staryPanel == wyborSkoczni) {
			typStaregoPanelu = TypPanelu.wyborSkoczni;
		}
		else if(staryPanel == ekranPrzedZawodami) {
			typStaregoPanelu = TypPanelu.upgradePojazdu;
		}
		else if(staryPanel == sklep) {
			Soomla.Store.SoomlaStore.StopIabServiceInBg();
			typStaregoPanelu = TypPanelu.sklep;
		}
	}

	/// <summary>
	/// Fades out the old panel, the shared panel and the old child panels while the new ones start
	/// at alpha 0. After the fade-out it deactivates the old panel and sets the shared layout. Then
	/// everything fades in, except that help comes without the shared panel.
	/// </summary>
	private IEnumerator zrobPrzejsciePomiedzyPanelami(UIPanel staryPanel, UIPanel nowyPanel) {
		while(trwaAnimacjaFade) {
			yield return new WaitForEndOfFrame();
		}

		UIPanel menuWspolne = panelWspolny.gameObject.GetComponent<UIPanel>();
		UIPanel[] panelePodrzedne = null;

		if(staryPanel == wyborSkoczni) {
			panelePodrzedne = wyborSkoczniScript.dajPaneleDoAnimacji();
		}
		else if(staryPanel == sklep) {
			panelePodrzedne = sklepScript.dajPaneleDoAnimacji();
		}

		StartCoroutine(fadeOut(staryPanel));
		StartCoroutine(fadeOut(menuWspolne));
		if(panelePodrzedne != null) {
			foreach(UIPanel panel in panelePodrzedne) {
				StartCoroutine(fadeOut(panel));
			}
			panelePodrzedne = null;
		}

		nowyPanel.gameObject.SetActive(true);
		nowyPanel.alpha = 0.0f;

		if(nowyPanel == wyborSkoczni) {
			panelePodrzedne = wyborSkoczniScript.dajPaneleDoAnimacji();
		}
		else if(nowyPanel == sklep) {
			panelePodrzedne = sklepScript.dajPaneleDoAnimacji();
		}

		if(panelePodrzedne != null) {
			foreach(UIPanel panel in panelePodrzedne) {
				panel.alpha = 0.0f;
			}
		}

		while(trwaAnimacjaFade) {
			yield return new WaitForEndOfFrame();
		}


		if(nowyPanel == wyborTrybu) panelWspolny.ustawDostepnoscNext(true);

		staryPanel.gameObject.SetActive(false);

		if(nowyPanel == panelGlowny) {
			panelWspolny.ustawRozmieszczenie(true);
			panelWspolny.wyswietlajPrzyciskiDolne(false, false);
		}
		else {
			panelWspolny.ustawRozmieszczenie(false);
			if(nowyPanel == sklep || nowyPanel == sklepZenlelix) {
				panelWspolny.wyswietlajPrzyciskiDolne(true, true);
			}
			else {
				panelWspolny.wyswietlajPrzyciskiDolne(true, false);
			}
		}

		if(nowyPanel == ekranPrzedZawodami) {
			panelWspolny.ustawTekstPrzyciskuNextNaStart(true);
			panelWspolny.ustawDostepnoscNext(true);
			ekranPrzedZawodamiScript.aktualizujWidok();
		}
		else panelWspolny.ustawTekstPrzyciskuNextNaStart(false);



		StartCoroutine(fadeIn(nowyPanel));
		if(nowyPanel != panelHelp ) {
			StartCoroutine(fadeIn(menuWspolne));
		}
		if(panelePodrzedne != null) {
			foreach(UIPanel panel in panelePodrzedne) {
				StartCoroutine(fadeIn(panel));
			}
		}

	}



	/// <summary>
	/// Steps alpha by 0.25 every 0.03 s: 0.25, 0.5, 0.75, 1.0, four steps or about 0.12 s, then
	/// clamps to exactly 1.
	/// </summary>
	private IEnumerator fadeIn(UIPanel panel) {
		trwaAnimacjaFade = true;
		while(panel.alpha < 1.0f) {
			panel.alpha += 0.25f;
			yield return new WaitForSeconds(0.03f);
		}
		panel.alpha = 1.0f;
		trwaAnimacjaFade = false;
	}

	private IEnumerator fadeOut(UIPanel panel) {
		if(panel.alpha <= 0.0f) yield break;
		trwaAnimacjaFade = true;
		while(panel.alpha > 0.0f) {
			panel.alpha -= 0.25f;
			yield return new WaitForSeconds(0.03f);
		}
		panel.alpha = 0.0f;
		trwaAnimacjaFade = false;
	}

	/// <summary>
	/// Additive loading finishes on a later frame, so this polls each frame for LogikaSceny. It
	/// then turns on show mode and waits 0.1 s before re-enabling input and the music setting.
	/// </summary>
	private IEnumerator wlaczSceneTla() {
		Application.LoadLevelAdditive("skoczniaMamucia1");

		yield return new WaitForEndOfFrame();

		UIPanel menuWspolne = panelWspolny.gameObject.GetComponent<UIPanel>();
		aktywacjaReagowaniaPanelu(false, aktualnyPanel);
		aktywacjaReagowaniaPanelu(false, menuWspolne);

		
		GameObject logikaScenyTla = GameObject.Find("LogikaSceny");
		
		while(logikaScenyTla == null) {
			yield return new WaitForEndOfFrame();
			logikaScenyTla = GameObject.Find("LogikaSceny");
		}

		LogikaSceny skryptScenyTla = logikaScenyTla.GetComponent<LogikaSceny>();
		skryptScenyTla.wlaczTrybPokazu();
		
		yield return new WaitForSeconds(0.1f);


		wylaczLoadingScreen();

	}

	/// <summary>
	/// The texts are written to the prefab before NGUITools.AddChild copies it, so the copy carries
	/// them. The copy reports to zamknietoPopUp, which later calls delegatePopUp.
	/// </summary>
	public void wyswietlPopUpZakupow(string naglowek, string tresc, string tekstZatwierdzenia, ClickDelegate delegatePopUp) {
		if(wyswietlanyPopUp) return;

		UIPanel menuWspolne = panelWspolny.gameObject.GetComponent<UIPanel>();

		UIPopup popUpScr = popUpZakupyPrefab.GetComponent<UIPopup>();
		popUpScr.naglowekText = naglowek;
		popUpScr.trescText = tresc;
		popUpScr.submitText = tekstZatwierdzenia;

		aktywacjaReagowaniaPanelu(false, aktualnyPanel);
		aktywacjaReagowaniaPanelu(false, menuWspolne);

		GameObject egzemplarzPopup = NGUITools.AddChild(panelWspolny.gameObject, popUpZakupyPrefab);
		popUpScr = egzemplarzPopup.GetComponent<UIPopup>();
		popUpScr.SetClickDelegate( state => zamknietoPopUp(state) );
		pierwotnyDelegatPopUp = delegatePopUp;

		wyswietlanyPopUp = true;
	}

	public void wyswietlPopUpKomunikatu(string naglowek, string tresc, string tekstZatwierdzenia, ClickDelegate delegatePopUp = null) {
		if(wyswietlanyPopUp) return;

		UIPanel menuWspolne = panelWspolny.gameObject.GetComponent<UIPanel>();

		UIPopup popUpScr = popUpKomunikatPrefab.GetComponent<UIPopup>();
		popUpScr.naglowekText = naglowek;
		popUpScr.trescText = tresc;
		popUpScr.submitText = tekstZatwierdzenia;
		popUpScr.cancelText = "Cancel";

		aktywacjaReagowaniaPanelu(false, aktualnyPanel);
		aktywacjaReagowaniaPanelu(false, menuWspolne);

		GameObject egzemplarzPopup = NGUITools.AddChild(panelWspolny.gameObject, popUpKomunikatPrefab);
		popUpScr = egzemplarzPopup.GetComponent<UIPopup>();
		popUpScr.SetClickDelegate( state => zamknietoPopUp(state) );
		pierwotnyDelegatPopUp = delegatePopUp;

		wyswietlanyPopUp = true;
	}


	/// <summary>
	/// Input is restored and the flag cleared before the caller's delegate runs, so that delegate
	/// can change panels or open another popup.
	/// </summary>
	private void zamknietoPopUp(UIPopupState stanPopUp) {
		UIPanel menuWspolne = panelWspolny.gameObject.GetComponent<UIPanel>();
		
		aktywacjaReagowaniaPanelu(true, aktualnyPanel);
		aktywacjaReagowaniaPanelu(true, menuWspolne);
		wyswietlanyPopUp = false;

		if(pierwotnyDelegatPopUp != null) pierwotnyDelegatPopUp.Invoke(stanPopUp);
	}


}
