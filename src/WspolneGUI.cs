/*
 * Draws a shared immediate-mode GUI layer. On every OnGUI pass it draws optional top and bottom
 * bar strips, music and sound toggles at the top right and a coin counter at the top left. It also
 * offers wyswietlPrzyciskiDolne so other scripts can draw the Back / Get Coins / Next row from
 * their own OnGUI. Start loads the textures, reads coins and sound settings from DaneGlobalne, and
 * registers the component in a static field that dajWspolneGUI returns and OnDestroy clears. The
 * coin text is cached and changes only when aktualizujIloscKasy is called.
 */
using UnityEngine;

public class WspolneGUI : MonoBehaviour {
	
	/// <summary>
	/// Holds the last started instance; it is null until a Start runs and again after that instance
	/// is destroyed.
	/// </summary>
	private static WspolneGUI wspolneGUI = null;
	
	Texture2D obrazekDzwiekOff;
	Texture2D obrazekDzwiekOn;
	Texture2D obrazekDzwiekWylaczonyOff;
	Texture2D obrazekDzwiekWylaczonyOn;
	
	Texture2D obrazekMuzykaOff;
	Texture2D obrazekMuzykaOn;
	Texture2D obrazekMuzykaWylaczonaOff;
	Texture2D obrazekMuzykaWylaczonaOn;
	
	Texture2D obrazekTloMonety;
	
	Texture2D obrazekBackOff;
	Texture2D obrazekBackOn;
	Texture2D obrazekCoinsOff;
	Texture2D obrazekCoinsOn;
	Texture2D obrazekNextOff;
	Texture2D obrazekNextOn;
	
	Texture2D obrazekTloPasekDol;
	
	int rozmiarCzcionki;
	/// <summary>
	/// When true, OnGUI also draws the bar strips at the top and bottom. Nothing here sets it; it
	/// is public for other code.
	/// </summary>
	public bool pokazywaniePaskow;
	
	long iloscKasy;
	string iloscKasyTekst;
	
	bool muzykaWlaczona;
	bool dzwiekWlaczony;
	
	float wysokoscPaska;
	
	
	// Use this for initialization
	void Start () {
		// Settings must exist before the coins and sound flags are read below.
		if (!DaneGlobalne.czyZainicjalizowanoUstawienia()) {
			DaneGlobalne.inicjalizujUstawienia();
		}
		Debug.Log ("GUI---");
		WspolneGUI.wspolneGUI = this;
		Debug.Log ("GUI---");
		iloscKasy = DaneGlobalne.dajIloscKasy();
		iloscKasyTekst = "Coins: " + iloscKasy;
		// Bar height follows screen width; for example, 1280 wide gives about 133 px.
		wysokoscPaska = Screen.width / 9.6f;
		
		obrazekDzwiekOff = (Texture2D)Resources.Load("menu/menu-sound01off", typeof(Texture2D));
		obrazekDzwiekOn = (Texture2D)Resources.Load("menu/menu-sound01on", typeof(Texture2D));
		obrazekDzwiekWylaczonyOff = (Texture2D)Resources.Load("menu/menu-sound01off2", typeof(Texture2D));
		obrazekDzwiekWylaczonyOn = obrazekDzwiekOn;
		Debug.Log ("GUI---");
		obrazekMuzykaOff = (Texture2D)Resources.Load("menu/menu-sound02off", typeof(Texture2D));
		obrazekMuzykaOn = (Texture2D)Resources.Load("menu/menu-sound02on", typeof(Texture2D));
		obrazekMuzykaWylaczonaOff = (Texture2D)Resources.Load("menu/menu-sound02off2", typeof(Texture2D));
		obrazekMuzykaWylaczonaOn = obrazekMuzykaOn;
		
		obrazekTloMonety = (Texture2D)Resources.Load("menu/menu-coinscounter01", typeof(Texture2D));
		
		obrazekBackOff = (Texture2D)Resources.Load("menu/menu-btn03-off", typeof(Texture2D));
		obrazekBackOn = (Texture2D)Resources.Load("menu/menu-btn03-on", typeof(Texture2D));
		
		obrazekCoinsOff = (Texture2D)Resources.Load("menu/menu-btn02-off", typeof(Texture2D));
		obrazekCoinsOn = (Texture2D)Resources.Load("menu/menu-btn02-on", typeof(Texture2D));
		
		obrazekNextOff = (Texture2D)Resources.Load("menu/menu-btn01-off", typeof(Texture2D));
		obrazekNextOn = (Texture2D)Resources.Load("menu/menu-btn01-on", typeof(Texture2D));
		
		obrazekTloPasekDol = (Texture2D)Resources.Load("menu/menu-chess02", typeof(Texture2D));
		
		muzykaWlaczona = DaneGlobalne.czyMuzykaJestWlaczona();
		dzwiekWlaczony = DaneGlobalne.czyDzwiekJestWlaczony();
		Debug.Log ("GUI---");
	}
	
	
	
	void OnGUI () {
		
		GUI.depth = 2;
		
		GUI.skin.label.alignment = TextAnchor.MiddleCenter;
		
		
		// Both paths use integer division. For example, with multiplier 1 at 1280×720, 1280 ≥ 430,
		// so the size is 720/38 = 18.
		if (Screen.width / DaneGlobalne.mnoznikEkranu < 430) {
			rozmiarCzcionki = 9 * DaneGlobalne.mnoznikEkranu;
		}
		else {
			rozmiarCzcionki = Screen.height / 38 * DaneGlobalne.mnoznikEkranu;
		}
		
		// GUI.skin is shared by every OnGUI script, so the button look is saved here and restored
		// at the end of this method.
		Texture2D backupNormalStyle = GUI.skin.button.normal.background;
		Texture2D backupHoverStyle = GUI.skin.button.hover.background;
		Texture2D backupActiveStyle = GUI.skin.button.active.background;
		
		int backupBorderBottom = GUI.skin.button.border.bottom;
		int backupBorderTop = GUI.skin.button.border.top;
		int backupBorderLeft = GUI.skin.button.border.left;
		int backupBorderRight = GUI.skin.button.border.right;
		GUI.skin.button.border.bottom = 0;
		GUI.skin.button.border.top = 0;
		GUI.skin.button.border.left = 0;
		GUI.skin.button.border.right = 0;
		
		GUI.skin.label.fontSize = rozmiarCzcionki;
		
		if (pokazywaniePaskow) {
			// The top strip uses the same texture flipped vertically by the -1 height in its
			// texture coordinates, and it is raised by 18% of its height. With a 133 px bar it
			// spans about -24 to 109 px.
			GUI.DrawTextureWithTexCoords(new Rect(0, -wysokoscPaska * 0.18f, Screen.width, wysokoscPaska), obrazekTloPasekDol, new Rect(0, 0, 1, -1));
			GUI.DrawTexture(new Rect(0, Screen.height - wysokoscPaska, Screen.width, wysokoscPaska), obrazekTloPasekDol);
		}
		
		
		// Buttons are squares 9.4% of screen height, with gaps of a fifth of that. At 720 high
		// they are about 68 px, placed 13.5 px from the right edge and 6.8 px from the top.
		float przyciskWiKw = Screen.height * 0.094f;
		float przyciskOdl = przyciskWiKw * 0.2f;
		Rect przyciskRect = new Rect(Screen.width - przyciskOdl - przyciskWiKw, przyciskOdl / 2, przyciskWiKw, przyciskWiKw);
		
		// Normal and hover share the idle picture, so the button changes only while pressed.
		if (muzykaWlaczona) {
			GUI.skin.button.normal.background = obrazekMuzykaOff;
			GUI.skin.button.hover.background = obrazekMuzykaOff;
			GUI.skin.button.active.background = obrazekMuzykaOn;
		}
		else {
			GUI.skin.button.normal.background = obrazekMuzykaWylaczonaOff;
			GUI.skin.button.hover.background = obrazekMuzykaWylaczonaOff;
			GUI.skin.button.active.background = obrazekMuzykaWylaczonaOn;
		}
		
		if (GUI.Button(przyciskRect, string.Empty)) {
			muzykaWlaczona = !muzykaWlaczona; // true - wlaczona, false - wylaczona
			// The flipped flag chooses the pictures from the next pass on and is also passed to
			// DaneGlobalne.
			DaneGlobalne.ustawMuzyke(muzykaWlaczona);
		}
		
		przyciskRect.x -= (przyciskOdl + przyciskWiKw);
		
		if (dzwiekWlaczony) {
			GUI.skin.button.normal.background = obrazekDzwiekOff;
			GUI.skin.button.hover.background = obrazekDzwiekOff;
			GUI.skin.button.active.background = obrazekDzwiekOn;
		}
		else {
			GUI.skin.button.normal.background = obrazekDzwiekWylaczonyOff;
			GUI.skin.button.hover.background = obrazekDzwiekWylaczonyOff;
			GUI.skin.button.active.background = obrazekDzwiekWylaczonyOn;
		}

		if (GUI.Button(przyciskRect, string.Empty)) {
			dzwiekWlaczony = !dzwiekWlaczony; // true - wlaczony, false - wylaczony
			DaneGlobalne.ustawDzwiek(dzwiekWlaczony);
		}
		
		float coinsWysokosc = Screen.height * 0.07f;
		float coinsSzerokosc = coinsWysokosc * 3.69f; // szerokosc względna w stosunku do wysokosci
		float coinsNapisOdlOdkrawedzi = przyciskOdl;
		
		// The counter is 7% of screen height tall and 3.69 times that wide, centred vertically on
		// the toggle row.
		Rect coinsRect = new Rect(coinsNapisOdlOdkrawedzi / 2, przyciskRect.y + przyciskWiKw / 2 - coinsWysokosc / 2, coinsSzerokosc, coinsWysokosc);
		GUI.DrawTexture(coinsRect, obrazekTloMonety);
		
		// The label starts 0.9 counter-heights in and is one counter-height narrower, which leaves
		// the left part of the background free of text.
		coinsRect.x += coinsWysokosc * 0.9f;
		coinsRect.width -= coinsWysokosc;
		GUI.Label(coinsRect, iloscKasyTekst);
		
		GUI.skin.button.normal.background = backupNormalStyle;
		GUI.skin.button.hover.background = backupHoverStyle;
		GUI.skin.button.active.background = backupActiveStyle;
		
		GUI.skin.button.border.bottom = backupBorderBottom;
		GUI.skin.button.border.top = backupBorderTop;
		GUI.skin.button.border.left = backupBorderLeft;
		GUI.skin.button.border.right = backupBorderRight;
	}
	
	/// <summary>
	/// Must be called after coins change, because OnGUI draws only the cached text.
	/// </summary>
	public void aktualizujIloscKasy () {
		iloscKasy = DaneGlobalne.dajIloscKasy();
		iloscKasyTekst = "Coins: " + iloscKasy;
	}
	
	/// <summary>
	/// Call only from an OnGUI pass. Draws three buttons centred at 17%, 50% and 83% of screen
	/// width and returns the one clicked, or zaden if none was. A click returns at once, so later
	/// buttons are not drawn in that pass. start changes Next's caption to Start, and nextDostpeny
	/// set to false disables that button.
	/// </summary>
	public UzytyPrzycisk wyswietlPrzyciskiDolne (bool start, bool nextDostpeny = true) {
		
		if (Screen.width / DaneGlobalne.mnoznikEkranu < 430) {
			rozmiarCzcionki = 10 * DaneGlobalne.mnoznikEkranu;
		}
		else {
			// For example, at 1280×720 with multiplier 1 this gives 720/28 + 2 = 27.
			rozmiarCzcionki = (Screen.height / 28 + 2) * DaneGlobalne.mnoznikEkranu;
		}
		
		
		GUI.skin.label.alignment = TextAnchor.MiddleCenter;
		GUI.skin.label.fontSize = rozmiarCzcionki;
		
		float przyciskWysokosc = Screen.height / 7.2f;
		float przyciskSzerokosc = przyciskWysokosc * 2.91f;
		float przyciskiOdlOdKrawedzi = Screen.width * 0.17f - przyciskSzerokosc / 2;
		// The row sits half a button above the bottom bar but never higher than 76.25% down the
		// screen. At 1280×720, 720 − 133.3 − 50 = 536.7 is lowered to 549.
		float przyciskiNormalnyY = Screen.height - wysokoscPaska - przyciskWysokosc / 2;
		float przyciskiMinY = Screen.height * 0.7625f;
		if (przyciskiNormalnyY < przyciskiMinY) {
			przyciskiNormalnyY = przyciskiMinY;
		}
		Rect przyciskiRect = new Rect(przyciskiOdlOdKrawedzi, przyciskiNormalnyY, przyciskSzerokosc, przyciskWysokosc);
		
		string buttTooltip;
		
		// GUI.skin, the content colour and GUI.enabled are shared with the caller's later controls,
		// so they are saved here and restored when no button was clicked.
		Texture2D backupNormalStyle = GUI.skin.button.normal.background;
		Texture2D backupHoverStyle = GUI.skin.button.hover.background;
		Texture2D backupActiveStyle = GUI.skin.button.active.background;
		Color backupKolor = GUI.contentColor;
		bool backupWlaczone = GUI.enabled;
		
		GUI.skin.button.normal.background = obrazekBackOff;
		GUI.skin.button.hover.background = obrazekBackOff;
		GUI.skin.button.active.background = obrazekBackOn;

		Color kolorTekstu = new Color (0.647058824f, 0.823529412f, 0.862745098f);
		buttTooltip = "Back";
		// The caption doubles as the tooltip, so GUI.tooltip shows which button is hovered, and
		// that button's caption is lightened by 0.1 per channel.
		if (GUI.Button(przyciskiRect, new GUIContent(string.Empty, buttTooltip))) {
			return UzytyPrzycisk.back;
		}
		if (GUI.tooltip == buttTooltip && GUI.enabled) {
			kolorTekstu.r += 0.1F;
			kolorTekstu.g += 0.1F;
			kolorTekstu.b += 0.1F;
		}
		GUI.contentColor = kolorTekstu;
		FunkcjeGlobalne.labelZOutline(new Rect(przyciskiRect.x + (przyciskSzerokosc * 0.1F), przyciskiRect.y, przyciskSzerokosc * 0.9f, przyciskWysokosc), buttTooltip, Color.black);
		
		przyciskiRect.x += Screen.width * 0.33f;
		
		GUI.skin.button.normal.background = obrazekCoinsOff;
		GUI.skin.button.hover.background = obrazekCoinsOff;
		GUI.skin.button.active.background = obrazekCoinsOn;

		kolorTekstu = new Color (0.988235294f, 0.854901961f, 0.392156863f);
		buttTooltip = "Get Coins";
		if (GUI.Button(przyciskiRect, new GUIContent(string.Empty, buttTooltip))) {
			return UzytyPrzycisk.coins;
		}
		if (GUI.tooltip == buttTooltip && GUI.enabled) {
			kolorTekstu.r += 0.1F;
			kolorTekstu.g += 0.1F;
			kolorTekstu.b += 0.1F;
		}
		GUI.contentColor = kolorTekstu;
		FunkcjeGlobalne.labelZOutline(new Rect(przyciskiRect.x, przyciskiRect.y, przyciskSzerokosc * 0.9f, przyciskWysokosc), buttTooltip, Color.black);
		
		przyciskiRect.x += Screen.width * 0.33f;
		
		GUI.skin.button.normal.background = obrazekNextOff;
		GUI.skin.button.hover.background = obrazekNextOff;
		GUI.skin.button.active.background = obrazekNextOn;

		kolorTekstu = new Color(0.988235294f, 0.854901961f, 0.392156863f);
		if (start) {
			buttTooltip = "Start";
		}
		else {
			buttTooltip = "Next";
		}
		if (nextDostpeny == false) {
			// Disabling the GUI blocks the click and, through the GUI.enabled check below, also
			// the hover lightening.
			GUI.enabled = nextDostpeny;
		}
		if (GUI.Button(przyciskiRect, new GUIContent(string.Empty, buttTooltip))) {
			return UzytyPrzycisk.next;
		}
		if (GUI.tooltip == buttTooltip && GUI.enabled) {
			kolorTekstu.r += 0.1F;
			kolorTekstu.g += 0.1F;
			kolorTekstu.b += 0.1F;
		}
		GUI.contentColor = kolorTekstu;
		FunkcjeGlobalne.labelZOutline(new Rect(przyciskiRect.x, przyciskiRect.y, przyciskSzerokosc * 0.9f, przyciskWysokosc), buttTooltip, Color.black);
		
		GUI.skin.button.normal.background = backupNormalStyle;
		GUI.skin.button.hover.background = backupHoverStyle;
		GUI.skin.button.active.background = backupActiveStyle;
		GUI.contentColor = backupKolor;
		GUI.enabled = backupWlaczone;
		return UzytyPrzycisk.zaden;
	}
	
	
	
	public static WspolneGUI dajWspolneGUI () {
		return WspolneGUI.wspolneGUI;
	}
	
	
	
	void OnDestroy () {
		if (this == wspolneGUI) {
			WspolneGUI.wspolneGUI = null;
		}
	}
	
}
