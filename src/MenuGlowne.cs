/*
 * Draws the main menu with Unity's immediate-mode GUI: a logo, two large mode buttons and a bottom
 * row of five square icon buttons laid over patterned strips. Start prepares the global settings
 * and loads every texture once. If no object named LogikaSceny exists, Start also begins a
 * coroutine that loads a background scene additively and puts its logic into show mode. OnGUI
 * recomputes all sizes from the current screen on every call, swaps the shared skin's button
 * backgrounds and borders for each button, and restores them at the end. Choosing a mode sets the
 * player setup in Zawody, adds the next menu component to the same object and destroys this one.
 */
using UnityEngine;

using System.Collections;

public class MenuGlowne : MonoBehaviour {

	/// <summary>
	/// Recomputed in both Start and OnGUI from Screen.height, so the size follows resolution
	/// changes; for example, 720 px high gives a button 100 px high and 291 px wide.
	/// </summary>
	private float szerokoscPrzyciskowGlownych;
	private float wysokoscPrzyciskowGlownych;

	/// <summary>
	/// Gap between the two mode buttons, one eighth of the button height (12.5 px at 720 px). It is
	/// set only in Start, so unlike the button size it does not follow later resolution changes.
	/// </summary>
	private float odstepyPomiedzyGlownymiPrzyciskami;
	//Jakie będzie odsunięcie od górnego brzegu

	//textury przycisków menu głównego
	private Texture2D obrazekSingleOff;
	/// <summary>
	/// In each pair, the Off texture is shown both normally and on hover, and the On texture only
	/// while the button is held down.
	/// </summary>
	private Texture2D obrazekSingleOn;
	
	private Texture2D obrazekMultiOff;
	private Texture2D obrazekMultiOn;
	
	private Texture2D obrazekHelpOff;
	private Texture2D obrazekHelpOn;
	
	private Texture2D obrazekFairOff;
	private Texture2D obrazekFairOn;
	
	private Texture2D obrazekFacebookOff;
	private Texture2D obrazekFacebookOn;
	
	private Texture2D obrazekTwitterOff;
	private Texture2D obrazekTwitterOn;
	
	private Texture2D obrazekZenlelixOff;
	private Texture2D obrazekZenlelixOn;
	
	private Texture2D logoTlo;
	//Teksura poziomego loga
	//Skalowanie:	szerokoscLoga = wysokoscLoga * 2.28
	private float wysokoscLoga;
	private float szerokoscLoga;
	//Miejsce, w którym ma się znajdować logo
	private Rect obszarLoga;
	
	//tekstura Tła górnego napisu
	private Texture2D obrazekTloPasekGora;
	//tekstura tła dolnego napisu
	private Texture2D obrazekTloPasekDol;

	/// <summary>
	/// Pobranie od razu na wstępie wszystkich niezbędnych obrazków do menu głównego    
	/// </summary>
	void Start ()
	{
		// Global settings are initialised only when DaneGlobalne reports that they have not been
		// initialised yet.
		if(!DaneGlobalne.czyZainicjalizowanoUstawienia())
        {
            DaneGlobalne.inicjalizujUstawienia();
        }

		//Wczytanie sceny z kuluarami mamuci, która będzie w tle widokiem początkowym menu głównego
		if(GameObject.Find ("LogikaSceny") == null)
		{
			// The Find check prevents a second additive copy of the background scene from being
			// loaded while its logic object is already present.
			StartCoroutine(wlaczSceneTla());
		}

		//inicjalizacja rozmiaru przycisków
		wysokoscPrzyciskowGlownych = Screen.height / 7.2f;
		szerokoscPrzyciskowGlownych = wysokoscPrzyciskowGlownych * 2.91f;
		//Początkowe odsunięcie od górnego brzegu
		odstepyPomiedzyGlownymiPrzyciskami = wysokoscPrzyciskowGlownych/8;
		
		//załadowanie textur
		obrazekSingleOff = (Texture2D) Resources.Load("menu/menu-btn01-off", typeof(Texture2D));
		// Paths are relative to a Resources folder; Resources.Load returns null for a missing
		// asset, which leaves the field null.
		obrazekSingleOn  = (Texture2D) Resources.Load("menu/menu-btn01-on", typeof(Texture2D));
		
		obrazekMultiOff = (Texture2D) Resources.Load("menu/menu-btn05-off", typeof(Texture2D));
		obrazekMultiOn  = (Texture2D) Resources.Load("menu/menu-btn05-on", typeof(Texture2D));
		
		obrazekHelpOff = (Texture2D) Resources.Load("menu/menu-btn06-off", typeof(Texture2D));
		obrazekHelpOn  = (Texture2D) Resources.Load("menu/menu-btn06-on", typeof(Texture2D));
		
		obrazekFairOff = (Texture2D) Resources.Load("menu/menu-btn07-off", typeof(Texture2D));
		obrazekFairOn  = (Texture2D) Resources.Load("menu/menu-btn07-on", typeof(Texture2D));
		
		obrazekFacebookOff = (Texture2D) Resources.Load("menu/menu-btn08-off", typeof(Texture2D));
		obrazekFacebookOn  = (Texture2D) Resources.Load("menu/menu-btn08-on", typeof(Texture2D));
		
		obrazekTwitterOff = (Texture2D) Resources.Load("menu/menu-btn09-off", typeof(Texture2D));
		obrazekTwitterOn  = (Texture2D) Resources.Load("menu/menu-btn09-on", typeof(Texture2D));
		
		obrazekZenlelixOff = (Texture2D) Resources.Load("menu/menu-btn10-off", typeof(Texture2D));
		obrazekZenlelixOn  = (Texture2D) Resources.Load("menu/menu-btn10-on", typeof(Texture2D));
		
		logoTlo = (Texture2D)Resources.Load("menu/menu-logo01", typeof(Texture2D));
		
		obrazekTloPasekGora = (Texture2D)Resources.Load("menu/menu-chess01", typeof(Texture2D));
		obrazekTloPasekDol = (Texture2D)Resources.Load("menu/menu-chess02", typeof(Texture2D));
		
	}
	
	
	
	void Update()
	{
		//Naciśnięcie ESC
    	if(Input.GetKeyDown(KeyCode.Escape))
    	{
    	 	// Application.Quit has no effect when running inside the editor.
    	 	Application.Quit();
    	}
	}

	void OnGUI () {
		// The font is fetched with Resources.Load on every OnGUI call, and OnGUI can run several
		// times per frame.
		GUI.skin.font = (Font)Resources.Load("BradBunR");
	
		GUI.skin.label.alignment = TextAnchor.MiddleCenter;

		// Lower depth values are drawn on top, so GUI from scripts with depth below 1 covers this
		// menu.
		GUI.depth = 1;
		
		//Przyciski do wyboru jak ktoś dostanie mały ekranik to mu normalne nie wystarcza
		wysokoscPrzyciskowGlownych = Screen.height / 7.2f;
		szerokoscPrzyciskowGlownych = wysokoscPrzyciskowGlownych * 2.91f;
	
	
		int wielkoscCzcionki;
		// Narrow screens get a fixed size of 10 times the multiplier, applied to buttons as well.
		// Otherwise the label size grows with height: at 720 px, integer division gives 720/28 =
		// 25, plus 2 = 27, times the multiplier.
		if(Screen.width / DaneGlobalne.mnoznikEkranu < 430)
		{
			wielkoscCzcionki = 10 * DaneGlobalne.mnoznikEkranu;
			GUI.skin.button.fontSize = 10 * DaneGlobalne.mnoznikEkranu;
		}
		else
		{
			wielkoscCzcionki = ((Screen.height/28)+2) * DaneGlobalne.mnoznikEkranu;
		}
		
		float wysokoscNapisu;
		// The strip height follows the screen width; 1920 px gives 200 px.
		float wysokoscPaskaTla = Screen.width / 9.6f;
		
		// The aspect ratio picks the logo height: 1920x1080 (1.78) uses 40% of the height,
		// 1024x768 (1.33) uses 35%, and 4:3-or-narrower screens below 1.325 use 31%.
		if((float)Screen.width / Screen.height > 1.428f)
		{
			wysokoscLoga = Screen.height*0.4f;
			// obszarLoga still holds the rectangle from the previous OnGUI call here (zero height
			// on the first call), because it is reassigned only further down.
			wysokoscNapisu = obszarLoga.height / 2f - wysokoscPaskaTla / 2.15f;
		}
		else if((float)Screen.width / Screen.height > 1.325f)
		{
			wysokoscLoga = Screen.height*0.35f;
			wysokoscNapisu = obszarLoga.height / 2f - wysokoscPaskaTla / 2.4f;
		}
		else
		{
			wysokoscLoga = Screen.height*0.31f;
			wysokoscNapisu = obszarLoga.height / 2f - wysokoscPaskaTla / 3f;
		}
		
		szerokoscLoga = wysokoscLoga * 2.28f;
		
		
		// The logo is centred horizontally, just below the top edge; at 1920x1080 it is 432 px
		// high and about 985 px wide.
		obszarLoga = new Rect(Screen.width/2 - szerokoscLoga/2 ,Screen.height*0.008125f, szerokoscLoga, wysokoscLoga);
		
		//Wstawienie szachownicowych tł pod napisy SINGLEPLAYER MULTIPLAYER
		GUI.DrawTexture(new Rect(0, wysokoscNapisu , Screen.width, wysokoscPaskaTla), obrazekTloPasekGora);
		
		//Wstawienie loga
		GUI.DrawTexture(obszarLoga, logoTlo);
		
		//Zapamiętanie oryginalnych tekstur przycisków
		Texture2D oryginalnaTeksturaPrzyciskuNormal = GUI.skin.button.normal.background;
		Texture2D oryginalnaTeksturaPrzyciskuHover = GUI.skin.button.hover.background;
		Texture2D oryginalnaTeksturaPrzyciskuActive = GUI.skin.button.active.background;
		//Wyrzucenie ramek w GUIStyle Button 
		int dolnaRamka = GUI.skin.button.border.bottom;
		int gornaRamka = GUI.skin.button.border.top;
		int lewaRamka = GUI.skin.button.border.left;
		int prawaRamka = GUI.skin.button.border.right;
		GUI.skin.button.border.bottom = 0;
		GUI.skin.button.border.top = 0;
		GUI.skin.button.border.left = 0;
		GUI.skin.button.border.right = 0;	
		
		GUI.skin.label.fontSize = wielkoscCzcionki;
		//Rysowanie przycisków
		//Przycisk singleplayer
		float polozenieWPozycieXPrzyciskow = Screen.width/2 - szerokoscPrzyciskowGlownych/2;	
		
		// The first mode button is centred horizontally and overlaps the bottom of the logo by
		// half a button height.
		float polozenieWPozycieYPrzyciskow = obszarLoga.y + obszarLoga.height - wysokoscPrzyciskowGlownych/2;
		
		GUI.skin.button.normal.background = obrazekSingleOff;
		GUI.skin.button.hover.background = obrazekSingleOff;
		GUI.skin.button.active.background = obrazekSingleOn;
		
		//Kolor napisu singleplayer i multiplayer
		Color kolorTekstu = new Color(252f/255f, 218f/255f, 100f/255f);
		//Żeby normalny przycisk był zupełnie bezpowrotnie automatycznie poniżej wstawiamy stringa do którego damy jakiś tooltip
		if(GUI.Button(new Rect(polozenieWPozycieXPrzyciskow, polozenieWPozycieYPrzyciskow, szerokoscPrzyciskowGlownych, wysokoscPrzyciskowGlownych), new GUIContent(string.Empty, "Single Player")))
		{
			//Ustalenie od razu domyślną ilość graczy na 1 dla tego trybu i przypisanie odpowiednych indeksów graczom ludzkim
			Zawody.iloscGraczy = 1;
			Zawody.idGraczyLudzkich[0] = 0;
			WspolneGUI.dajWspolneGUI().pokazywaniePaskow = true;
			// The next screen is added to the same object. Destroy(this) takes effect only after
			// the current frame, so the rest of this OnGUI still runs and the skin is still
			// restored below.
			this.gameObject.AddComponent<WyborPojazdow>();
			Destroy(this);
		}
		// GUI.tooltip holds the tooltip of the control under the mouse, which detects hover here.
		// Because the hover texture equals the Off texture, lightening the label by 0.1 per
		// channel is the only hover feedback.
		if(GUI.tooltip == "Single Player" && GUI.enabled)
		{
			kolorTekstu.r += 0.10f;
			kolorTekstu.g += 0.10f;
			kolorTekstu.b += 0.10f;
		}
		GUI.contentColor = kolorTekstu;
		
		// The label rectangle is 90% of the button width, so the centred text sits 5% of the
		// button width left of the button's centre.
		FunkcjeGlobalne.labelZOutline( new Rect(polozenieWPozycieXPrzyciskow, polozenieWPozycieYPrzyciskow, szerokoscPrzyciskowGlownych*0.9f, wysokoscPrzyciskowGlownych), "Single Player", Color.black);
		//Zwiększenie o wysokość przycisku i odległość od przycisku następny przycisk
		polozenieWPozycieYPrzyciskow += wysokoscPrzyciskowGlownych + odstepyPomiedzyGlownymiPrzyciskami; 
		
		GUI.skin.button.normal.background = obrazekMultiOff;
		GUI.skin.button.hover.background = obrazekMultiOff;
		GUI.skin.button.active.background = obrazekMultiOn;
		
		kolorTekstu = new Color(253f/255f, 100f/255f, 10f/255f);
		
		if(GUI.Button(new Rect(polozenieWPozycieXPrzyciskow, polozenieWPozycieYPrzyciskow, szerokoscPrzyciskowGlownych, wysokoscPrzyciskowGlownych), new GUIContent(string.Empty, "Multiplayer")))
		{
			//Ustawienie odpowiedniej liczby graczy i indeksii graczy ludzkich
			Zawody.iloscGraczy = 2;
			Zawody.idGraczyLudzkich[0] = 0;
			Zawody.idGraczyLudzkich[1] = 1;
			
			WspolneGUI.dajWspolneGUI().pokazywaniePaskow = true;
			// Multiplayer fixes two human players at indices 0 and 1 and continues to
			// WyborTrybuRozgrywki instead of vehicle selection.
			this.gameObject.AddComponent<WyborTrybuRozgrywki>();
			Destroy(this);
		}
		if(GUI.tooltip == "Multiplayer" && GUI.enabled)
		{
			kolorTekstu.r += 0.10f;
			kolorTekstu.g += 0.10f;
			kolorTekstu.b += 0.10f;
		}
		GUI.contentColor = kolorTekstu;
		
		FunkcjeGlobalne.labelZOutline( new Rect(polozenieWPozycieXPrzyciskow, polozenieWPozycieYPrzyciskow, szerokoscPrzyciskowGlownych*0.9f, wysokoscPrzyciskowGlownych), "Multiplayer", Color.black);
		// The square icon buttons are 93% of the mode button height, 93 px at a screen height of
		// 720.
		float wielkoscPrzyciskuPomocyOdMenuGlownego = wysokoscPrzyciskowGlownych * 0.93f;
		//Tutaj wstaniwam 93% wysokości przycisku z menu głównego takoż będą wysokością i szerokością przycisków
		//Na dole:
		
		float szerokoscPrzyciskow = wielkoscPrzyciskuPomocyOdMenuGlownego;
		float wysokoscPrzyciskow = szerokoscPrzyciskow;
		// Screen.width/6 is integer division. At 1200 px the spacing is 200, so the first icon is
		// centred at x = 100. The row's top is set below to the screen height minus one eighth of
		// the mode button width (about 36 px at 720) minus the icon size.
		float distance = Screen.width/6;
		polozenieWPozycieXPrzyciskow = +distance/2f - szerokoscPrzyciskow/2f;
		
		// Przycisk pomoc
		
		polozenieWPozycieYPrzyciskow = Screen.height - szerokoscPrzyciskowGlownych/8f - wysokoscPrzyciskow;
		// The spacing is scaled only after the first x is set, so later icons sit 1.25 times
		// further apart: at 1200 px, the five centres fall at 100, 350, 600, 850 and 1100.
		distance = distance *1.25f;
		
		GUI.skin.button.normal.background = obrazekHelpOff;
		GUI.skin.button.hover.background = obrazekHelpOff;
		GUI.skin.button.active.background = obrazekHelpOn;
		
		// The lower strip is centred vertically on the icon row, starting at the row's middle
		// minus half the strip height, and is drawn before the icons so they appear on top.
		GUI.DrawTexture(new Rect(0, (polozenieWPozycieYPrzyciskow + wysokoscPrzyciskow / 2) -wysokoscPaskaTla /2 , Screen.width, wysokoscPaskaTla), obrazekTloPasekDol);
	
		if(GUI.Button(new Rect(polozenieWPozycieXPrzyciskow, polozenieWPozycieYPrzyciskow, szerokoscPrzyciskow, wysokoscPrzyciskow), string.Empty))
		{
			
		}
		polozenieWPozycieXPrzyciskow += distance;
		
		// Przycisk fair
		

		GUI.skin.button.normal.background = obrazekFairOff;	
		GUI.skin.button.hover.background = obrazekFairOff;	
		GUI.skin.button.active.background = obrazekFairOn;
		
		if(GUI.Button(new Rect(polozenieWPozycieXPrzyciskow, polozenieWPozycieYPrzyciskow, szerokoscPrzyciskow, wysokoscPrzyciskow), string.Empty))
		{
			
		}
		 
		polozenieWPozycieXPrzyciskow += distance;
		// Przycisk facebook
		

		GUI.skin.button.normal.background = obrazekFacebookOff;
		GUI.skin.button.hover.background = obrazekFacebookOff;
		GUI.skin.button.active.background = obrazekFacebookOn;
		
		if(GUI.Button(new Rect(polozenieWPozycieXPrzyciskow, polozenieWPozycieYPrzyciskow, szerokoscPrzyciskow, wysokoscPrzyciskow), string.Empty))
		{
			// Application.OpenURL passes the address to the operating system; the menu itself does
			// not change.
			Application.OpenURL("https://www.facebook.com/SampleStudio/");	
		}

		polozenieWPozycieXPrzyciskow += distance;
		// Przycisk twitter
		GUI.skin.button.normal.background = obrazekTwitterOff;
		GUI.skin.button.hover.background = obrazekTwitterOff;
		GUI.skin.button.active.background = obrazekTwitterOn;
		
		if(GUI.Button(new Rect(polozenieWPozycieXPrzyciskow, polozenieWPozycieYPrzyciskow, szerokoscPrzyciskow, wysokoscPrzyciskow), string.Empty))
		{
			Application.OpenURL("https://twitter.com/SampleStudio/");	
		}

		polozenieWPozycieXPrzyciskow += distance;
		// Przycisk logo studia
		
		GUI.skin.button.normal.background = obrazekZenlelixOff;
		GUI.skin.button.hover.background = obrazekZenlelixOff;
		GUI.skin.button.active.background = obrazekZenlelixOn;
		
		if(GUI.Button(new Rect(polozenieWPozycieXPrzyciskow, polozenieWPozycieYPrzyciskow, szerokoscPrzyciskow, wysokoscPrzyciskow), string.Empty))
		{
			Application.OpenURL("http://www.samplestudio.example/");	
		}
		
		//Przywrócenie wszystkiego po GUI z tego skryptu do normy, czyli do wyglądu odpowiedniego dla przycisków i ramek w GUI
		GUI.skin.button.normal.background = oryginalnaTeksturaPrzyciskuNormal;
		GUI.skin.button.hover.background = oryginalnaTeksturaPrzyciskuHover;
		GUI.skin.button.active.background = oryginalnaTeksturaPrzyciskuActive;
		GUI.skin.button.border.bottom = dolnaRamka;
		GUI.skin.button.border.top = gornaRamka;
		GUI.skin.button.border.left = lewaRamka;
		GUI.skin.button.border.right = prawaRamka;	
		
	}
	/// <summary>
	/// Wczytanie sceny tla i czekanie aż LogikaScenyTla będzie gotowa    
	/// </summary>
	private IEnumerator wlaczSceneTla()
	{
			// An additive load does not finish within this call, so LogikaSceny cannot be found
			// yet; the coroutine waits for the end of the frame before the first search.
			Application.LoadLevelAdditive("skoczniaMamucia1");
		
			yield return new WaitForEndOfFrame();	
			GameObject logikaScenyTla = GameObject.Find ("LogikaSceny");
			//czekanie w pętli aż wczyta się obiekt w drugiej scenie
			while(logikaScenyTla == null)
			{
				
				// The search repeats once per frame until the background scene's logic object
				// appears, and the coroutine never finishes before then.
				yield return new WaitForEndOfFrame();
				logikaScenyTla = GameObject.Find ("LogikaSceny");
			}
			LogikaSceny skryptScenyTla = logikaScenyTla.GetComponent<LogikaSceny>();
			// Show mode is switched on only once, after the object has been found.
			skryptScenyTla.wlaczTrybPokazu();
	}
}
