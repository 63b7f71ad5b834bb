/*
 * Runs one ski-jump style vehicle round from scene setup to coin payout. Awake builds a
 * vertex-coloured sky mesh and scatters clouds, balloons and occasional sky objects around the
 * hill. Start and przygotujNowySkok spawn and wire a vehicle for each jump, and the wolnyUpdate
 * coroutine samples the distance every 0.2 s until ustawOsiagnietaOdleglosc clears skokTrwa. Then
 * odczekajPrzedPodsumowaniem either calls zrobPodsumowanie, which scores the jump, ranks the
 * player and pays coins, or in show mode simply restarts the jump. ladowanieCzesci classifies the
 * landing from the order in which vehicle parts touch down, and Update eases the camera zoom with
 * speed and opens the summary on the next input. guiMenager stays null until ustawGUI runs, and
 * the summary and popup paths use it without a null check, so ustawGUI must run before a jump
 * ends.
 */
using UnityEngine;
using System.Collections;

public class LogikaSceny : MonoBehaviour
{
	/// <summary>
	/// Inserted after a literal "0" in resource paths, so 3 loads "03cloud0N" and "balonik03", and
	/// together with typSkoczni it selects the stored hill records.
	/// </summary>
	public int nrSwiata = 1;
	/// <summary>
	/// Assigned only by ustawGUI; every use in przygotujNowySkok, wolnyUpdate and
	/// ustawOsiagnietaOdleglosc is null-checked because the first jump can start before it is set.
	/// </summary>
	private GUIMenager guiMenager;
	public Collider2D koliderTerenu;
	public Transform punktStartowy;
	public Transform poczatekSkoczni;
	public Transform rozmiarSkoczni;
	/// <summary>
	/// The vehicle child named "samochod"; wolnyUpdate measures distance from its x position.
	/// </summary>
	private Transform samochod;
	public PlynneSledzenie sledzenieKamery;
	public Camera kamera;
	public Wiatr wiatr;
	private GameObject pojazd;
	private SterowaniePojazdu sterowaniePojazdu;
	/// <summary>
	/// Metres from the ramp start, rounded to 0.1 and never negative.
	/// </summary>
	private float osiagnietaOdleglosc;
	/// <summary>
	/// Result returned by Zawody.wprowadzOdlegloscSkoku, which already includes the landing bonus
	/// subtracted again for wynikZaOdleglosc.
	/// </summary>
	private float uzyskanyWynikPunktowy;
	/// <summary>
	/// True from przygotujNowySkok until ustawOsiagnietaOdleglosc; ending it stops wolnyUpdate and
	/// halts any camera recentering in przesunSrodekKamery.
	/// </summary>
	private bool skokTrwa = false;
	/// <summary>
	/// Coin amounts below are reset on each new jump, filled by zrobPodsumowanie and summed into
	/// iloscZdobytejKasyOgolem.
	/// </summary>
	private int iloscKasyZaWynik;
	private int iloscKasyZaRekordSkoczni;
	private int iloscKasyZaRekordPojazdu;
	private int iloscKasyZaMiejsceWZawodach;
	private int iloscKasyZaMiejscewPucharze;
	private int iloscZdobytejKasyOgolem;
	private float wynikZaOdleglosc;
	private int miejsceWZawodach;
	private int miejsceWPucharze;
	//dane do rozpoznawania ladowan
	private CzescPojazdu[] ladowanie;
	/// <summary>
	/// Number of distinct parts already recorded in ladowanie, also the next free slot (0 to 3).
	/// </summary>
	private int idLadujacejCzesci;
	/// <summary>
	/// The enum's integer value is shown as the landing score and is the amount subtracted from the
	/// total to get the distance score.
	/// </summary>
	private TypLadowania rozpoznaneLadowanie;
	string tekstLadowania = "Good";
	public TypSkoczni typSkoczni = TypSkoczni.normalna;

	/// <summary>
	/// podsumowanie turns true once the summary panel is opened by input; podsumowanieGotowe turns
	/// true once zrobPodsumowanie has computed the results. Update uses the pair as a small state
	/// machine.
	/// </summary>
	private bool podsumowanie;
	private bool podsumowanieGotowe;

	/// <summary>
	/// True while the exit confirmation popup is open, so a second exit request leaves immediately.
	/// </summary>
	private bool wyswietlaniePopUpu;

	public Color topColor = Color.blue;
	public Color bottomColor = Color.white;
	/// <summary>
	/// Sky rectangle corners; the two gradient limits are clamped into its vertical span in Awake.
	/// </summary>
	public Vector3 gornyLewyRogNieba = new Vector3(-120.0f, 80.0f, 15.0f);
	public Vector3 dolnyPrawyRogNieba = new Vector3(640.0f, -295.0f, 15.0f);
	public float gornaGranicaGradientu = 80.0f;
	public float dolnaGranicaGradientu = -295.0f;


	//zmienne zuzywane tylko w scenie pokazowej
	bool pokazowka = false;
	/// <summary>
	/// Field of view values in degrees; the current value eases toward a speed-based target between
	/// the minimum and maximum.
	/// </summary>
	float minimalneOddalenieKamery;
	float maksymalneOddalenieKamery;
	float aktualneOddalenieKamery;
	/// <summary>
	/// Loaded only when sound is on, so a null clip means no record sound is played.
	/// </summary>
	AudioClip rekordClip;
	private Texture2D teksturaTlaTrawa;
	private Texture2D teksturaTlaZiemia;

	void Awake()
	{
		//tworzenie nieba
		Mesh mesh = new Mesh ();
		// Clamp the upper gradient limit so it never lies above the sky's top edge.
		if (gornyLewyRogNieba.y < gornaGranicaGradientu)
			gornaGranicaGradientu = gornyLewyRogNieba.y;
		// Clamp the lower gradient limit so it never lies below the sky's bottom edge.
		if (dolnyPrawyRogNieba.y > dolnaGranicaGradientu)
			dolnaGranicaGradientu = dolnyPrawyRogNieba.y;
		// Both limits coincide with the edges, as with the defaults (80 and -295), so one quad
		// holds the whole gradient, with vertices ordered top-left, top-right, bottom-left,
		// bottom-right.
		if (gornyLewyRogNieba.y == gornaGranicaGradientu && dolnyPrawyRogNieba.y == dolnaGranicaGradientu) {
			mesh.vertices = new Vector3[]{
				gornyLewyRogNieba, 
				new Vector3(dolnyPrawyRogNieba.x, gornyLewyRogNieba.y, gornyLewyRogNieba.z), 
				new Vector3(gornyLewyRogNieba.x, dolnyPrawyRogNieba.y, dolnyPrawyRogNieba.z), 
				dolnyPrawyRogNieba
			};
			mesh.colors = new Color[]{topColor, topColor, bottomColor, bottomColor};
			// Two triangles per quad, (0,1,2) and (1,3,2), over the 2x2 vertex grid.
			mesh.triangles = new int[]{0, 1, 2, 1, 3, 2};
		} else if (gornyLewyRogNieba.y != gornaGranicaGradientu && dolnyPrawyRogNieba.y != dolnaGranicaGradientu) {
			mesh.vertices = new Vector3[]{
				gornyLewyRogNieba,
				new Vector3(dolnyPrawyRogNieba.x, gornyLewyRogNieba.y, gornyLewyRogNieba.z),
				new Vector3(gornyLewyRogNieba.x, gornaGranicaGradientu, gornyLewyRogNieba.z),
				new Vector3(dolnyPrawyRogNieba.x, gornaGranicaGradientu, gornyLewyRogNieba.z), 
				new Vector3(gornyLewyRogNieba.x, dolnaGranicaGradientu, gornyLewyRogNieba.z),
				new Vector3(dolnyPrawyRogNieba.x, dolnaGranicaGradientu, gornyLewyRogNieba.z),
				new Vector3(gornyLewyRogNieba.x, dolnyPrawyRogNieba.y, dolnyPrawyRogNieba.z), 
				dolnyPrawyRogNieba
			};
			// Top-colour vertices for rows 0 and 1 and bottom-colour vertices for rows 2 and 3
			// give flat bands at both ends and interpolation only in the middle band.
			mesh.colors = new Color[]{topColor, topColor, topColor, topColor, bottomColor, bottomColor, bottomColor, bottomColor};
			mesh.triangles = new int[]{0, 1, 2, 1, 3, 2, 2, 3, 4, 3, 5, 4, 4, 5, 6, 5, 7, 6};
		} else {
			// Only the upper limit is inside: a solid top band above it and a gradient from it
			// down to the bottom edge.
			if (gornyLewyRogNieba.y != gornaGranicaGradientu) {
				mesh.vertices = new Vector3 [] {
					gornyLewyRogNieba,
					new Vector3(dolnyPrawyRogNieba.x, gornyLewyRogNieba.y, gornyLewyRogNieba.z),
					new Vector3(gornyLewyRogNieba.x, gornaGranicaGradientu, gornyLewyRogNieba.z),
					new Vector3(dolnyPrawyRogNieba.x, gornaGranicaGradientu, gornyLewyRogNieba.z), 
					new Vector3(gornyLewyRogNieba.x, dolnyPrawyRogNieba.y, dolnyPrawyRogNieba.z), 
					dolnyPrawyRogNieba
				};
				mesh.colors = new Color[]{topColor, topColor, topColor, topColor, bottomColor, bottomColor};
			} else {
				mesh.vertices = new Vector3[]{
					gornyLewyRogNieba,
					new Vector3(dolnyPrawyRogNieba.x, gornyLewyRogNieba.y, gornyLewyRogNieba.z),
					new Vector3(gornyLewyRogNieba.x, dolnaGranicaGradientu, gornyLewyRogNieba.z),
					new Vector3(dolnyPrawyRogNieba.x, dolnaGranicaGradientu, gornyLewyRogNieba.z), 
					new Vector3(gornyLewyRogNieba.x, dolnyPrawyRogNieba.y, dolnyPrawyRogNieba.z), 
					dolnyPrawyRogNieba
				};
				mesh.colors = new Color[]{topColor, topColor, bottomColor, bottomColor, bottomColor, bottomColor};
			}
			// Both single-limit cases share these two quads stacked over a 2x3 vertex grid.
			mesh.triangles = new int[]{0, 1, 2, 1, 3, 2, 2, 3, 4, 3, 5, 4};
		}
		// Builds the material from inline ShaderLab source that binds only position and vertex
		// colour, so the mesh colours show without any texture.
		Material material = new Material("Shader \"Vertex Color Only\"{Subshader{BindChannels{Bind \"vertex\", vertex Bind \"color\", color}Pass{}}}");
		GameObject niebo = new GameObject("Niebo Gradient", typeof(MeshFilter), typeof(MeshRenderer));
		niebo.GetComponent<MeshFilter>().mesh = mesh;
		niebo.renderer.material = material;

		//tworzenie chmur
		PoruszanieChmury.prawaKrawedzNieba = dolnyPrawyRogNieba.x;
		PoruszanieChmury.lewaKrawedzNieba = gornyLewyRogNieba.x;
		int dystansMnoznik = 50;
		int cloudsInRectangleX = 5;
		int cloudTypes = 4;
		int rodzajChmury = 0;
		// Walks a grid of 50-unit cells, stopping a row before it would reach the bottom edge.
		// With the defaults there are 7 rows (80 down to -220) and 16 columns (-120 to 630), so 7
		// x 16 x 5 = 560 clouds.
		for (float yChmury = gornyLewyRogNieba.y; yChmury-dystansMnoznik > dolnyPrawyRogNieba.y; yChmury-= dystansMnoznik) {
			for (float xChmury = gornyLewyRogNieba.x; xChmury < dolnyPrawyRogNieba.x; xChmury+= dystansMnoznik) {
				for (int x = 0; x < cloudsInRectangleX; x++) {
					// Integer Random.Range excludes its upper bound, so cloudTypes+1 gives types 1
					// to 4.
					rodzajChmury = Random.Range(1, cloudTypes+1);
					GameObject newcloud = (GameObject)Instantiate(Resources.Load("0"+nrSwiata+"cloud0"+rodzajChmury));
					// Offsets of 0 to 49 keep each cloud inside its cell.
					Vector3 cloudPos = new Vector3(xChmury+Random.Range(0,dystansMnoznik), yChmury-Random.Range(0,dystansMnoznik), 0.0f);
					// Each cloud type gets its own fixed depth, so types always draw in the same
					// layering.
					switch (rodzajChmury) {
					case 1:
						cloudPos.z = 6.1f;
						break;
					case 2:
						cloudPos.z = 8.0f;
						break;
					case 3:
						cloudPos.z = 10.0f;
						break;
					case 4:
						cloudPos.z = 12.0f;
						break;
					}
					newcloud.transform.position = cloudPos;
				}
			}
		}

		//tworzenie balonow
		Vector3[] pktsSkoczni = new Vector3[3];
		pktsSkoczni [0] = punktStartowy.transform.position;
		pktsSkoczni [1] = poczatekSkoczni.transform.position;
		pktsSkoczni [2] = rozmiarSkoczni.transform.position;
		for (int i = 0; i < 3; i++)
			pktsSkoczni[i].y+= 20.0f;
		// Integer arithmetic: 50/4 is 12, so balloon cells are 36 units, not 37.5.
		dystansMnoznik = dystansMnoznik/4 * 3;
		int balloonInRectangle = 1;
		// Balloon rows stop two cells above the bottom edge.
		for (float yBalon = gornyLewyRogNieba.y; yBalon-(dystansMnoznik*2) > dolnyPrawyRogNieba.y; yBalon-= dystansMnoznik) {
			for (float xBalon = gornyLewyRogNieba.x; xBalon < dolnyPrawyRogNieba.x; xBalon+= dystansMnoznik) {
				Vector3 balloonPos = new Vector3(xBalon+Random.Range(0,dystansMnoznik), yBalon-Random.Range(0,dystansMnoznik), 0.0f);
				// && binds tighter than ||. A balloon is skipped if it lies right of start-to-ramp
				// left of the ramp start, or right of ramp-to-end beyond it. For segments running
				// left to right, the right side is beneath the raised profile.
				if ((czyPunktJestPoPrawej(pktsSkoczni[0],pktsSkoczni[1],balloonPos) && balloonPos.x <= pktsSkoczni[1].x) || czyPunktJestPoPrawej(pktsSkoczni[1],pktsSkoczni[2],balloonPos) && balloonPos.x >= pktsSkoczni[1].x)
					continue;
				GameObject newballoon = (GameObject)Instantiate(Resources.Load("balonik0"+nrSwiata));
				Vector3 balloonScale = new Vector3(0.5f, 0.5f, 1.0f);
				// World 6 uses larger balloons.
				if (nrSwiata == 6) {
					balloonScale.x = 0.9f;
					balloonScale.y = 0.9f;
				}
				newballoon.transform.position = balloonPos;
				newballoon.transform.localScale = balloonScale;
				// Every 15th placed balloon also places a sky object in the same cell, lifted 10
				// units. The continue below skips the counter increment, so after a skip the next
				// placed balloon tries again.
				if ((balloonInRectangle % 15) == 0) {
					Vector3 puchaczPos = new Vector3(xBalon+Random.Range(0,dystansMnoznik), yBalon-Random.Range(0,dystansMnoznik), 0.0f);
					if (czyPunktJestPoPrawej(pktsSkoczni[1],pktsSkoczni[2],puchaczPos) && puchaczPos.x >= pktsSkoczni[1].x)
						continue;
					puchaczPos.y+= 10.0f;
					GameObject newpuchacz = (GameObject)Instantiate(Resources.Load("niebo_obiekt0"+nrSwiata));
					newpuchacz.transform.position = puchaczPos;
				}
				balloonInRectangle++;
			}
		}
	}

	//sprawdza czy punkt c znajziduje sie po prawej stronie linii od a do b
	bool czyPunktJestPoPrawej(Vector3 a, Vector3 b, Vector3 c) {
		Vector3 ab = b - a;
		Vector3 bc = c - b;
		return ((ab.x*bc.y-ab.y*bc.x) < 0.0f);
	
	}

	void Start()
	{
		// Loads the gameplay UI scene additively only when its root object is not already present.
		if (GameObject.Find("UI Root (2D)") == null) {
			Application.LoadLevelAdditive("NGUI Gameplay");
		}
		// Registers this scene logic in a static field of Zawody.
		Zawody.obecnaScena = this;

		//odgrywanie dzwiekow
		if (DaneGlobalne.czyDzwiekJestWlaczony()) {
			AudioClip wiatrClip = Resources.Load<AudioClip>("Audio/wiatr");
			rekordClip = Resources.Load<AudioClip>("Audio/new record");
			this.gameObject.AddComponent<AudioSource>();
			this.audio.clip = wiatrClip;
			this.audio.loop = true;
			this.audio.volume = 0.85f;
		}

		// Allocated before przygotujNowySkok, which writes all three slots.
		ladowanie = new CzescPojazdu[3];

		minimalneOddalenieKamery = 60.0f;
		maksymalneOddalenieKamery = 75.0f;

		// Scaled screen size picks the zoom range: small screens use 48 to 60, large ones 68 to
		// 85, and anything else keeps 60 to 75.
		if (Screen.width/DaneGlobalne.mnoznikEkranu < 600 || Screen.height/DaneGlobalne.mnoznikEkranu < 550) {
			minimalneOddalenieKamery = 48.0f;
			maksymalneOddalenieKamery = 60.0f;
		} else if (Screen.width/DaneGlobalne.mnoznikEkranu > 1500 || Screen.height/DaneGlobalne.mnoznikEkranu > 1200) {
			minimalneOddalenieKamery = 68.0f;
			maksymalneOddalenieKamery = 85.0f;
		}

		aktualneOddalenieKamery = minimalneOddalenieKamery;
		kamera.fieldOfView = aktualneOddalenieKamery;
		// The first jump starts here, possibly before ustawGUI has supplied guiMenager.
		przygotujNowySkok ();

		//ladowanie teksturg trawy i ziemi
		teksturaTlaTrawa = (Texture2D) Resources.Load("Tekstury Ziemi/0"+nrSwiata+"ziemia03", typeof(Texture2D));
		teksturaTlaZiemia = (Texture2D) Resources.Load("Tekstury Ziemi/0"+nrSwiata+"ziemia04", typeof(Texture2D));
	}

	/// <summary>
	/// Hands the wind display widgets to Wiatr and subscribes the button handlers. Subscriptions
	/// use +=, so each call adds another handler to every button.
	/// </summary>
	public void ustawGUI(GUIMenager menager)
	{
		guiMenager = menager;
		wiatr.wskaznikWiatru = guiMenager.wskaznikWaitru;
		wiatr.tekstWiatru = guiMenager.silaWiatruTekst;
		UIEventListener.Get (guiMenager.przyciskNext).onClick += uzytoPrzyciskuNext;
		UIEventListener.Get (guiMenager.przyciskVehicle).onClick += uzytoPrzyciskuVehicle;
		UIEventListener.Get (guiMenager.przyciskExit).onClick += wyjdzDoMenu;
		UIEventListener.Get (guiMenager.przyciskRanks).onClick += uzytoPrzyciskuRanks;
		UIEventListener.Get (guiMenager.przyciskJumpScore).onClick += uzytoPrzyciskuJumpScore;
		UIEventListener.Get (guiMenager.pausaButton).onClick += zrobPause;
	}

	//nowy skok w obecnych zawodach
	void przygotujNowySkok()
	{
		bool kolejnySkok = false;
		// On a repeat jump, detach the camera, move it back over the start point (keeping its z)
		// and destroy the old vehicle.
		if (pojazd != null) {
			sledzenieKamery.target = null;
			Vector3 kameraPos = kamera.transform.position;
			kameraPos.Set(punktStartowy.position.x, punktStartowy.position.y, kamera.transform.position.z);
			kamera.transform.position = kameraPos;
			Destroy(pojazd);
			kolejnySkok = true;
		}

		ladowanie[0] = CzescPojazdu.brak;
		ladowanie[1] = CzescPojazdu.brak;
		ladowanie[2] = CzescPojazdu.brak;
		idLadujacejCzesci = 0;
		podsumowanie = false;
		podsumowanieGotowe = false;
		
		int idSamochodu = DaneGlobalne.numerWybranegoSamochodu;
		skokTrwa = true;
		
		//instancja prefabrykantu
		pojazd = (GameObject)Instantiate(Resources.Load("Samochod" + idSamochodu));
		// += keeps the prefab's own position as an offset from the start point.
		pojazd.transform.position += punktStartowy.position;
		pojazd.transform.rotation = punktStartowy.rotation;
		sterowaniePojazdu = pojazd.GetComponent<SterowaniePojazdu>();

		//ustawianie atrybutow pojazdu
		sterowaniePojazdu.logikaSceny = this;
		sterowaniePojazdu.poczatekSkoczni = poczatekSkoczni;
		sterowaniePojazdu.rozmiarSkoczni = rozmiarSkoczni;
		sterowaniePojazdu.pokazowka = pokazowka;
		
		//dodeczaniee wartosci do silni itd. itp. itd. itp.
		sterowaniePojazdu.silaNapedu = (int)DaneGlobalne.dajWartoscCechy(idSamochodu, TypCechyPojazdu.naped);
		sterowaniePojazdu.silaDopalacza = (int)DaneGlobalne.dajWartoscCechy(idSamochodu, TypCechyPojazdu.silaDopalacza);
		sterowaniePojazdu.czasDopalacza = (int)DaneGlobalne.dajWartoscCechy(idSamochodu, TypCechyPojazdu.czasDopalacza);
		sterowaniePojazdu.modyfikatorSilyNosnej = DaneGlobalne.dajWartoscCechy(idSamochodu, TypCechyPojazdu.modyfikatorSilyNosnej);
		
		//modyfikowanie momentu bezwladnosci PUB kazdego simochodu
		switch (idSamochodu)
		{
		case 1:
			sterowaniePojazdu.samochod.rigidbody2D.inertia = 2457.068f;
			break;
		case 2:
			sterowaniePojazdu.samochod.rigidbody2D.inertia = 3270.622f;
			break;
		case 3:
			sterowaniePojazdu.samochod.rigidbody2D.inertia = 1412.649f;
			break;
		case 4:
			sterowaniePojazdu.samochod.rigidbody2D.inertia = 1272.058f;
			break;
		case 5:
			sterowaniePojazdu.samochod.rigidbody2D.inertia = 2964.001f;
			break;
		case 6:
			sterowaniePojazdu.samochod.rigidbody2D.inertia = 386.9939f;
			break;
		case 7:
			sterowaniePojazdu.samochod.rigidbody2D.inertia = 2747.749f;
			break;
		default:
			sterowaniePojazdu.samochod.rigidbody2D.inertia *= 0.76397f;
			break;
		}
		
		//znajdowanie dziecka samochodu i ustawienie go na follow obiekt kamerze  
		for (int i = 0; i < pojazd.transform.childCount; i++) {
			Transform dziecko = pojazd.transform.GetChild(i);
			if(dziecko.name == "samochod") {
				sledzenieKamery.target = dziecko;
				samochod = dziecko;
				break;
			}
		}
		//resetowanie parametrow kamery
		aktualneOddalenieKamery = minimalneOddalenieKamery;
		kamera.fieldOfView = aktualneOddalenieKamery;
		
		// Show mode uses a different follow center and rolls new wind for every looping jump.
		if (pokazowka) {
			sledzenieKamery.srodekSledzeniaX = 0.25f;
			sledzenieKamery.srodekSledzeniaY = 0.55f;
			wiatr.wylosujNowyWiatr();
		} else {
			sledzenieKamery.srodekSledzeniaX = 0.35f;
			sledzenieKamery.srodekSledzeniaY = 0.65f;
			// Engine sound starts here only on later jumps; on the first jump the vehicle triggers
			// it through odtworzSciezkeTla.
			if (kolejnySkok && DaneGlobalne.czyDzwiekJestWlaczony())
				sterowaniePojazdu.wlaczDzwiekSilnika();
		}
		
		//przesyłanie do czesci pojazówd niezbędnych referencji
		wykrywanieLadowania[] czesci = pojazd.GetComponentsInChildren<wykrywanieLadowania>();
		foreach (wykrywanieLadowania part in czesci)
		{
			part.koliderTerenu = koliderTerenu;
			part.poczatekSkoczni = poczatekSkoczni;
		}
		
		//resetowanie wyswietlania osiagnietej odleglosci
		osiagnietaOdleglosc = 0.0f;
		if (guiMenager != null) {
			guiMenager.miernikOdlegloscTekst.text = "";
			guiMenager.wyswietlajPanelSkoku();
		}
		// Started by name; it runs until skokTrwa is cleared.
		StartCoroutine ("wolnyUpdate");
		//resetowanie zmiennych na kase
		iloscKasyZaRekordSkoczni = 0;
		iloscKasyZaMiejsceWZawodach = 0;
		iloscKasyZaRekordPojazdu = 0;
		iloscKasyZaMiejscewPucharze = 0;
		iloscKasyZaWynik = 0;
		iloscZdobytejKasyOgolem = 0;
	}
	 
	void Update()
	{
		//aplikacja zmiany kamery gdy zmienia sie szybkosc samocodu
		if (sterowaniePojazdu != null) {
			// Maps speed to a target zoom: below 5 it uses the minimum, above 30 the maximum, and
			// linear between. Example with 60 to 75: speed 17.5 gives (12.5/25)*15 + 60 = 67.5.
			float predkoscSamochodu = sterowaniePojazdu.dajPredkoscPojazdu();
			float nowyNastawDystansu;
			if (predkoscSamochodu < 5.0f)
				nowyNastawDystansu = minimalneOddalenieKamery;
			else if (predkoscSamochodu > 30.0f)
				nowyNastawDystansu = maksymalneOddalenieKamery;
			else {
				predkoscSamochodu -= 5.0f;
				predkoscSamochodu /= 25.0f;
				float roznicaDystansow = maksymalneOddalenieKamery - minimalneOddalenieKamery;
				roznicaDystansow *= predkoscSamochodu;
				nowyNastawDystansu = minimalneOddalenieKamery + roznicaDystansow;
			}

			// Moves 0.05 per frame toward the target; the ±0.05 dead band stops it oscillating
			// around the target.
			if (aktualneOddalenieKamery < nowyNastawDystansu-0.05f)
				aktualneOddalenieKamery += 0.05f;
			else if (aktualneOddalenieKamery > nowyNastawDystansu+0.05f)
 				aktualneOddalenieKamery -= 0.05f;

			kamera.fieldOfView = aktualneOddalenieKamery;
		}

		// After zrobPodsumowanie, the first touch or key press opens the summary and fills it
		// once.
		if (podsumowanieGotowe && !podsumowanie) {
			if (Input.touchCount != 0 || Input.anyKeyDown) {
				podsumowanie = true;
				guiMenager.tlo.SetActive(true);
				guiMenager.wyswietlPodsumowanie();
				guiMenager.osiagnietyDystans.text = osiagnietaOdleglosc.ToString()+"m";
				guiMenager.osiagnietyDystansScore.text = wynikZaOdleglosc.ToString();
				guiMenager.ladowanie.text = tekstLadowania;
				guiMenager.ladowanieScore.text = ((int)rozpoznaneLadowanie).ToString();
				guiMenager.totalScore.text = uzyskanyWynikPunktowy.ToString();
				//licznik kasy
				int nrLicznika = 0;
				guiMenager.wyswietlajBelkeCoins(nrLicznika++, true, "Score:", iloscKasyZaWynik.ToString());
				if (iloscKasyZaRekordSkoczni > 0)
					guiMenager.wyswietlajBelkeCoins(nrLicznika++, true, "Hill Record:", iloscKasyZaRekordSkoczni.ToString());
				if (iloscKasyZaRekordPojazdu > 0)
					guiMenager.wyswietlajBelkeCoins(nrLicznika++, true, "Vehicle Record:", iloscKasyZaRekordPojazdu.ToString());
				if (iloscKasyZaMiejsceWZawodach > 0)
					guiMenager.wyswietlajBelkeCoins(nrLicznika++, true, "Conntest Rank:", iloscKasyZaMiejsceWZawodach.ToString());
				if (iloscKasyZaMiejscewPucharze > 0)
					guiMenager.wyswietlajBelkeCoins(nrLicznika++, true, "Cup Rank:", iloscKasyZaMiejscewPucharze.ToString());
				guiMenager.wyswietlajBelkeCoins(nrLicznika++, true, "Total:", iloscZdobytejKasyOgolem.ToString());
				for (int i = nrLicznika; i < 6; i++)
					guiMenager.wyswietlajBelkeCoins(i, false, "","");
				//ustawianie rangi gracza na danych zawodach
				if (Zawody.wybranyTypRozgrywki == TypRozgrywki.pojedyczneZawody) {
					guiMenager.conntestRank.text = miejsceWZawodach.ToString();
				} else if (Zawody.wybranyTypRozgrywki == TypRozgrywki.puchar) {
					guiMenager.conntestRank.text = miejsceWZawodach.ToString();
					guiMenager.cupRank.text = miejsceWPucharze.ToString();
				}
				//ustawienie tekstu na przycisku next
				if (Zawody.wybranyTypRozgrywki == TypRozgrywki.pojedyczneZawody || Zawody.wybranyTypRozgrywki == TypRozgrywki.puchar) {
					if (!Zawody.czyZawodySaSkonczone) {
						guiMenager.przyciskNextTekst.text = "Next Jump";
					} else if (Zawody.wybranyTypRozgrywki == TypRozgrywki.pojedyczneZawody || Zawody.czyPucharJestSkonczony) {
						guiMenager.przyciskNextTekst.text = "Play again";
					} else {
						guiMenager.przyciskNextTekst.text = "Next Hill";
					}
				} else {
					guiMenager.przyciskNextTekst.text = "Jump again";
				}

				guiMenager.nickGracza.text = Zawody.nickiGraczy[Zawody.idOstatnioSkaczacegoGracza];
			}
		} else if (!podsumowanie && !pokazowka) {
			if (Input.GetKeyDown("p") || Input.GetKeyDown(KeyCode.Escape)) {
				zrobPause(this.gameObject);
			}
		} else if (podsumowanie && !pokazowka) {
			if (Input.GetButtonDown("Jump")) {
				uzytoPrzyciskuNext(this.gameObject);
			} else if (Input.GetKeyDown(KeyCode.Escape)) {
				wyjdzDoMenu(this.gameObject);
			}
		}


	}

	IEnumerator wolnyUpdate() {
		// The hill record text is captured once per jump.
		string rekordSkoczniTekst = " (Hill Record: "+DaneGlobalne.dajRekord(nrSwiata, typSkoczni)+"m)";
		while (true) {
			// When the jump has ended, hand over to the waiting coroutine. This happens before the
			// distance below is resampled, so the final value from ustawOsiagnietaOdleglosc
			// survives.
			if (!skokTrwa)
			{ //zakonczono skok
				StartCoroutine("odczekajPrzedPodsumowaniem");
				break;
			}
			//tekst do wyswietlania
			float stopy = osiagnietaOdleglosc*3.281f;
			stopy *= 10;
			stopy = Mathf.RoundToInt(stopy);
			stopy /= 10;
			if(guiMenager != null)
			{
				guiMenager.miernikOdlegloscTekst.text = osiagnietaOdleglosc + "m / " + stopy + "ft" + rekordSkoczniTekst;
			}
			//co 1/5 sekundy wywoluj tego upa
			osiagnietaOdleglosc = samochod.transform.position.x - poczatekSkoczni.transform.position.x;
			osiagnietaOdleglosc *= 10;
			osiagnietaOdleglosc = Mathf.RoundToInt(osiagnietaOdleglosc);
			osiagnietaOdleglosc /= 10;
			if (osiagnietaOdleglosc < 0.0f)
				osiagnietaOdleglosc = 0.0f;
			yield return new WaitForSeconds (0.2f);
		}
	}

	/// <summary>
	/// Contest modes either start the next jump or start a new contest or cup once this one is
	/// finished. Other modes roll new wind and jump again.
	/// </summary>
	void uzytoPrzyciskuNext(GameObject sender)
	{
		if (Zawody.wybranyTypRozgrywki == TypRozgrywki.pojedyczneZawody || Zawody.wybranyTypRozgrywki == TypRozgrywki.puchar) {
			if (!Zawody.czyZawodySaSkonczone)
				przygotujNowySkok();
			else
				if (Zawody.czyPucharJestSkonczony)
					Zawody.zacznijNowyPuchar();
				else
					Zawody.zacznijNoweZawody();
		} else {
			wiatr.wylosujNowyWiatr();
			przygotujNowySkok();
		}
	}
	void uzytoPrzyciskuVehicle(GameObject sender)
	{
		// Static hints read by the menu scene after the loading scene runs, so it opens on the
		// vehicle upgrade panel.
		MenuMenager.panelDoZaladowania = TypPanelu.upgradePojazdu;
		LoadingPanel.nazwaScenyDoWczytania = "NGUI Menu";
		Application.LoadLevel("Loading Scene");
	}
	void uzytoPrzyciskuRanks(GameObject sender)
	{
		guiMenager.wyswietlRankingi ();
	}
	void uzytoPrzyciskuJumpScore(GameObject sender)
	{
		guiMenager.wyswietlPodsumowanie ();
	}
	IEnumerator odczekajPrzedPodsumowaniem()
	{
		// 1 s pause before the summary; show mode waits 5 s and loops straight into a new jump.
		float czasOdczekania = 1.0f;
		if (pokazowka)
			czasOdczekania = 5.0f;
		yield return new WaitForSeconds(czasOdczekania);
		if(!pokazowka)
		{
			zrobPodsumowanie();
		} else {
			przygotujNowySkok();
		}
	}
	/// <summary>
	/// Moves the follow center to the screen middle in 1.5/0.02 = 75 steps. It stops early if a new
	/// jump begins, and snaps to the final center only while no jump is running.
	/// </summary>
	IEnumerator przesunSrodekKamery()
	{
		float nowySrodekX = 0.5f;
		float nowySrodekY = 0.5f;
		float czasPrzejscia = 1.5f;
		float czasKroku = 0.02f;
		float iloscKrokow = czasPrzejscia/czasKroku;
		float deltaX = nowySrodekX - sledzenieKamery.srodekSledzeniaX;
		deltaX /= iloscKrokow;
		float deltaY = nowySrodekY - sledzenieKamery.srodekSledzeniaY;
		deltaY /= iloscKrokow;
		for (int i=0; i < iloscKrokow; i++)
		{
			if (skokTrwa)
				break;
			sledzenieKamery.srodekSledzeniaX += deltaX;
			sledzenieKamery.srodekSledzeniaY += deltaY;
			yield return new WaitForSeconds(czasKroku);
		}
		if (!skokTrwa) {
			sledzenieKamery.srodekSledzeniaX = nowySrodekX;
			sledzenieKamery.srodekSledzeniaY = nowySrodekY;
		}
	}

	/// <summary>
	/// Called once per finished non-show jump, after the scoring in Zawody. Setting
	/// podsumowanieGotowe lets Update open the summary on the next input.
	/// </summary>
	void zrobPodsumowanie()
	{
		StartCoroutine ("przesunSrodekKamery");
		uzyskanyWynikPunktowy = Zawody.wprowadzOdlegloscSkoku(osiagnietaOdleglosc, rozpoznaneLadowanie);
		podsumowanie = false;
		podsumowanieGotowe = true;
		guiMenager.migajTekstemZachety(true);
		//ustalanie tekstu ladowania
		switch (rozpoznaneLadowanie)
		{
		case TypLadowania.dobre:
			tekstLadowania = "Excellent";
			break;
		case TypLadowania.poprawne:
			tekstLadowania = "Good";
			break;
		case TypLadowania.zle:
			tekstLadowania = "Bad";
			break;
		}
		//rangi zawodow
		wynikZaOdleglosc = uzyskanyWynikPunktowy - (int)rozpoznaneLadowanie;
		// Finds the player in the contest ranking, then walks up past predecessors with an equal
		// two-round sum so ties share the best place. Example: totals 120, 110, 110 with the
		// player at index 2 give index 1, so place 2.
		if (Zawody.wybranyTypRozgrywki == TypRozgrywki.pojedyczneZawody || Zawody.wybranyTypRozgrywki == TypRozgrywki.puchar) {
			for (int i = 0; i < Zawody.iloscGraczyWZawodach; i++) {
				if (Zawody.rankingZawodow[i] == Zawody.idOstatnioSkaczacegoGracza) {
					if (i > 0) {
						for (int j = i-1; j >= 0; j--) {
							float wynik = Zawody.wynikiGraczy[Zawody.rankingZawodow[i],0] + Zawody.wynikiGraczy[Zawody.rankingZawodow[i],1];
							float wynikPoprzednika = Zawody.wynikiGraczy[Zawody.rankingZawodow[j],0] + Zawody.wynikiGraczy[Zawody.rankingZawodow[j],1];
							if (wynik == wynikPoprzednika)
								i = j;
							else
								break;
						}
					}
					miejsceWZawodach = i+1;
					break;
				}
			}
		}
		// Same tie handling over the cup ranking and cup totals.
		if (Zawody.wybranyTypRozgrywki == TypRozgrywki.puchar) {
			for (int i = 0; i < Zawody.iloscGraczyWZawodach; i++) {
				if (Zawody.rankingPucharowy[i] == Zawody.idOstatnioSkaczacegoGracza) {
					if (i > 0) {
						for (int j = i-1; j >= 0; j--) {
							float wynik = Zawody.wynikiPucharowe[Zawody.rankingPucharowy[i]];
							float wynikPoprzednika = Zawody.wynikiPucharowe[Zawody.rankingPucharowy[j]];
							if (wynik == wynikPoprzednika)
								i = j;
							else
								break;
						}
					}
					miejsceWPucharze = i+1;
					break;
				}
			}
		}
		//ustalanie kasy za wynik
		iloscKasyZaWynik = (int)uzyskanyWynikPunktowy;
		if (iloscKasyZaWynik < 0)
			iloscKasyZaWynik = 0;

		//sprawdzanie rekordu skoczni i pojazdu
		int idSamochodu = DaneGlobalne.numerWybranegoSamochodu;
		// Records are read before any update, so both comparisons use the previous values; a jump
		// can earn both bonuses (2000 and 500).
		float rekordSkoczni = DaneGlobalne.dajRekord(nrSwiata, typSkoczni);
		float rekordPojazdu = DaneGlobalne.dajRekordPojazdu(idSamochodu, nrSwiata, typSkoczni);
		if (osiagnietaOdleglosc > rekordSkoczni) {
			iloscKasyZaRekordSkoczni = 2000;
			DaneGlobalne.ustawNowyRekord(nrSwiata, typSkoczni, osiagnietaOdleglosc);
			guiMenager.wyswietlNapisRekorduSkoczni(true);
		}
		if (osiagnietaOdleglosc > rekordPojazdu) {
			iloscKasyZaRekordPojazdu = 500;
			DaneGlobalne.ustawNowyRekordPojazdu(idSamochodu, nrSwiata, typSkoczni, osiagnietaOdleglosc);
			guiMenager.wyswietlNapisRekorduPojazdu(true);
			//odgrywanie dzwieku nowego rekordu
			if (rekordClip != null)
				this.audio.PlayOneShot(rekordClip);
		}

		//sprawdzenie miejsca w zawodach/cupie

		if (Zawody.czyZawodySaSkonczone) {
			switch (miejsceWZawodach) {
				case 1:
					iloscKasyZaMiejsceWZawodach = 5000; //5 000
					break;
				case 2:
					iloscKasyZaMiejsceWZawodach = 2500; //2 500
					break;
				case 3:
					iloscKasyZaMiejsceWZawodach = 1000; //1 000
					break;
				default:
					iloscKasyZaMiejsceWZawodach = 0;
					break;
			}
		}

		// Cup place coins scale with the number of hills. Example: 4 hills pay 20000, 10000 and
		// 4000 for places 1 to 3.
		if (Zawody.czyPucharJestSkonczony) {
			switch (miejsceWPucharze) {
			case 1:
				iloscKasyZaMiejscewPucharze = Zawody.iloscSkoczni*1000*5; //5 000
				break;
			case 2:
				iloscKasyZaMiejscewPucharze = Zawody.iloscSkoczni*1000*2+(Zawody.iloscSkoczni*500); //2 500
				break;
			case 3:
				iloscKasyZaMiejscewPucharze = Zawody.iloscSkoczni*1000; //1 000
				break;
			default:
				iloscKasyZaMiejscewPucharze = 0;
				break;
				}
		}

		//ustalanie kasy ogolnie
		iloscZdobytejKasyOgolem = iloscKasyZaWynik + iloscKasyZaRekordSkoczni + iloscKasyZaRekordPojazdu + iloscKasyZaMiejsceWZawodach + iloscKasyZaMiejscewPucharze;
		DaneGlobalne.dodajKase(iloscZdobytejKasyOgolem);
	
	}
	public Vector2 dajWektorWiatru()
	{
		return wiatr.wektorWiatru;
	}

	/// <summary>
	/// Called when the jump ends. Because the stored record updates only later in zrobPodsumowanie,
	/// the text shows the new distance as the record when it beats it.
	/// </summary>
	public void ustawOsiagnietaOdleglosc(float odleglosc)
	{
		//skok wlasnie sie skonczyl
		float wyswietlanyRekord = DaneGlobalne.dajRekord(nrSwiata, typSkoczni);
		if (odleglosc > wyswietlanyRekord)
			wyswietlanyRekord = odleglosc;
		string rekordSkoczniTekst = " (Hill Record: "+wyswietlanyRekord+"m)";
		// Clearing the flag makes wolnyUpdate stop on its next tick and start the pre-summary
		// wait.
		skokTrwa = false;
		osiagnietaOdleglosc = odleglosc;
		if (guiMenager != null) {
			float stopy = osiagnietaOdleglosc*3.281f;
			stopy *= 10;
			stopy = Mathf.RoundToInt(stopy);
			stopy /= 10;
			guiMenager.miernikOdlegloscTekst.text = osiagnietaOdleglosc + "m / " + stopy + "ft" + rekordSkoczniTekst;
		}
	}
	/// <summary>
	/// Records the first three distinct parts to touch down. It returns false for a fourth part or
	/// a part already recorded, otherwise true.
	/// </summary>
	public bool ladowanieCzesci(CzescPojazdu cp)
	{
		if (idLadujacejCzesci >= 3)
			return false;

		for (int i=0; i<idLadujacejCzesci; i++)
		{
			if(ladowanie[i] == cp)
				return false;
		}
		ladowanie[idLadujacejCzesci] = cp;
		//dodanie nowego wyniku (jako SAMO cialo do spradzania nie dozwolonych konfiguracji 1 LUB 2 kol
		Color kolorTekstu = Color.green;
		string tekst = null;
		if(!pokazowka && !podsumowanie && guiMenager != null)
		{ //dodanie statusu czesci : jesli rozpoznane cialo glowne to pod jego okreslenie, jesli kolo to dostaje swoj status i nie zaliocza sie jako idLadujacejCzesci
			// Wheels are labelled green in their slot. Body hits are coloured by slot: red first,
			// yellow second, green third.
			if (ladowanie[idLadujacejCzesci] == CzescPojazdu.kolo1 || ladowanie[idLadujacejCzesci] == CzescPojazdu.kolo2)
			{
				kolorTekstu = Color.green;
				tekst = "Wheel";
			}
			else
			{
				switch(idLadujacejCzesci)
				{
				case 0:
					kolorTekstu = Color.red;
					break;
				case 1:
					kolorTekstu = Color.yellow;
					break;
				case 2:
					kolorTekstu = Color.green;
					break;
				default:
					kolorTekstu = Color.white;
					break;
				}
				tekst = "Vehicle";
			}
			guiMenager.wyswietlTekstLadowania(idLadujacejCzesci, tekst, kolorTekstu);
		}
		idLadujacejCzesci++;
		tekst = null;
		// Body touching first means a bad landing. The body as the second contact means a good
		// landing. Two non-body contacts first (for example kolo1 then kolo2) mean excellent.
		// Body-then-wheel stays bad because the third branch needs slot 0 to be non-body, and a
		// third contact never changes the verdict.
		if (ladowanie[0] == CzescPojazdu.cialoGlowne && idLadujacejCzesci == 1)
		{
			rozpoznaneLadowanie = TypLadowania.zle;
			kolorTekstu = Color.red;
			tekst = "Bad Landing!";
		}
		else if (ladowanie[1] == CzescPojazdu.cialoGlowne && idLadujacejCzesci == 2)
		{
			rozpoznaneLadowanie = TypLadowania.poprawne;
			kolorTekstu = Color.yellow;
			tekst = "Good Landing!";
		}
		else if (ladowanie[0] != CzescPojazdu.cialoGlowne && idLadujacejCzesci == 2)
		{
			rozpoznaneLadowanie = TypLadowania.dobre;
			kolorTekstu = Color.green;
			tekst = "Excellent Landing!";
		}
		if(!pokazowka && guiMenager != null && tekst != null)
			guiMenager.wyswietlTekstLadowania(3, tekst, kolorTekstu);
		return true;
	}
	void wyjdzDoMenu(GameObject sender)
	{
		//sprawdzenie czy zawody / pojedyczny jump skonczony
		//-dalej+wracaj do wyboru trybu sceny (a nie do menu)
		if (Zawody.czyPucharJestSkonczony || (Zawody.czyZawodySaSkonczone && Zawody.wybranyTypRozgrywki == TypRozgrywki.pojedyczneZawody) || Zawody.wybranyTypRozgrywki == TypRozgrywki.trening || wyswietlaniePopUpu) {
			MenuMenager.panelDoZaladowania = TypPanelu.wyborTrybu;
			LoadingPanel.nazwaScenyDoWczytania = "NGUI Menu";
			Application.LoadLevel("Loading Scene");
		} else {
			guiMenager.wyswietlPopUpKomunikatu("Exit to menu", "Are you sure? The progress will be lost..", "Exit", "Cancel", zamknietoPopUP);
			wyswietlaniePopUpu = true;
		}
	}

	void zrobPause(GameObject sender) {
		guiMenager.wyswietlPopUpKomunikatu("Pause", "The game has been paused...", "Exit", "Resume", zamknietoPopUP);
		// Time.timeScale 0 freezes physics and the WaitForSeconds coroutines. Car and booster
		// audio are muted separately.
		Time.timeScale = 0.0f;
		if (sterowaniePojazdu.samochod.audio != null)
			sterowaniePojazdu.samochod.audio.mute = true;
		if (sterowaniePojazdu.dopalacz.audio != null)
			sterowaniePojazdu.dopalacz.audio.mute = true;
	}
	void zamknietoPopUP(UIPopupState state)
	{
		wyswietlaniePopUpu = false;
		if(state == UIPopupState.CANCEL)
		{
			// The resume choice restores time and sound only if the game was actually paused, so
			// cancelling the exit popup mid-jump changes nothing.
			if (Time.timeScale == 0.0f) {
				Time.timeScale = 1.0f;
				if (sterowaniePojazdu.samochod.audio != null)
					sterowaniePojazdu.samochod.audio.mute = false;
				if (sterowaniePojazdu.dopalacz.audio != null)
					sterowaniePojazdu.dopalacz.audio.mute = false;
			}
		} else
		{
			// Time.timeScale is global and persists across scene loads, so it is reset before
			// leaving.
			Time.timeScale = 1.0f;
			MenuMenager.panelDoZaladowania = TypPanelu.wyborTrybu;
			LoadingPanel.nazwaScenyDoWczytania = "NGUI Menu";
			Application.LoadLevel("Loading Scene");
		}
	}

	/// <summary>
	/// Switches to the looping demo: the camera's AudioListener is disabled so nothing is heard,
	/// and the current vehicle is switched to the demo flag too.
	/// </summary>
	public void wlaczTrybPokazu()
	{
		pokazowka = true;
		if (sterowaniePojazdu != null)
			sterowaniePojazdu.pokazowka = pokazowka;
		sledzenieKamery.srodekSledzeniaX = 0.25f;
		sledzenieKamery.srodekSledzeniaY = 0.55f;
		AudioListener listener = kamera.gameObject.GetComponent<AudioListener>();
		listener.enabled = false;
		if (kamera.audio != null)
			kamera.audio.Stop();
	}

	//wywolywane przez samochod gdy zapali silnik
	public void odtworzSciezkeTla()
	{
		// Plays the looping wind track on the AudioSource that Start adds only when sound is on,
		// then starts the engine sound.
		if (pokazowka || !DaneGlobalne.czyDzwiekJestWlaczony())
			return;
		//audio
		this.audio.Play();
		sterowaniePojazdu.wlaczDzwiekSilnika();
	}
}
