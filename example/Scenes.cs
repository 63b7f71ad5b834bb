// The objects that each scene of the game holds, built in code as the engine would load them from
// the scene files, with the scripts' public fields wired; art and sound are blank placeholders.
using System;
using System.Linq;
using UnityEngine;

/// <summary>
/// Register maps each scene name and prefab name to a builder that creates that scene's objects.
/// Menu, Gameplay and Hill build whole hierarchies, while Vehicle and Popup fill prefab roots. The
/// builders create objects through small helpers that parent them and hand back the component
/// needed, then store the results in the game scripts' public fields, so the scripts find their
/// references already set. Panels made with Panel start inactive unless told otherwise. Object
/// names matter beyond wiring: Program's click, type and land commands find objects by name or
/// path.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// The index into this array doubles as the TypSkoczni value cast in Register: 0 normal, 1
	/// large, 2 flying.
	/// </summary>
	static readonly string[] hillTypes = { "Normalna", "Duza", "Mamucia" };
	/// <summary>
	/// Holds three sizes per world, in the order of hillTypes, read at index (world-1)*3+type.
	/// World 2's large hill reads index 4.
	/// </summary>
	static readonly int[] hillSizes = { 108, 145, 205, 107, 160, 220, 107, 177, 265, 107, 179, 270, 237, 308, 550, 85, 160, 216 };

	public static void Register()
	{
		// The loading scene holds only the object whose script loads the next scene.
		Engine.RegisterScene("Loading Scene", () => Child(null, "LoadingPanel", typeof(LoadingPanel)));
		Engine.RegisterScene("NGUI Menu", Menu);
		Engine.RegisterScene("NGUI Gameplay", Gameplay);
		for (int world = 1; world <= 6; world++)
			for (int type = 0; type < 3; type++)
			{
				// These are copied so that each lambda keeps its own world and type instead of the
				// shared loop variables. By the time a scene loads, those variables would hold
				// their final values. The scene names come out like "skoczniaDuza2".
				int w = world, t = type;
				Engine.RegisterScene("skocznia" + hillTypes[type] + world, () => Hill(w, (TypSkoczni)t, hillSizes[(w - 1) * 3 + t]));
			}
		for (int world = 1; world <= 6; world++)
		{
			// Cloud prefab names join world and cloud numbers, so world 3, cloud 2 is "03cloud02".
			// Only clouds get a script; balloon and sky prefabs stay empty.
			for (int cloud = 1; cloud <= 4; cloud++) Engine.Prefab("0" + world + "cloud0" + cloud, go => go.AddComponent<PoruszanieChmury>());
			Engine.Prefab("balonik0" + world, go => { });
			Engine.Prefab("niebo_obiekt0" + world, go => { });
		}
		// All seven vehicle prefabs share one builder, so they differ only in name.
		for (int n = 1; n <= 7; n++) Engine.Prefab("Samochod" + n, Vehicle);
	}

	// ---------- helpers ----------

	static GameObject Child(GameObject parent, string name, params Type[] components)
	{
		// The GameObject constructor attaches the listed components; with a null parent the object
		// stays at the scene root.
		GameObject go = new GameObject(name, components);
		if (parent != null) go.transform.parent = parent.transform;
		return go;
	}
	static T Add<T>(GameObject parent, string name) where T : Component { return Child(parent, name, typeof(T)).GetComponent<T>(); }
	static UILabel Label(GameObject parent, string name, string text = "")
	{
		UILabel label = Add<UILabel>(parent, name);
		label.text = text;
		return label;
	}
	/// <summary>An NGUI button: a collider, a UIButton tinting its sprite, and a caption.</summary>
	static GameObject Button(GameObject parent, string name, string caption = null)
	{
		// Each button's tween target is its own "tlo" sprite child. A caption, when given, goes
		// into a "napis" child that a later label lookup or click path can name.
		GameObject go = Child(parent, name, typeof(BoxCollider), typeof(UIButton));
		go.GetComponent<UIButton>().tweenTarget = Child(go, "tlo", typeof(UISprite));
		if (caption != null) Label(go, "napis", caption);
		return go;
	}
	static UIPanel Panel(GameObject parent, string name, bool active = false)
	{
		UIPanel panel = Add<UIPanel>(parent, name);
		// Panels start hidden unless active is passed, so only the panels built as active show at
		// first.
		panel.gameObject.SetActive(active);
		return panel;
	}
	/// <summary>The logo, its two captions and the top strip that the main and login panels lay out.</summary>
	static (GameObject, GameObject, GameObject, GameObject) Logo(GameObject panel)
	{
		// The tuple order must match the deconstructions in Menu, which assign logo, caption 1,
		// caption 2 and strip in turn.
		return (Child(panel, "logo", typeof(UITexture)), Child(panel, "logoNapis1", typeof(UITexture)),
			Child(panel, "logoNapis2", typeof(UITexture)), Child(panel, "pasekGorny", typeof(UITiledSprite)));
	}
	/// <summary>
	/// A clip carries only a name and a length, which is 1 second unless given.
	/// </summary>
	static AudioClip Clip(string name, float length = 1f) { return new AudioClip { name = name, length = length }; }

	static GameObject Popup(string name)
	{
		return Engine.Prefab(name, go =>
		{
			UIPopup popup = go.AddComponent<UIPopup>();
			Add<UITexture>(go, "tlo");
			popup.naglowekLabel = Label(go, "naglowek");
			popup.trescLabel = Label(go, "tresc");
			popup.przyciskSubmit = Button(go, "przyciskSubmit");
			popup.submitLabel = Label(popup.przyciskSubmit, "napis", "OK");
			// Return is bound to the submit button, so the popup can be confirmed from the
			// keyboard as well as by a click.
			popup.przyciskSubmit.AddComponent<UIButtonKeyBinding>().keyCode = KeyCode.Return;
			popup.przyciskCancel = Button(go, "przyciskCancel");
			popup.cancelLabel = Label(popup.przyciskCancel, "napis", "Cancel");
		});
	}

	// ---------- NGUI Menu ----------

	static void Menu()
	{
		GameObject root = Child(null, "UI Root (2D)");
		UIRoot uiRoot = root.AddComponent<UIRoot>();
		uiRoot.activeHeight = 720;
		Camera uiCamera = Child(root, "Camera", typeof(Camera), typeof(AudioListener), typeof(UICamera)).GetComponent<Camera>();
		uiCamera.orthographic = true;
		uiCamera.orthographicSize = 1;
		uiCamera.transform.localPosition = new Vector3(0, 0, -10);

		MenuMenager mm = Add<MenuMenager>(root, "Menu Menager");
		// The music source loops a 120-second clip but starts disabled.
		AudioSource music = mm.gameObject.AddComponent<AudioSource>();
		music.clip = Clip("menu music", 120);
		music.loop = music.playOnAwake = true;
		music.enabled = false;
		mm.kupowanieClip = Clip("kupowanie");
		mm.popUpZakupyPrefab = Popup("PopUpZakupy");
		mm.popUpKomunikatPrefab = Popup("PopUpKomunikat");

		// the shared bar
		UIPanel shared = Panel(root, "PanelWspolny", true);
		// The shared bar is the one menu panel active from the start, and other panels get a
		// reference to it.
		PanelWspolny pw = shared.gameObject.AddComponent<PanelWspolny>();
		mm.panelWspolny = pw;
		pw.root = uiRoot;
		pw.menuMenager = mm;
		pw.pasekGorny = Child(shared.gameObject, "pasekGorny", typeof(UITiledSprite));
		pw.pasekDolny = Child(shared.gameObject, "pasekDolny", typeof(UITiledSprite));
		pw.przyciskDzwiekWl = Button(shared.gameObject, "przyciskDzwiekWl");
		pw.przyciskDzwiekWyl = Button(shared.gameObject, "przyciskDzwiekWyl");
		pw.przyciskMuzykaWl = Button(shared.gameObject, "przyciskMuzykaWl");
		pw.przyciskMuzykaWyl = Button(shared.gameObject, "przyciskMuzykaWyl");
		pw.tloPodLicznikiemMonet = Child(shared.gameObject, "tloPodLicznikiemMonet", typeof(UISprite));
		pw.licznikMonetLabel = Label(shared.gameObject, "licznikMonet");
		pw.przyciskBack = Button(shared.gameObject, "przyciskBack", "Back");
		pw.przyciskGetCoins = Button(shared.gameObject, "przyciskGetCoins", "Get Coins");
		pw.przyciskNext = Button(shared.gameObject, "przyciskNext");
		// The Next caption is kept in its own field so that its text can change.
		pw.tekstPrzyciskuNext = Label(pw.przyciskNext, "napis", "Next");

		// main panel
		UIPanel main = Panel(root, "PanelGlowny");
		mm.panelGlowny = main;
		PanelGlowny pg = main.gameObject.AddComponent<PanelGlowny>();
		pg.root = uiRoot;
		pg.menuMenager = mm;
		(pg.logo, pg.logoNapis1, pg.logoNapis2, pg.pasekGorny) = Logo(main.gameObject);
		pg.przyciskTrybuSingle = Button(main.gameObject, "przyciskTrybuSingle", "Single Player");
		pg.przyciskTrybuMulti = Button(main.gameObject, "przyciskTrybuMulti", "Multiplayer");
		pg.przyciskHelp = Button(main.gameObject, "przyciskHelp");
		pg.przyciskFair = Button(main.gameObject, "przyciskFair");
		pg.przyciskFacebook = Button(main.gameObject, "przyciskFacebook");
		pg.przyciskTwitter = Button(main.gameObject, "przyciskTwitter");
		pg.przyciskZenlelix = Button(main.gameObject, "przyciskZenlelix");
		// the bottom buttons that PanelGlowny hides at its start come in one after another
		foreach (var (button, i) in new[] { pg.przyciskFacebook, pg.przyciskTwitter, pg.przyciskZenlelix }.Select((b, i) => (b, i)))
		{
			UIButtonTween tween = main.gameObject.AddComponent<UIButtonTween>();
			tween.tweenTarget = button;
			tween.delay = 0.2f + 0.1f * i;
		}

		// vehicle selection
		UIPanel vehicles = Panel(root, "WyborPojazdow");
		mm.wyborPojazdow = vehicles;
		WyborPojazdow wp = vehicles.gameObject.AddComponent<WyborPojazdow>();
		wp.root = uiRoot;
		wp.menuMenager = mm;
		wp.panelWspolny = pw;
		wp.naglowekLabel = Label(vehicles.gameObject, "naglowek", "Vehicle");
		wp.tloPodPojazdem = Child(vehicles.gameObject, "tloPodPojazdem", typeof(UISprite));
		// The two corners sit at ±0.5 in the background's local space. The viewport takes them,
		// with the UI camera, to mark the area where the vehicle is shown.
		Transform topLeft = Child(wp.tloPodPojazdem, "lewyGornyRog").transform, bottomRight = Child(wp.tloPodPojazdem, "prawyDolnyRog").transform;
		topLeft.localPosition = new Vector3(-0.5f, 0.5f);
		bottomRight.localPosition = new Vector3(0.5f, -0.5f);
		UIViewport viewport = Child(vehicles.gameObject, "kameraPojazdu", typeof(UIViewport)).GetComponent<UIViewport>();
		viewport.sourceCamera = uiCamera;
		viewport.topLeft = topLeft;
		viewport.bottomRight = bottomRight;
		wp.przelacznikWLewo = Button(vehicles.gameObject, "przelacznikWLewo");
		wp.przelacznikWPrawo = Button(vehicles.gameObject, "przelacznikWPrawo");
		wp.przyciskUnlock = Button(vehicles.gameObject, "przyciskUnlock", "Unlock");
		wp.tekstKosztuLabel = Label(vehicles.gameObject, "tekstKosztu");
		// Seven vehicle textures, pojazd1 to pojazd7, line up with the seven Samochod prefabs.
		wp.pojazdy = Enumerable.Range(1, 7).Select(n => Child(vehicles.gameObject, "pojazd" + n, typeof(UITexture))).ToArray();

		// mode selection
		UIPanel modes = Panel(root, "WyborTrybu");
		mm.wyborTrybu = modes;
		WyborTrybuRozgrywki wt = modes.gameObject.AddComponent<WyborTrybuRozgrywki>();
		wt.root = uiRoot;
		Label(modes.gameObject, "naglowek", "Game Mode");
		// The cup and one-hill entries are bare colliders with captions and no UIButton, unlike
		// the practice entry. The cup entry sits 100 up and practice sits 100 down, leaving one
		// hill at the centre.
		wt.hillsCupButton = Child(modes.gameObject, "hillsCupButton", typeof(BoxCollider));
		Label(wt.hillsCupButton, "napis", "Hills Cup");
		wt.oneHillButton = Child(modes.gameObject, "oneHillButton", typeof(BoxCollider));
		Label(wt.oneHillButton, "napis", "One Hill");
		wt.practiseButton = Button(modes.gameObject, "practiseButton", "Practice");
		wt.hillsCupButton.transform.localPosition = new Vector3(0, 100);
		wt.practiseButton.transform.localPosition = new Vector3(0, -100);
		wt.zaznaczenie = Child(modes.gameObject, "zaznaczenie", typeof(UISprite));
		// The nick field has a collider so it can be clicked. Its input writes into nickLabel and
		// names zmianaNicku on the mode panel as the function to call.
		GameObject nick = Child(modes.gameObject, "nick", typeof(BoxCollider), typeof(UIInput));
		wt.nickLabel = Label(nick, "nickLabel");
		UIInput input = nick.GetComponent<UIInput>();
		input.label = wt.nickLabel;
		input.eventReceiver = modes.gameObject;
		input.functionName = "zmianaNicku";

		// hill selection
		UIPanel hills = Panel(root, "WyborSkoczni");
		mm.wyborSkoczni = hills;
		WyborSkoczni ws = hills.gameObject.AddComponent<WyborSkoczni>();
		mm.wyborSkoczniScript = ws;
		ws.root = uiRoot;
		ws.menuMenager = mm;
		ws.panelWspolny = pw;
		ws.naglowekLabel = Label(hills.gameObject, "naglowek", "Hills");
		ws.scrollBar = Add<UIPanel>(hills.gameObject, "scrollBar");
		ws.tloScrollBar = Child(ws.scrollBar.gameObject, "tloScrollBar", typeof(UISprite));
		ws.siatkaSwiatow = Add<UIGrid>(ws.scrollBar.gameObject, "swiaty");
		ws.swiaty = Enumerable.Range(1, 6).Select(n => Child(ws.siatkaSwiatow.gameObject, "swiat" + n, typeof(UISprite))).ToArray();
		ws.panelScrolowany = Add<UIPanel>(hills.gameObject, "listaSkoczni");
		// Eighteen rows make six worlds times three hill types. The name at row i is built from
		// i/3+1 and i%3, so row 4 reads "World 2 - Large Hill".
		GameObject[] rows = Enumerable.Range(0, 18).Select(i => Child(ws.panelScrolowany.gameObject, "skocznia" + (i + 1))).ToArray();
		string[] typeNames = { "Normal Hill", "Large Hill", "Flying Hill" };
		ws.nazwySkoczni = rows.Select((r, i) => Label(r, "nazwa", "World " + (i / 3 + 1) + " - " + typeNames[i % 3])).ToArray();
		ws.daneSkoczni = rows.Select(r => Label(r, "dane")).ToArray();
		// Each row's checkbox carries its own collider, so each row can be clicked on its own.
		ws.zaznaczeniaSkoczni = rows.Select(r => Child(r, "zaznaczenie", typeof(BoxCollider), typeof(UICheckbox)).GetComponent<UICheckbox>()).ToArray();
		ws.tlaZaznaczen = rows.Select(r => Child(r, "tlo", typeof(UISprite))).ToArray();
		ws.blokadySkoczni = rows.Select(r => Child(r, "blokada", typeof(UISprite))).ToArray();

		// pre-contest screen
		UIPanel preContest = Panel(root, "EkranPrzedZawodami");
		mm.ekranPrzedZawodami = preContest;
		EkranPrzedZawodami ep = preContest.gameObject.AddComponent<EkranPrzedZawodami>();
		mm.ekranPrzedZawodamiScript = ep;
		ep.root = uiRoot;
		ep.menuMenager = mm;
		ep.panelWspolny = pw;
		ep.naglowekLabel = Label(preContest.gameObject, "naglowek");
		string[] traits = { "Wheel Drive", "Afterburner Power", "Afterburner Duration", "Lift" };
		// Four trait views, cecha1 to cecha4, are built. The UP button, level and max arrays built
		// next are parallel to them, so index i always means the same trait.
		ep.cechaView = traits.Select((t, i) => Child(preContest.gameObject, "cecha" + (i + 1))).ToArray();
		foreach (var (view, i) in ep.cechaView.Select((v, i) => (v, i))) Label(view, "nazwa", traits[i]);
		ep.cechaButtonUP = ep.cechaView.Select(v => Button(v, "przyciskUP")).ToArray();
		ep.cechaPoziom = ep.cechaView.Select(v => Label(v, "poziom")).ToArray();
		// This stores the "max" labels' GameObjects rather than the labels, so whole objects can
		// be shown or hidden.
		ep.cechaNapisMax = ep.cechaView.Select(v => Label(v, "max", "max").gameObject).ToArray();

		// shop
		UIPanel shop = Panel(root, "Sklep");
		mm.sklep = shop;
		Sklep sk = shop.gameObject.AddComponent<Sklep>();
		mm.sklepScript = sk;
		Label(shop.gameObject, "naglowek", "Get Coins");
		UIPanel shopList = Add<UIPanel>(shop.gameObject, "listaPakietow");
		// Only the package list panel moves with the shop.
		sk.panelePodrzedne = new[] { shopList };
		// Sklep.Start fills row i from the i-th coin pack, so the eight rows are matched to store
		// packs by position.
		sk.elementyListy = Enumerable.Range(1, 8).Select(n =>
		{
			ElementListyWSklepie row = Add<ElementListyWSklepie>(shopList.gameObject, "pakiet" + n);
			row.iloscMonetLabel = Label(row.gameObject, "iloscMonet");
			row.cenaLabel = Label(row.gameObject, "cena");
			// Sklep subscribes its buy handler on this button's GameObject and finds the row by
			// comparing the sender with each row's button.
			row.przycisk = Button(row.gameObject, "przyciskKup", "Buy").GetComponent<UIButton>();
			return row;
		}).ToArray();

		// help
		UIPanel help = Panel(root, "PanelHelp");
		mm.panelHelp = help;
		PanelHelp ph = help.gameObject.AddComponent<PanelHelp>();
		ph.root = uiRoot;
		ph.menuMenager = mm;
		ph.naglowekLabel = Label(help.gameObject, "naglowek", "Help");
		ph.helpSlide = Add<UITexture>(help.gameObject, "slajd");
		ph.przyciskNext = Button(help.gameObject, "przyciskNext", "Next");
		ph.przyciskBack = Button(help.gameObject, "przyciskBack", "Back");

		// the studio's shop
		UIPanel studioShop = Panel(root, "SklepZenlelix");
		mm.sklepZenlelix = studioShop;
		SklepZenlelix sz = studioShop.gameObject.AddComponent<SklepZenlelix>();
		sz.root = uiRoot;
		sz.naglowekLabel = Label(studioShop.gameObject, "naglowek", "More Games");
		sz.grid = Add<UIGrid>(studioShop.gameObject, "siatka");
		// Two link sprites are built, each holding a "przycisk" button child.
		sz.odnosnikiSklepowe = Enumerable.Range(1, 2).Select(n =>
		{
			GameObject link = Child(sz.grid.gameObject, "odnosnik" + n, typeof(UISprite));
			Button(link, "przycisk");
			return link;
		}).ToArray();

		// Kongregate login
		UIPanel login = Panel(root, "PanelKongregate");
		mm.panelKongregate = login;
		PanelKongregate pk = login.gameObject.AddComponent<PanelKongregate>();
		pk.root = uiRoot;
		pk.menuMenager = mm;
		(pk.logo, pk.logoNapis1, pk.logoNapis2, pk.pasekGorny) = Logo(login.gameObject);
		pk.przyciskLogowania = Button(login.gameObject, "przyciskLogowania", "Log in");
		pk.przyciskTrybuGoscinnego = Button(login.gameObject, "przyciskTrybuGoscinnego", "Play as Guest");
	}

	// ---------- NGUI Gameplay ----------

	static void Gameplay()
	{
		// Unlike the menu, this root has no UI camera of its own.
		GameObject root = Child(null, "UI Root (2D)");
		UIRoot uiRoot = root.AddComponent<UIRoot>();
		uiRoot.activeHeight = 720;
		GUIMenager gm = Add<GUIMenager>(root, "GUIMenager");
		GameObject g = gm.gameObject;
		gm.root = uiRoot;
		gm.dzwiekPrzejsciaDoPodsumowania = Clip("podsumowanie");
		gm.popUpKomunikatPrefab = Popup("PopUpKomunikat");
		gm.tlo = Child(g, "tlo", typeof(UITexture));
		// The background starts hidden until a script shows it.
		gm.tlo.SetActive(false);

		// The jump panel is the only gameplay panel active at start; the summary and ranking
		// panels start hidden.
		gm.panelSkok = Panel(g, "panelSkok", true);
		GameObject jump = gm.panelSkok.gameObject;
		gm.miernikOdlegloscTekst = Label(jump, "miernikOdleglosci");
		gm.wskaznikWaitru = Child(jump, "wskaznikWiatru", typeof(UISprite));
		gm.silaWiatruTekst = Label(jump, "silaWiatru");
		gm.pausaButton = Button(jump, "pausaButton");
		// Four landing pads and four landing labels are parallel by index, and each label gets a
		// TweenScale.
		gm.podkladkiLadowanie = Enumerable.Range(1, 4).Select(n => Add<UISprite>(jump, "podkladkaLadowania" + n)).ToArray();
		gm.opisyLadowanie = Enumerable.Range(1, 4).Select(n => Label(jump, "ladowanie" + n)).ToArray();
		foreach (UILabel l in gm.opisyLadowanie) l.gameObject.AddComponent<TweenScale>();
		gm.nowyRekordTekst = Label(jump, "nowyRekord", "New Hill Record!");
		gm.nowyRekordPojazduTekst = Label(jump, "nowyRekordPojazdu", "New Vehicle Record!");
		gm.kontynuacjaTekst = Label(jump, "kontynuacja");

		gm.panelPodsumowanie = Panel(g, "panelPodsumowanie");
		GameObject summary = gm.panelPodsumowanie.gameObject;
		gm.zestawienieLewe = Child(summary, "zestawienieLewe");
		gm.nickGracza = Label(gm.zestawienieLewe, "nick");
		gm.osiagnietyDystans = Label(gm.zestawienieLewe, "dystans");
		gm.osiagnietyDystansScore = Label(gm.zestawienieLewe, "dystansPunkty");
		gm.ladowanie = Label(gm.zestawienieLewe, "ladowanie");
		gm.ladowanieScore = Label(gm.zestawienieLewe, "ladowaniePunkty");
		gm.totalScore = Label(gm.zestawienieLewe, "suma");
		gm.zestawieniePrawe = Child(summary, "zestawieniePrawe");
		// Six coin bars each carry their sprite on the bar itself, plus "opis" and "ilosc" labels,
		// kept in three parallel arrays.
		GameObject[] bars = Enumerable.Range(1, 6).Select(n => Child(gm.zestawieniePrawe, "monety" + n)).ToArray();
		gm.podkladkiCoins = bars.Select(b => b.AddComponent<UISprite>()).ToArray();
		gm.opisyCoins = bars.Select(b => Label(b, "opis")).ToArray();
		gm.ilosciCoins = bars.Select(b => Label(b, "ilosc")).ToArray();
		// The contest-rank and cup-rank blocks share one layout: a sprite holding a caption, a
		// place label and a separator.
		gm.conntestRankPodkladka = Add<UISprite>(gm.zestawieniePrawe, "miejsceWZawodach");
		gm.conntestRankOpis = Label(gm.conntestRankPodkladka.gameObject, "opis", "Contest Rank:");
		gm.conntestRank = Label(gm.conntestRankPodkladka.gameObject, "miejsce");
		gm.contestRankBelkaSeparator = Child(gm.conntestRankPodkladka.gameObject, "separator", typeof(UISprite));
		gm.cupRankPodkladka = Add<UISprite>(gm.zestawieniePrawe, "miejsceWPucharze");
		gm.cupRankOpis = Label(gm.cupRankPodkladka.gameObject, "opis", "Cup Rank:");
		gm.cupRank = Label(gm.cupRankPodkladka.gameObject, "miejsce");
		gm.cupRankBelkaSeparator = Child(gm.cupRankPodkladka.gameObject, "separator", typeof(UISprite));
		gm.przyciskExit = Button(summary, "przyciskExit", "Exit");
		gm.przyciskVehicle = Button(summary, "przyciskVehicle", "Vehicle");
		gm.przyciskRanks = Button(summary, "przyciskRanks", "Ranks");
		gm.przyciskJumpScore = Button(summary, "przyciskJumpScore", "Jump Score");
		gm.przyciskNext = Button(summary, "przyciskNext");
		gm.przyciskNextTekst = Label(gm.przyciskNext, "napis", "Next");

		gm.panelRankingi = Panel(g, "panelRankingi");
		GameObject ranks = gm.panelRankingi.gameObject;
		gm.przyciskCupRanks = Button(ranks, "przyciskCupRanks", "Cup Ranks");
		gm.przyciskConntestRanks = Button(ranks, "przyciskConntestRanks", "Contest Ranks");
		gm.panelListyRankingowej = Add<UIPanel>(ranks, "listaRankingowa");
		// Thirty ranking rows are built, each with place, nick, two distance labels, a score and
		// two separators.
		gm.obiketyListRankingowych = Enumerable.Range(1, 30).Select(n =>
		{
			ElementListyRankingowej row = Add<ElementListyRankingowej>(gm.panelListyRankingowej.gameObject, "wiersz" + n);
			row.miejsce = Label(row.gameObject, "miejsce");
			row.nickGracza = Label(row.gameObject, "nick");
			row.metry1 = Label(row.gameObject, "metry1");
			row.metry2 = Label(row.gameObject, "metry2");
			row.wynikPunktowy = Label(row.gameObject, "wynik");
			row.belkiSeparatory = new[] { Child(row.gameObject, "separator1", typeof(UISprite)), Child(row.gameObject, "separator2", typeof(UISprite)) };
			return row;
		}).ToArray();
		gm.panelScrollBar = Add<UIPanel>(ranks, "scrollBar");
	}

	// ---------- hills ----------

	static void Hill(int world, TypSkoczni type, int hillSize)
	{
		GameObject logic = Child(null, "LogikaSceny");
		// The scene logic and the wind share one object.
		LogikaSceny ls = logic.AddComponent<LogikaSceny>();
		ls.nrSwiata = world;
		ls.typSkoczni = type;
		ls.wiatr = logic.AddComponent<Wiatr>();
		ls.punktStartowy = Child(null, "punktStartowy").transform;
		// Key points scale with the hill size: the start sits at (-0.6, 0.35) times the size and
		// the size point at (1, -0.55) times it. The takeoff point stays at the origin. For size
		// 100 that puts the start at (-60, 35) and the size point at (100, -55).
		ls.punktStartowy.position = new Vector3(-hillSize * 0.6f, hillSize * 0.35f);
		ls.poczatekSkoczni = Child(null, "poczatekSkoczni").transform;
		ls.rozmiarSkoczni = Child(null, "rozmiarSkoczni").transform;
		ls.rozmiarSkoczni.position = new Vector3(hillSize, -hillSize * 0.55f);

		Vector3 start = ls.punktStartowy.position, hs = ls.rozmiarSkoczni.position;
		// The terrain runs from 20 left of the start, through the origin and the size point, 150
		// further right and 20 lower, then down to -size-50 and back left. For size 100 that is
		// (-80,35), (0,0), (100,-55), (250,-75), (250,-150), (-80,-150).
		Vector3[] profile = { new Vector3(start.x - 20, start.y), Vector3.zero, hs, new Vector3(hs.x + 150, hs.y - 20), new Vector3(hs.x + 150, -hillSize - 50f), new Vector3(start.x - 20, -hillSize - 50f) };
		EdgeCollider2D terrain = Add<EdgeCollider2D>(null, "teren");
		// The edge collider takes Vector2 points, so z is dropped.
		terrain.points = profile.Select(p => (Vector2)p).ToArray();
		ls.koliderTerenu = terrain;
		GradientKrawedzi edge = Add<GradientKrawedzi>(terrain.gameObject, "krawedzTerenu");
		edge.punkty = profile.ToList();
		// Vertices strictly above the size point are white and the rest green. For size 100, the
		// first two are white and the size point itself is green.
		edge.koloryWierzcholkow = profile.Select(p => p.y > hs.y ? Color.white : Color.green).ToList();
		edge.utworzMesh();
		for (int i = 1; i <= 3; i++)
		{
			// Three grass tufts sit 30, 60 and 90 right of the size point, 10 below it. Each has a
			// 2-second clip and a script named for randomising its timing.
			GameObject grass = Child(terrain.gameObject, "trawa" + i, typeof(Animation));
			grass.animation.AddClip(new AnimationClip { length = 2f }, "Ruch Trawy");
			grass.AddComponent<LosowyCzasAnimacji>();
			grass.transform.position = new Vector3(hs.x + 30 * i, hs.y - 10);
		}

		GameObject cameraObject = Child(null, "Main Camera", typeof(Camera), typeof(AudioListener), typeof(PlynneSledzenie));
		// The MainCamera tag lets Camera.main find this camera. It starts over the start point, 60
		// back on z.
		cameraObject.tag = "MainCamera";
		cameraObject.transform.position = new Vector3(start.x, start.y, -60);
		ls.kamera = cameraObject.camera;
		ls.sledzenieKamery = cameraObject.GetComponent<PlynneSledzenie>();
	}

	// ---------- prefabs ----------

	static void Vehicle(GameObject root)
	{
		// The local functions below capture sp, so the controller is added first. Part always adds
		// a Rigidbody2D and links any landing detector back to this controller.
		SterowaniePojazdu sp = root.AddComponent<SterowaniePojazdu>();
		GameObject Part(string name, params Type[] components)
		{
			GameObject part = Child(root, name, new[] { typeof(Rigidbody2D) }.Concat(components).ToArray());
			if (part.GetComponent<wykrywanieLadowania>() != null) part.GetComponent<wykrywanieLadowania>().sterowaniePojazdu = sp;
			return part;
		}
		ParticleSystem Effect(GameObject parent, string name) { return Child(parent, name, typeof(ParticleSystem), typeof(Renderer)).GetComponent<ParticleSystem>(); }
		// The body and both wheels carry colliders and landing detectors. Program's land and leave
		// commands find them by these names, for example "land kolo1 …".
		sp.samochod = Part("samochod", typeof(BoxCollider2D), typeof(wykrywanieLadowania));
		sp.kolo1 = Part("kolo1", typeof(CircleCollider2D), typeof(wykrywanieLadowania));
		sp.kolo2 = Part("kolo2", typeof(CircleCollider2D), typeof(wykrywanieLadowania));
		// The wheels sit 1.5 to either side of the body and 1 below it.
		sp.kolo1.transform.localPosition = new Vector3(-1.5f, -1);
		sp.kolo2.transform.localPosition = new Vector3(1.5f, -1);
		// The head and suspension get rigidbodies and their scripts but no collider.
		Part("glowa", typeof(bezwladnoscGlowy));
		Part("zawieszenie", typeof(zerowanieBezwaldnosci));
		sp.dopalacz = Child(root, "dopalacz");
		sp.generatorDymkow = Effect(root, "dym");
		sp.efektWyjsciaZProgu = Effect(root, "efektWyjsciaZProgu");
		// Each wheel holds its own good-landing effect, and the body holds the bad-landing effect.
		sp.efektDobregoLadowaniaKolo1 = Effect(sp.kolo1, "efektLadowania");
		sp.efektDobregoLadowaniaKolo2 = Effect(sp.kolo2, "efektLadowania");
		sp.efektZlegoLadowania = Effect(sp.samochod, "efektZlegoLadowania");
		sp.zderzenia = new[] { Clip("zderzenie1"), Clip("zderzenie2") };
		sp.piskiOpon = new[] { Clip("pisk opon1"), Clip("pisk opon2") };
		sp.dopalaczClip = Clip("dopalacz");
		// Only the engine start clip gets a length of its own (1.2 seconds); the other clips use
		// the 1-second default.
		sp.startClip = Clip("silnik start", 1.2f);
		sp.runningClip = Clip("silnik");
	}
}
