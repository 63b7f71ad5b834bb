// Jobs tested in this process on the engine stand-in: those whose result is a state the host does
// not print, and the scripts that no scene of the game loads.
using System.Collections.Generic;
using System.Linq;
using Soomla.Store;
using UnityEngine;
using Xunit;
using static Gra;

/// <summary>
/// Each test starts with Nowa(), then drives the game through Program.Command, Engine.Frame and
/// Klatki, and reads results back from scene objects, the static game data or the output lines
/// gathered in Linie.
/// </summary>
public class ZadaniaWProcesie
{
	[Fact]
	public void J03_KongregateBalanceCreditsBoughtPacksOnce()
	{
		Nowa();
		Kongregate api = Kongregate.instance;
		Engine.Frame();
		// Player 42 owns two Tier1 packs and one Tier2 pack before signing in, and signing in must
		// credit all three: 850000 coins in total.
		KongregatePage.itemsForTests["42"] = new List<string> { WirtualnaEkonomiaStoreAssets.Tier1_CoinsPack_ID, WirtualnaEkonomiaStoreAssets.Tier2_CoinsPack_ID, WirtualnaEkonomiaStoreAssets.Tier1_CoinsPack_ID };
		KongregatePage.SignIn("42", "Ala");
		Engine.Frame();
		Assert.Equal("42", Kongregate.userId);
		Assert.Equal(850000, DaneGlobalne.dajIloscKasy());
		// A second call with no new item must leave the balance at 850000, so packs already
		// credited are not counted again.
		DaneGlobalne.zakupionoMonetyWKongregate();
		Engine.Frame();
		Assert.Equal(850000, DaneGlobalne.dajIloscKasy());
		// Only the added Tier3 pack is new, so the rise from 850000 to 1850000 puts it at 1000000
		// coins. The per-tier counters then read two for tier 1 and one for tier 3.
		KongregatePage.itemsForTests["42"].Add(WirtualnaEkonomiaStoreAssets.Tier3_CoinsPack_ID);
		DaneGlobalne.zakupionoMonetyWKongregate();
		Engine.Frame();
		Assert.Equal(1850000, DaneGlobalne.dajIloscKasy());
		Assert.Equal(2, DaneGlobalne.dajIloscTransakcjiDlaTier(1));
		Assert.Equal(1, DaneGlobalne.dajIloscTransakcjiDlaTier(3));
	}

	[Fact]
	public void J04_MenuBackgroundShowJumpsAgainFiveSecondsAfterLanding()
	{
		Nowa();
		MenuMenager.panelDoZaladowania = TypPanelu.glowny;
		Application.LoadLevel("NGUI Menu");
		Klatki(2);
		Assert.Contains("[scene+] skoczniaMamucia1", Linie);
		SterowaniePojazdu pierwszy = Object.FindObjectOfType<SterowaniePojazdu>();
		Assert.True(pierwszy.pokazowka);
		// Landing the wheel ends the first show jump. After Klatki(4.5f) the same vehicle must
		// still be the one found, and one more Klatki(1) must bring a different vehicle, also
		// flagged pokazowka, so the restart falls between the two.
		Program.Command("land kolo1 150 -60");
		Klatki(4.5f);
		Assert.Same(pierwszy, Object.FindObjectOfType<SterowaniePojazdu>());
		Klatki(1);
		SterowaniePojazdu drugi = Object.FindObjectOfType<SterowaniePojazdu>();
		Assert.NotSame(pierwszy, drugi);
		Assert.True(drugi.pokazowka);
		// The menu music is the only sound line allowed while the show jumps run.
		Assert.DoesNotContain(Linie, l => l.StartsWith("[sound]") && l != "[sound] menu music");
	}

	[Fact]
	public void J12_PaidPurchaseCreditsThePackAndMovesTheCounter()
	{
		Nowa();
		Engine.BuildScene(() => new GameObject("StartApp", typeof(StartApp)));
		Engine.Frame();
		StartApp.zaladowane = true; // the settings were initialised by Nowa, as by an earlier start in this process
		Klatki(3);
		// The guest-mode button may or may not be present, so it is clicked only when found.
		if (GameObject.Find("przyciskTrybuGoscinnego") != null) { Program.Command("click przyciskTrybuGoscinnego"); Klatki(1); }
		long przed = DaneGlobalne.dajIloscKasy();
		Program.Command("click przyciskTrybuSingle");
		Klatki(1);
		Program.Command("click PanelWspolny/przyciskGetCoins");
		Klatki(1);
		// paidForTests is reset in finally, so a failing click cannot leave later purchases marked
		// as paid.
		StoreInventory.paidForTests = true;
		try { Program.Command("click pakiet1/przyciskKup"); }
		finally { StoreInventory.paidForTests = false; }
		Assert.Contains("[store] buy CCJ_tier1_coins: paid", Linie);
		// The paid click must log the store line and add exactly 200000 to the balance read before
		// the menus were opened. The counter label is compared as exact text, spaces included.
		Assert.Equal(przed + 200000, DaneGlobalne.dajIloscKasy());
		Assert.Equal("Coins:   200 000", Etykieta("licznikMonet").text);
	}

	[Fact]
	public void J13_HillSceneSkyVehicleAndWind()
	{
		Nowa();
		LogikaSceny scena = Skocznia();
		Mesh niebo = GameObject.Find("Niebo Gradient").GetComponent<MeshFilter>().mesh;
		// The sky mesh must hold four vertex colours: two blue, then two white.
		Assert.Equal(new[] { Color.blue, Color.blue, Color.white, Color.white }, niebo.colors);
		List<PoruszanieChmury> chmury = Engine.Live().Select(g => g.GetComponent<PoruszanieChmury>()).Where(c => c != null).ToList();
		Assert.Equal(560, chmury.Count);
		// The first cloud's x is read before the frame, so its move during Klatki(1) can be
		// checked to lie between 0.9 and 1.1.
		float x = chmury[0].transform.position.x;
		Assert.Contains(Engine.Live(), g => g.name == "balonik01(Clone)");
		Klatki(1);
		Assert.InRange(chmury[0].transform.position.x - x, 0.9f, 1.1f);
		Assert.NotNull(GameObject.Find("UI Root (2D)").GetComponentInChildren<GUIMenager>());
		SterowaniePojazdu pojazd = Object.FindObjectOfType<SterowaniePojazdu>();
		// The vehicle must stand at the scene's start point with drive 50, booster 2000 and
		// booster time 50, and a lift modifier of 1.25 to four places.
		Assert.Equal(scena.punktStartowy.position, pojazd.transform.position);
		Assert.Equal(new[] { 50, 2000, 50 }, new[] { pojazd.silaNapedu, pojazd.silaDopalacza, pojazd.czasDopalacza });
		Assert.Equal(1.25f, pojazd.modyfikatorSilyNosnej, 4);
		// The wind label must be digits, one decimal, then m/s, for example 3.4 m/s.
		Assert.Matches(@"^\d+\.\d m/s$", Etykieta("silaWiatru").text);
	}

	[Fact]
	public void J20_NguiScriptsKeptInTheGame()
	{
		Nowa();
		// One button carries the three NGUI scripts under test, and its BoxCollider lets the
		// enabled state be checked.
		GameObject przycisk = new GameObject("przycisk", typeof(BoxCollider), typeof(UIButton), typeof(UIButtonActivate), typeof(UIButtonKeyBinding));
		UIButton button = przycisk.GetComponent<UIButton>();
		button.tweenTarget = new GameObject("tlo", typeof(UISprite));
		Engine.Frame();
		// Disabling must turn the collider off and tint the tween target with disabledColor within
		// Klatki(0.5f), and enabling must bring back white.
		button.isEnabled = false;
		Klatki(0.5f);
		Assert.False(przycisk.GetComponent<BoxCollider>().enabled);
		Assert.Equal(button.disabledColor, button.tweenTarget.GetComponent<UISprite>().color);
		button.isEnabled = true;
		Klatki(0.5f);
		Assert.Equal(Color.white, button.tweenTarget.GetComponent<UISprite>().color);

		GameObject cel = new GameObject("cel");
		cel.SetActive(false);
		przycisk.GetComponent<UIButtonActivate>().target = cel;
		przycisk.GetComponent<UIButtonKeyBinding>().keyCode = KeyCode.Return;
		// Return is bound to the button, so the first press runs UIButtonActivate and activates
		// cel.
		Program.Command("key Return");
		Assert.True(cel.activeSelf);
		przycisk.GetComponent<UIButtonActivate>().state = false;
		// While inputHasFocus is true the press must be ignored, so cel stays active even though
		// state is now false. The next press, with focus cleared, deactivates it.
		UICamera.inputHasFocus = true;
		Program.Command("key Return");
		UICamera.inputHasFocus = false;
		Assert.True(cel.activeSelf);
		Program.Command("key Return");
		Assert.False(cel.activeSelf);

		// Adding UITiledSprite must yield a UISprite whose type is Tiled.
		Assert.Equal(UISprite.Type.Tiled, new GameObject("pasek", typeof(UITiledSprite)).GetComponent<UISprite>().type);

		Localization lokalizacja = new GameObject("lokalizacja", typeof(Localization)).GetComponent<Localization>();
		lokalizacja.languages = new[] { new TextAsset { name = "English" }, new TextAsset { name = "Polski" } };
		lokalizacja.currentLanguage = "Polski";
		// After one frame the popup must list the names of the language assets and start on
		// currentLanguage. Selecting English in the list must write back to the Localization.
		GameObject lista = new GameObject("jezyki", typeof(UIPopupList), typeof(LanguageSelection));
		Engine.Frame();
		UIPopupList popupList = lista.GetComponent<UIPopupList>();
		Assert.Equal(new[] { "English", "Polski" }, popupList.items);
		Assert.Equal("Polski", popupList.selection);
		popupList.selection = "English";
		Assert.Equal("English", lokalizacja.currentLanguage);

		// the vehicle preview camera under the UI Root, scaled as NGUI scales it
		MenuMenager.panelDoZaladowania = TypPanelu.glowny;
		Application.LoadLevel("NGUI Menu");
		Klatki(1);
		Program.Command("click przyciskTrybuSingle");
		Camera kamera = GameObject.Find("kameraPojazdu").camera;
		float[] wartosci = { kamera.rect.x, kamera.rect.y, kamera.rect.width, kamera.rect.height, kamera.orthographicSize };
		// The rect and the orthographic size are each compared to four decimals; the size and the
		// rect height are both expected at 0.5625.
		Assert.All(new[] { 0.152f, 0.2688f, 0.6961f, 0.5625f, 0.5625f }.Zip(wartosci), p => Assert.Equal(p.First, p.Second, 0.0001f));
	}

	[Fact]
	public void J21_EdgeGradientAndSmallSceneScripts()
	{
		Nowa();
		GradientKrawedzi krawedz = new GameObject("krawedz", typeof(GradientKrawedzi)).GetComponent<GradientKrawedzi>();
		krawedz.punkty = new List<Vector3> { new Vector3(0, 0), new Vector3(10, 0), new Vector3(10, -10), new Vector3(0, -10) };
		krawedz.koloryWierzcholkow = new List<Color> { Color.white, Color.white, Color.green, Color.green };
		// Four points with four colours must build two triangles (six indices) that between them
		// use every vertex, plus four vertex colours and a material.
		krawedz.utworzMesh();
		Mesh mesh = krawedz.GetComponent<MeshFilter>().mesh;
		Assert.Equal(6, mesh.triangles.Length);
		Assert.Equal(new[] { 0, 1, 2, 3 }, mesh.triangles.Distinct().OrderBy(i => i));
		Assert.Equal(4, mesh.colors.Length);
		Assert.NotNull(krawedz.renderer.material);
		// After a point is removed and the mesh rebuilt, the mesh read earlier must still report
		// six indices.
		krawedz.punkty.RemoveAt(3);
		krawedz.utworzMesh();
		Assert.Equal(6, mesh.triangles.Length);

		LogikaSceny scena = Skocznia();
		// Every grass object's Ruch Trawy animation must start at a time from 0 to 2, and trawa1
		// and trawa2 must differ, so not all start times are equal.
		Assert.All(Engine.Live().Where(g => g.name.StartsWith("trawa")), g => Assert.InRange(g.animation["Ruch Trawy"].time, 0f, 2f));
		Assert.NotEqual(GameObject.Find("trawa1").animation["Ruch Trawy"].time, GameObject.Find("trawa2").animation["Ruch Trawy"].time);
		// The head and suspension bodies are expected to carry fixed inertias of 1.1 and 0.03.
		Assert.Equal(1.1f, GameObject.Find("glowa").rigidbody2D.inertia);
		Assert.Equal(0.03f, GameObject.Find("zawieszenie").rigidbody2D.inertia);
		Transform samochod = scena.sledzenieKamery.target;
		// After the tracked car moves 30 units right, one frame must bring the camera back so the
		// car sits at srodekSledzeniaX and srodekSledzeniaY in viewport space, to two decimals.
		samochod.position += new Vector3(30, 0);
		Klatki(1);
		Vector3 widok = scena.kamera.WorldToViewportPoint(samochod.position);
		Assert.Equal(scena.sledzenieKamery.srodekSledzeniaX, widok.x, 2);
		Assert.Equal(scena.sledzenieKamery.srodekSledzeniaY, widok.y, 2);
		// Landing 20 units past rozmiarSkoczni at height -40 must set the car's drag to 0.4, and
		// leaving must reset it to 0.
		Program.Command("land samochod " + (scena.rozmiarSkoczni.position.x + 20) + " -40");
		Klatki(1);
		Assert.Equal(0.4f, samochod.rigidbody2D.drag);
		Program.Command("leave samochod");
		Klatki(1);
		Assert.Equal(0f, samochod.rigidbody2D.drag);
	}

	/// <summary>
	/// Added to the immediate-mode menu. Each OnGUI records the button returned by
	/// wyswietlPrzyciskiDolne, and whether GUI.enabled, the button background and contentColor are
	/// unchanged by the call.
	/// </summary>
	class PrzyciskiDolne : MonoBehaviour
	{
		public List<UzytyPrzycisk> uzyte = new List<UzytyPrzycisk>();
		public bool przywrocone;
		void OnGUI()
		{
			Texture2D tlo = GUI.skin.button.normal.background;
			Color kolor = GUI.contentColor;
			uzyte.Add(WspolneGUI.dajWspolneGUI().wyswietlPrzyciskiDolne(false, false));
			przywrocone = GUI.enabled && GUI.skin.button.normal.background == tlo && GUI.contentColor == kolor;
		}
	}

	[Fact]
	public void J22_ImmediateModeMenuLinksQuitAndSharedLayer()
	{
		Nowa();
		GameObject menu = new GameObject("menu", typeof(MenuGlowne), typeof(WspolneGUI));
		PrzyciskiDolne dolne = menu.AddComponent<PrzyciskiDolne>();
		Klatki(0.5f);
		Assert.Contains("[scene+] skoczniaMamucia1", Linie);
		Assert.Contains("Coins: 0", GUI.labels);
		Assert.Contains("Single Player", GUI.labels);
		Assert.True(dolne.przywrocone);
		// Each of the three gui commands must take effect after one Engine.Frame. The first logs a
		// url line, the second turns the music off, and the third makes the bottom buttons report
		// coins.
		Program.Command("gui 638 637");
		Engine.Frame();
		Assert.Contains("[url] https://www.facebook.com/SampleStudio/", Linie);
		Program.Command("gui 1230 40");
		Engine.Frame();
		Assert.False(DaneGlobalne.czyMuzykaJestWlaczona());
		Program.Command("gui 520 600");
		Engine.Frame();
		Assert.Equal(UzytyPrzycisk.coins, dolne.uzyte.Last());
		// Escape must log [quit] with no frame in between.
		Program.Command("key Escape");
		Assert.Contains("[quit]", Linie);
	}

	[Fact]
	public void J23_FacebookIosLoaderHandsTheSdkItsImplementation()
	{
		Nowa();
		// After one frame the loader must have set FB.FacebookImpl to the IOSFacebook component on
		// the UnityFacebookSDKPlugin object, and removed itself from its own object.
		GameObject loader = new GameObject("loader", typeof(Facebook.IOSFacebookLoader));
		Engine.Frame();
		Assert.IsType<Facebook.IOSFacebook>(FB.FacebookImpl);
		Assert.Same(FB.FacebookImpl, GameObject.Find("UnityFacebookSDKPlugin").GetComponent<Facebook.IOSFacebook>());
		Assert.Null(loader.GetComponent<Facebook.IOSFacebookLoader>());
	}
}
