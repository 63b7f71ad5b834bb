// One test a job of ../shared/jobs.md, each a run of the example host as its own process.
using System.Linq;
using Xunit;
using static Gra;

/// <summary>
/// Each Uruchom call starts a new process, so the game's statics begin fresh. Only the prefs file
/// passed in links one run to the next.
/// </summary>
public class ZadaniaProcesu
{
	[Fact]
	public void J01_StartFirstRunAndSecondRunKeepsSettings()
	{
		// Runs a and b share this file, so b sees what a saved. Run c passes none and gets a new
		// file from Uruchom.
		string plik = NowyPlik();
		string[] a = Uruchom("wait 3; show; click przyciskTrybuGoscinnego; wait 1; click przyciskMuzykaWyl; wait 0.5", plik);
		Assert.Contains("[log] Inicjalizacja Ustawien", a);
		Assert.Contains("[page] kongregate.stats.submit(initialized, 1)", a);
		Assert.True(a.ToList().IndexOf("[scene] Loading Scene") < a.ToList().IndexOf("[scene] NGUI Menu"));
		Assert.Equal("Coins:    0", Etykieta(a, "PanelWspolny/licznikMonet"));
		Assert.Equal("Log in", Etykieta(a, "PanelKongregate/przyciskLogowania/napis"));
		// On the same file there is no first-run initialization log. There is also no menu music,
		// because the music switched off in run a was kept; a itself played it before the click.
		string[] b = Uruchom("wait 3; show", plik);
		Assert.DoesNotContain("[log] Inicjalizacja Ustawien", b);
		Assert.DoesNotContain("[sound] menu music", b);
		Assert.Contains("[sound] menu music", a);
		// The host signs in before the game starts, on a new file. The game logs the user as
		// logged in from the outset and reaches the main panel with no guest click.
		string[] c = Uruchom("signin 42 Ala; wait 3; show");
		Assert.Contains("[log] Uzytkownik od razu jest zalogowany", c);
		Assert.Equal("Single Player", Etykieta(c, "PanelGlowny/przyciskTrybuSingle/napis"));
	}

	[Fact]
	public void J02_LoginPanelAndAccountSwitch()
	{
		string plik = NowyPlik();
		// Goes from the main panel to the panel with the nick field and prints it. Every run below
		// reuses it.
		string nick = "click przyciskTrybuSingle; wait 1; click PanelWspolny/przyciskNext; wait 1; show";
		string[] gosc = Uruchom(Gosc + "; " + nick + "; type nick Gosc; show; click przyciskLogowania", plik);
		// TakeWhile stops at the first line with the typed nick, so Etykieta reads the nick shown
		// before typing: the default one.
		Assert.Equal("Player", Etykieta(gosc.TakeWhile(l => !l.Contains("nickLabel: Gosc")).ToArray(), "nickLabel"));
		// On the same file, the login button asks the page for its sign-in box. The signin then
		// moves the guest's settings to account 42, typed nick included.
		string[] konto = Uruchom("wait 3; click przyciskLogowania; signin 42 Ala; wait 1; show; " + nick, plik);
		Assert.Contains("[page] kongregate.services.showSignInBox()", konto);
		Assert.Contains("[log] Przenoszenie Ustawien trybu Goscinnegoi na konto uzytkownika: 42", konto);
		Assert.Equal("Single Player", Etykieta(konto, "PanelGlowny/przyciskTrybuSingle/napis"));
		Assert.Equal("Gosc", Etykieta(konto, "nickLabel"));
		// Another account on the same file has its own settings, so the default nick comes back.
		string[] drugie = Uruchom("signin 77 Bob; wait 3; " + nick, plik);
		Assert.Equal("Player", Etykieta(drugie, "nickLabel"));
		// As guest again, the guest's settings still hold the typed nick after the move.
		string[] znowuGosc = Uruchom(Gosc + "; " + nick, plik);
		Assert.Equal("Gosc", Etykieta(znowuGosc, "nickLabel"));
		string[] pierwszeZnowu = Uruchom("signin 42 Ala; wait 3; " + nick, plik);
		Assert.Equal("Gosc", Etykieta(pierwszeZnowu, "nickLabel"));
	}

	[Fact]
	public void J05_MainPanelButtonsPopupsAndQuit()
	{
		// A single run through the main panel. Multi and Fair each open a message popup and the
		// three link buttons each ask the page to open a window. Help and Single open their panels
		// and Back leaves them. Escape opens the quit popup twice: it is cancelled the first time
		// and confirmed with Submit the second.
		string[] a = Uruchom(Gosc + "; click przyciskTrybuMulti; wait 0.5; show; click przyciskSubmit; wait 0.5; click przyciskFair; wait 0.5; show; click przyciskCancel; wait 0.5; "
			+ "click przyciskFacebook; click przyciskTwitter; click przyciskZenlelix; click przyciskHelp; wait 0.5; show; click PanelHelp/przyciskBack; wait 0.5; "
			+ "click przyciskTrybuSingle; wait 0.5; show; click PanelWspolny/przyciskBack; wait 0.5; key Escape; wait 0.5; show; click przyciskCancel; wait 0.5; show; key Escape; wait 0.5; click przyciskSubmit; show");
		Assert.Contains("UI Root (2D)/PanelWspolny/PopUpKomunikat(Clone)/naglowek: Multiplayer", a);
		Assert.Contains("UI Root (2D)/PanelWspolny/PopUpKomunikat(Clone)/naglowek: Fair in-App", a);
		Assert.Contains("[page] window.open('http://www.facebook.com/ZenlelixTeam/','Zenlelix Team Facebook')", a);
		Assert.Contains("[page] window.open('http://twitter.com/ZenlelixTeam/','Zenlelix Team Twitter')", a);
		Assert.Contains("[page] window.open('http://www.zenlelix.com/','Zenlelix Homepage')", a);
		Assert.Contains(a, l => l == "UI Root (2D)/PanelHelp/naglowek: Help");
		Assert.Contains(a, l => l == "UI Root (2D)/WyborPojazdow/naglowek: Vehicle");
		Assert.Contains(a, l => l.EndsWith("naglowek: Quit the game"));
		// Exactly one [quit] line is printed, and it is the last output.
		Assert.Equal("[quit]", a.Last());
		Assert.Single(a, "[quit]");
	}
}

public class ZadaniaMenu
{
	[Fact]
	public void J06_SharedBarTogglesCounterAndButtons()
	{
		string plik = NowyPlik();
		// In one run the sound is switched off and the music off and on. A 50 000 m practice jump
		// earns the 102 520 coins, and the vehicle button leads back to the pre-contest screen,
		// where the shop is opened and left.
		string[] a = Uruchom(Gosc + "; click przyciskDzwiekWyl; click przyciskMuzykaWyl; click przyciskMuzykaWl; " + DoSkoczni("practiseButton") + "; " + NaSkocznie + "; " + Skok(50000)
			+ "; click przyciskVehicle; wait 2; show; click PanelWspolny/przyciskGetCoins; wait 1; show; click PanelWspolny/przyciskBack; wait 1; show", plik);
		// These are the lines from the first sound toggle on. Apart from menu music, no [sound]
		// line may appear there.
		string[] poWylaczeniu = a.SkipWhile(l => l != "[log] zmiana Dzwieku").ToArray();
		Assert.Equal(3, a.Count(l => l == "[sound] menu music"));
		Assert.DoesNotContain(poWylaczeniu, l => l.StartsWith("[sound]") && l != "[sound] menu music");
		Assert.Contains("UI Root (2D)/PanelWspolny/licznikMonet: Coins:   102 520", a);
		Assert.Contains("UI Root (2D)/Sklep/naglowek: Get Coins", a);
		Assert.Equal("Start", Etykieta(a, "PanelWspolny/przyciskNext/napis"));
		// This run uses the same file, where run a left the sound off. The off button is missing
		// (the 'no such object' error), so the fourth hill is bought in silence. Switching sound
		// on logs the one change, and only the fifth hill's purchase sounds.
		string[] b = Uruchom(Gosc + "; " + DoSkoczni("practiseButton") + "; click skocznia4/zaznaczenie; wait 0.5; click przyciskSubmit; wait 1; click przyciskDzwiekWyl; click przyciskDzwiekWl; "
			+ "wait 1; click skocznia5/zaznaczenie; wait 0.5; click przyciskSubmit; wait 1; show", plik);
		Assert.Contains("[error] click przyciskDzwiekWyl: no such object", b);
		Assert.Equal(new[] { "[log] zmiana Dzwieku", "[sound] kupowanie" }, b.Where(l => l == "[log] zmiana Dzwieku" || l == "[sound] kupowanie"));
		// 102 520 less 30 000 for the fourth hill (its price in J09) leaves 72 520, so 32 520
		// means the fifth hill cost 40 000.
		Assert.Equal("Coins:   32 520", Etykieta(b, "PanelWspolny/licznikMonet"));
	}

	[Fact]
	public void J07_VehicleSelectionBrowseAndUnlock()
	{
		// For a new guest, the left switch is disabled on the first vehicle and the next vehicle
		// costs 55 000. Next is refused while a locked vehicle is shown, and Unlock opens a buy
		// popup whose Submit goes to the shop.
		string[] a = Uruchom(Gosc + "; click przyciskTrybuSingle; wait 1; click przelacznikWLewo; click przelacznikWPrawo; wait 0.5; show; click PanelWspolny/przyciskNext; "
			+ "click przyciskUnlock; wait 0.5; show; click przyciskSubmit; wait 1; show");
		Assert.Contains("[error] click przelacznikWLewo: collider disabled", a);
		Assert.Contains("UI Root (2D)/WyborPojazdow/tekstKosztu: Monster Truck - Cost:  55 000 Coins", a);
		Assert.Contains("[error] click PanelWspolny/przyciskNext: collider disabled", a);
		Assert.Contains("UI Root (2D)/PanelWspolny/PopUpZakupy(Clone)/tresc: Vehicle cost:  55 000 coins\\nYou need  55 000 more coins", a);
		Assert.Equal("Get Coins", Etykieta(a, "PopUpZakupy(Clone)/przyciskSubmit/napis"));
		Assert.Equal("Cancel", Etykieta(a, "PopUpZakupy(Clone)/przyciskCancel/napis"));
		Assert.Contains("UI Root (2D)/Sklep/naglowek: Get Coins", a);

		string plik = PlikZMonetami();
		// With the coins file, a right click is refused at the end of the list, which shows its
		// last vehicle at 600 000. Five left clicks go back to the 55 000 vehicle, which is then
		// bought.
		string[] b = Uruchom(Gosc + "; click przyciskTrybuSingle; wait 1; " + string.Concat(Enumerable.Repeat("click przelacznikWPrawo; ", 7)) + "wait 0.5; show; click przelacznikWLewo; wait 0.5; "
			+ "click przelacznikWLewo; wait 0.5; click przelacznikWLewo; wait 0.5; click przelacznikWLewo; wait 0.5; click przelacznikWLewo; wait 0.5; click przyciskUnlock; wait 0.5; click przyciskSubmit; wait 1; show; click PanelWspolny/przyciskNext; wait 1", plik);
		Assert.Contains("[error] click przelacznikWPrawo: collider disabled", b);
		Assert.Contains("UI Root (2D)/WyborPojazdow/tekstKosztu: Farm Tractor - Cost:  600 000 Coins", b);
		Assert.Contains("[sound] kupowanie", b);
		Assert.Equal("Monster Truck", Etykieta(b, "WyborPojazdow/tekstKosztu"));
		// 102 520 − 55 000 = 47 520. Once the vehicle is bought, its label shows the name alone.
		Assert.Equal("Coins:   47 520", Etykieta(b, "PanelWspolny/licznikMonet"));
		// A new run on the same file opens on the bought vehicle, so the choice was saved.
		string[] c = Uruchom(Gosc + "; click przyciskTrybuSingle; wait 1; show", plik);
		Assert.Equal("Monster Truck", Etykieta(c, "WyborPojazdow/tekstKosztu"));
	}

	[Fact]
	public void J08_ModeSelectionAndNick()
	{
		string plik = NowyPlik();
		// Ticking two hills in the cup mode leaves Next refused. In the one-hill mode a nick is
		// typed and then an empty one is typed, before the second hill's pre-contest screen opens.
		string[] a = Uruchom(Gosc + "; " + DoSkoczni("hillsCupButton") + "; click skocznia1/zaznaczenie; click skocznia2/zaznaczenie; click PanelWspolny/przyciskNext; "
			+ "click PanelWspolny/przyciskBack; wait 1; click oneHillButton; type nick Ala; type nick ; show; click PanelWspolny/przyciskNext; wait 1; click skocznia2/zaznaczenie; click PanelWspolny/przyciskNext; wait 1; show", plik);
		Assert.Contains("[error] click PanelWspolny/przyciskNext: collider disabled", a);
		Assert.Equal("World 1 - Large Hill\\nHill Record: 0m   Vehicle Record: 0m", Etykieta(a, "EkranPrzedZawodami/naglowek"));
		// A later run still shows the first typed nick, so the empty one was not kept.
		string[] b = Uruchom(Gosc + "; click przyciskTrybuSingle; wait 1; click PanelWspolny/przyciskNext; wait 1; show", plik);
		Assert.Equal("Ala", Etykieta(b, "nickLabel"));
	}

	[Fact]
	public void J09_HillSelectionRulesAndLockedHill()
	{
		// The locked fourth hill opens a buy popup that a guest with no coins can't pay. Of the
		// two Next clicks after ticking hills one and three, exactly one is refused, and the third
		// hill's screen opens.
		string[] a = Uruchom(Gosc + "; " + DoSkoczni("oneHillButton") + "; show; click skocznia4/zaznaczenie; wait 0.5; show; click przyciskCancel; wait 0.5; "
			+ "click skocznia1/zaznaczenie; click PanelWspolny/przyciskNext; click skocznia3/zaznaczenie; click PanelWspolny/przyciskNext; wait 1; show");
		Assert.Equal("K: 515m HS: 550m", Etykieta(a, "skocznia15/dane"));
		Assert.Equal("World 2 - Normal Hill", Etykieta(a, "PopUpZakupy(Clone)/naglowek"));
		Assert.Equal("Hill cost:  30 000 coins\\nYou need  30 000 more coins", Etykieta(a, "PopUpZakupy(Clone)/tresc"));
		Assert.Single(a, "[error] click PanelWspolny/przyciskNext: collider disabled");
		Assert.Equal("World 1 - Flying Hill\\nHill Record: 0m   Vehicle Record: 0m", Etykieta(a, "EkranPrzedZawodami/naglowek"));
	}

	[Fact]
	public void J10_PreContestUpgradesToMax()
	{
		// A new guest can't pay the first upgrade: the popup asks for the full 400, and its Submit
		// opens the shop.
		string[] bez = Uruchom(Gosc + "; " + DoSkoczni("practiseButton") + "; click PanelWspolny/przyciskNext; wait 1; click cecha1/przyciskUP; wait 0.5; show; click przyciskSubmit; wait 1; show");
		Assert.Equal("Upgrade cost:   400 coins\\nYou need   400 more coins", Etykieta(bez, "PopUpZakupy(Clone)/tresc"));
		Assert.Contains("UI Root (2D)/Sklep/naglowek: Get Coins", bez);
		string kup = "click cecha1/przyciskUP; wait 0.5; click przyciskSubmit; wait 0.5; ";
		// With the coins file, one upgrade is bought and shown. Then kup buys eight more, so nine
		// buys take the level from 1 to 10.
		string[] a = Uruchom(Gosc + "; " + DoSkoczni("practiseButton") + "; click PanelWspolny/przyciskNext; wait 1; click cecha1/przyciskUP; wait 0.5; show; click przyciskSubmit; wait 0.5; show; "
			+ string.Concat(Enumerable.Repeat(kup, 8)) + "show; click PanelWspolny/przyciskNext; wait 1", PlikZMonetami());
		Assert.Equal("Wheel Drive", Etykieta(a, "PopUpZakupy(Clone)/naglowek"));
		Assert.Contains("UI Root (2D)/EkranPrzedZawodami/cecha1/poziom: 2/10", a);
		// 102 520 − 400 = 102 120 after the first buy. The final 35 220 means the nine buys cost
		// 67 300 in all.
		Assert.Contains("UI Root (2D)/PanelWspolny/licznikMonet: Coins:   102 120", a);
		Assert.Equal("10/10", Etykieta(a, "cecha1/poziom"));
		Assert.Equal("max", Etykieta(a, "cecha1/max"));
		Assert.Equal("Coins:   35 220", Etykieta(a, "PanelWspolny/licznikMonet"));
		Assert.DoesNotContain("click cecha1/przyciskUP: no such object", a.Take(a.Length - 4));
		Assert.Equal(9, a.Count(l => l == "[sound] kupowanie"));
		Assert.Contains("[scene] skoczniaNormalna1", a);
		// The coins file's guest has made the first jump already, so the help panel never appears
		// on the way to the hill.
		Assert.DoesNotContain(a, l => l.Contains("PanelHelp"));
	}

	[Fact]
	public void J11_HelpPanelNextAndFirstJump()
	{
		// The help panel is opened from the main panel and closed with its Next. Then a fresh
		// guest's first practice jump shows the help panel again, and its Next loads the hill.
		string[] a = Uruchom(Gosc + "; click przyciskHelp; wait 1; show; click PanelHelp/przyciskNext; wait 1; show; " + DoSkoczni("practiseButton") + "; click PanelWspolny/przyciskNext; wait 1; "
			+ "click PanelWspolny/przyciskNext; wait 1; show; click PanelHelp/przyciskNext; wait 2");
		// Only the lines before the log of choosing Single count, so the label read is the main
		// panel's.
		Assert.Equal("Single Player", Etykieta(a.TakeWhile(l => !l.Contains("wybrano Single")).ToArray(), "PanelGlowny/przyciskTrybuSingle/napis"));
		Assert.Equal("Help", Etykieta(a, "PanelHelp/naglowek"));
		Assert.Contains("[scene] skoczniaNormalna1", a);
	}

	[Fact]
	public void J12_ShopListsPacksAndStoreAnswersUnpaid()
	{
		// The store starts billing, answers the third pack's buy as not paid, and stops billing
		// when the shop is left. The coins stay at zero.
		string[] a = Uruchom(Gosc + "; click przyciskTrybuSingle; wait 1; click PanelWspolny/przyciskGetCoins; wait 1; show; click pakiet3/przyciskKup; click PanelWspolny/przyciskBack; wait 1; show");
		Assert.Contains("[store] initialized, version 0", a);
		Assert.Equal("80 000 000", Etykieta(a, "pakiet8/iloscMonet"));
		Assert.Equal("7.99", Etykieta(a, "pakiet8/cena"));
		Assert.Equal("200 000", Etykieta(a, "pakiet1/iloscMonet"));
		Assert.Contains("[store] billing service started", a);
		Assert.Contains("[store] buy CCJ_tier3_coins: not paid", a);
		Assert.Contains("[store] billing service stopped", a);
		Assert.Equal("Coins:    0", Etykieta(a, "PanelWspolny/licznikMonet"));
		Assert.Equal("Vehicle", Etykieta(a, "WyborPojazdow/naglowek"));
	}

	[Fact]
	public void Navigation_NextBackAndPopupsBlock()
	{
		// Escape is pressed while the buy popup is open. After Cancel, three Nexts reach the
		// upgrades, and four Escapes lead back to the main panel.
		string[] a = Uruchom(Gosc + "; click przyciskTrybuSingle; wait 1; click przelacznikWPrawo; click przyciskUnlock; wait 0.5; key Escape; wait 0.5; show; click przyciskCancel; wait 0.5; "
			+ "click przelacznikWLewo; click PanelWspolny/przyciskNext; wait 1; click PanelWspolny/przyciskNext; wait 1; click PanelWspolny/przyciskNext; wait 1; show; "
			+ "key Escape; wait 1; key Escape; wait 1; key Escape; wait 1; key Escape; wait 1; show");
		// The vehicle panel's header is still shown after the popup and the Escape.
		Assert.Contains("UI Root (2D)/WyborPojazdow/naglowek: Vehicle", a.SkipWhile(l => !l.Contains("PopUpZakupy")).ToArray());
		Assert.Contains("UI Root (2D)/EkranPrzedZawodami/cecha1/poziom: 1/10", a);
		Assert.Equal("Single Player", Etykieta(a, "PanelGlowny/przyciskTrybuSingle/napis"));
	}
}

public class ZadaniaSkoczni
{
	/// <summary>
	/// From the start as a guest to the first practice jump's start.
	/// </summary>
	static readonly string Trening = Gosc + "; " + DoSkoczni("practiseButton") + "; " + NaSkocznie;

	[Fact]
	public void J14_JumpLandingScoreCoinsAndRecords()
	{
		// Both wheels land at 100 and 101 m. The summary gives 200 distance points and a 220
		// total, and the vehicle button returns to the pre-contest screen, where both records now
		// read 100 m.
		string[] a = Uruchom(Trening + "; show; key Space; land kolo1 100 -40; land kolo2 101 -40; show; wait 3.8; show; wait 0.5; show; key Space; show; click przyciskVehicle; wait 2; show");
		Assert.Contains("[sound] wiatr", a);
		Assert.Contains("[sound] silnik start", a);
		Assert.Contains("[sound] dopalacz", a);
		Assert.Contains("[page] kongregate.stats.submit(Best Distance World 1 - Normal Hill, 100)", a);
		Assert.Equal("Excellent Landing!", Etykieta(a, "panelSkok/ladowanie4"));
		Assert.Equal("Wheel", Etykieta(a, "panelSkok/ladowanie2"));
		Assert.Contains("UI Root (2D)/GUIMenager/panelSkok/kontynuacja: Press any key to continue...", a);
		Assert.Equal("100m", Etykieta(a, "zestawienieLewe/dystans"));
		Assert.Equal("200", Etykieta(a, "zestawienieLewe/dystansPunkty"));
		Assert.Equal("220", Etykieta(a, "zestawienieLewe/suma"));
		Assert.Equal("2720", Etykieta(a, "monety4/ilosc"));
		Assert.Equal("Vehicle Record:", Etykieta(a, "monety3/opis"));
		Assert.Equal("Jump again", Etykieta(a, "panelPodsumowanie/przyciskNext/napis"));
		Assert.Equal("World 1 - Normal Hill\\nHill Record: 100m   Vehicle Record: 100m", Etykieta(a, "EkranPrzedZawodami/naglowek"));
	}

	[Fact]
	public void J15_SummaryRanksAndExitAsksDuringContest()
	{
		// A one-hill contest: after a 90 m jump the ranking lists the player in row 30. Exit first
		// asks and Cancel stays, the next jump's meter shows the 90 m record, and Exit after that
		// jump goes to the Game Mode panel through the loading scene.
		string[] a = Uruchom(Gosc + "; " + DoSkoczni("oneHillButton") + "; " + NaSkocznie + "; " + Skok(90) + "; show; click przyciskRanks; wait 0.5; show; click przyciskJumpScore; wait 0.5; "
			+ "click przyciskExit; wait 0.5; show; click przyciskCancel; wait 0.5; click przyciskNext; wait 1; show; " + Skok(90) + "; click przyciskExit; wait 2; show");
		Assert.Contains("UI Root (2D)/GUIMenager/panelPodsumowanie/przyciskNext/napis: Next Jump", a);
		Assert.Equal("30.", Etykieta(a, "wiersz30/miejsce"));
		Assert.Contains(a, l => l.EndsWith("nick: Player") && l.Contains("listaRankingowa"));
		Assert.Contains("UI Root (2D)/GUIMenager/PopUpKomunikat(Clone)/naglowek: Exit to menu", a);
		Assert.Equal("0m / 0ft (Hill Record: 90m)", Etykieta(a, "panelSkok/miernikOdleglosci"));
		Assert.Equal("Game Mode", Etykieta(a, "WyborTrybu/naglowek"));
		Assert.True(a.ToList().LastIndexOf("[scene] Loading Scene") < a.ToList().LastIndexOf("[scene] NGUI Menu"));
	}

	[Fact]
	public void J16_ContestAndCupPlacesPay()
	{
		// Two 5000 m jumps win a one-hill contest, paying 5000 coins for first place.
		string[] a = Uruchom(Gosc + "; " + DoSkoczni("oneHillButton") + "; " + NaSkocznie + "; " + Skok(5000) + "; click przyciskNext; wait 1; " + Skok(5000) + "; show");
		Assert.Equal("1", Etykieta(a, "miejsceWZawodach/miejsce"));
		Assert.Equal("Conntest Rank:", Etykieta(a, "monety2/opis"));
		Assert.Equal("5000", Etykieta(a, "monety2/ilosc"));
		Assert.Equal("Play again", Etykieta(a, "przyciskNext/napis"));

		// Plays one cup hill: a jump, Next, a second jump and a show.
		string skocznia = Skok(5000) + "; click przyciskNext; wait 2; " + Skok(5000) + "; show; ";
		// Three hills in a row. Between hills, the summary's Next and then the panel's Next load
		// the next hill, and the cup ends on the third.
		string[] c = Uruchom(Gosc + "; " + DoSkoczni("hillsCupButton") + "; " + NaSkocznie + "; " + skocznia + "click przyciskNext; wait 2; click PanelWspolny/przyciskNext; wait 3; "
			+ skocznia + "click przyciskNext; wait 2; click PanelWspolny/przyciskNext; wait 3; " + skocznia + "click przyciskRanks; wait 0.5; click przyciskCupRanks; wait 0.5; show");
		Assert.Equal("Next Hill", Etykieta(c.TakeWhile(l => !l.Contains("skoczniaDuza1")).ToArray(), "przyciskNext/napis"));
		Assert.Contains("[scene] skoczniaMamucia1", c);
		Assert.Equal("Cup Rank:", Etykieta(c, "monety3/opis"));
		Assert.Equal("15000", Etykieta(c, "monety3/ilosc"));
		Assert.Equal("1", Etykieta(c, "miejsceWPucharze/miejsce"));
		Assert.Equal("Play again", Etykieta(c, "przyciskNext/napis"));
		Assert.Equal("300", Etykieta(c, "wiersz1/metry2"));
	}

	[Fact]
	public void J17_PauseStopsTimeResumeAndExit()
	{
		// P pauses right after landing, and the Space six seconds later doesn't reach the summary.
		// Resume (the popup's Cancel) lets the jump go on. Later, the pause button's Submit leaves
		// to the Game Mode panel.
		string[] a = Uruchom(Trening + "; key Space; land kolo1 100 -40; land kolo2 101 -40; key P; wait 0.5; show; wait 6; key Space; show; click przyciskCancel; wait 6; key Space; show; click przyciskNext; wait 1; click pausaButton; wait 0.5; click przyciskSubmit; wait 2; show");
		Assert.Equal("Pause", Etykieta(a, "PopUpKomunikat(Clone)/naglowek"));
		Assert.Equal("Resume", Etykieta(a, "PopUpKomunikat(Clone)/przyciskCancel/napis"));
		// The summary sound must follow the last Pause header shown, so no summary began while
		// paused.
		Assert.True(a.ToList().IndexOf("[sound] podsumowanie") > a.ToList().FindLastIndex(l => l.EndsWith("naglowek: Pause")));
		Assert.Equal("220", Etykieta(a, "zestawienieLewe/suma"));
		Assert.Equal("Game Mode", Etykieta(a, "WyborTrybu/naglowek"));
	}

	[Fact]
	public void Landing_OrderOfWheelAndBodyContacts()
	{
		// After each jump this waits, continues past the landing, shows the summary and starts the
		// next jump.
		string dalej = "; wait 6; key Space; show; click przyciskNext; wait 1; ";
		// Three landings: the body alone at 60 m; a wheel then the body at 70 and 71 m; the second
		// wheel twice and then the first wheel at 80 and 81 m.
		string[] a = Uruchom(Trening + "; key Space; land samochod 60 -30; show" + dalej + "land kolo1 70 -30; land samochod 71 -30" + dalej
			+ "land kolo2 80 -30; land kolo2 80 -30; land kolo1 81 -30" + dalej);
		Assert.Equal(new[] { "Bad", "Good", "Excellent" }, a.Where(l => l.Contains("zestawienieLewe/ladowanie: ")).Select(l => l.Split(": ")[1]));
		// The totals are 20 under, equal to and 20 over twice the first contact's distance (120,
		// 140, 160), matching Bad, Good and Excellent. J14's 220 for 100 m fits the same pattern.
		Assert.Equal(new[] { "100", "140", "180" }, a.Where(l => l.Contains("zestawienieLewe/suma: ")).Select(l => l.Split(": ")[1]));
		Assert.Contains(a, l => l.EndsWith("ladowanie1: Vehicle"));
	}

	[Fact]
	public void J18_J19_LoadingScenePopupAndReturnKey()
	{
		// Escape on the main panel opens the quit popup, and Return confirms it.
		string[] a = Uruchom(Gosc + "; key Escape; wait 0.5; show; key Return; wait 0.5");
		// Exactly these three scene lines appear in the whole run, in this order.
		Assert.Equal(new[] { "[scene] Loading Scene", "[scene] NGUI Menu", "[scene+] skoczniaMamucia1" }, a.Where(l => l.StartsWith("[scene")).ToArray());
		Assert.Equal("Are you sure you want to quit Crazy Car Jumping?", Etykieta(a, "PopUpKomunikat(Clone)/tresc"));
		Assert.Equal("Quit", Etykieta(a, "PopUpKomunikat(Clone)/przyciskSubmit/napis"));
		Assert.Equal("[quit]", a.Last());
	}
}
