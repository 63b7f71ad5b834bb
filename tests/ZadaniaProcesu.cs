// One test a job of ../shared/jobs.md, each a run of the example host as its own process.
using System.Linq;
using Xunit;
using static Gra;

public class ZadaniaProcesu
{
	[Fact]
	public void J01_StartFirstRunAndSecondRunKeepsSettings()
	{
		string plik = NowyPlik();
		string[] a = Uruchom("wait 3; show; click przyciskTrybuGoscinnego; wait 1; click przyciskMuzykaWyl; wait 0.5", plik);
		Assert.Contains("[log] Inicjalizacja Ustawien", a);
		Assert.Contains("[page] kongregate.stats.submit(initialized, 1)", a);
		Assert.True(a.ToList().IndexOf("[scene] Loading Scene") < a.ToList().IndexOf("[scene] NGUI Menu"));
		Assert.Equal("Coins:    0", Etykieta(a, "PanelWspolny/licznikMonet"));
		Assert.Equal("Log in", Etykieta(a, "PanelKongregate/przyciskLogowania/napis"));
		string[] b = Uruchom("wait 3; show", plik);
		Assert.DoesNotContain("[log] Inicjalizacja Ustawien", b);
		Assert.DoesNotContain("[sound] menu music", b);
		Assert.Contains("[sound] menu music", a);
		string[] c = Uruchom("signin 42 Ala; wait 3; show");
		Assert.Contains("[log] Uzytkownik od razu jest zalogowany", c);
		Assert.Equal("Single Player", Etykieta(c, "PanelGlowny/przyciskTrybuSingle/napis"));
	}

	[Fact]
	public void J02_LoginPanelAndAccountSwitch()
	{
		string plik = NowyPlik();
		string nick = "click przyciskTrybuSingle; wait 1; click PanelWspolny/przyciskNext; wait 1; show";
		string[] gosc = Uruchom(Gosc + "; " + nick + "; type nick Gosc; show; click przyciskLogowania", plik);
		Assert.Equal("Player", Etykieta(gosc.TakeWhile(l => !l.Contains("nickLabel: Gosc")).ToArray(), "nickLabel"));
		string[] konto = Uruchom("wait 3; click przyciskLogowania; signin 42 Ala; wait 1; show; " + nick, plik);
		Assert.Contains("[page] kongregate.services.showSignInBox()", konto);
		Assert.Contains("[log] Przenoszenie Ustawien trybu Goscinnegoi na konto uzytkownika: 42", konto);
		Assert.Equal("Single Player", Etykieta(konto, "PanelGlowny/przyciskTrybuSingle/napis"));
		Assert.Equal("Gosc", Etykieta(konto, "nickLabel"));
		string[] drugie = Uruchom("signin 77 Bob; wait 3; " + nick, plik);
		Assert.Equal("Player", Etykieta(drugie, "nickLabel"));
		string[] znowuGosc = Uruchom(Gosc + "; " + nick, plik);
		Assert.Equal("Gosc", Etykieta(znowuGosc, "nickLabel"));
		string[] pierwszeZnowu = Uruchom("signin 42 Ala; wait 3; " + nick, plik);
		Assert.Equal("Gosc", Etykieta(pierwszeZnowu, "nickLabel"));
	}

	[Fact]
	public void J05_MainPanelButtonsPopupsAndQuit()
	{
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
		Assert.Equal("[quit]", a.Last());
		Assert.Single(a, "[quit]");
	}
}
