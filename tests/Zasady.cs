// The rules the jobs rest on: settings, scores and contests, landings, wind and the ranking.
using System.Linq;
using UnityEngine;
using Xunit;
using static Gra;

/// <summary>
/// Each test starts from Nowa(), sets up only the static game data it needs, and checks the numbers
/// the rules produce.
/// </summary>
public class Zasady
{
	[Fact]
	public void DaneGlobalne_CoinsNeverBelowZero()
	{
		Nowa();
		// A subtraction larger than the balance returns false and leaves the balance unchanged.
		// With 500 coins, paying 501 fails, and paying 500 then succeeds and leaves 0.
		Assert.False(DaneGlobalne.odejmijKase(1));
		DaneGlobalne.dodajKase(500);
		Assert.False(DaneGlobalne.odejmijKase(501));
		Assert.True(DaneGlobalne.odejmijKase(500));
		Assert.Equal(0, DaneGlobalne.dajIloscKasy());
	}

	[Fact]
	public void DaneGlobalne_PricesAndTraitValuesPerVehicleAndLevel()
	{
		Nowa();
		// For vehicle 2 the three hill types cost 30000, 40000 and 50000, while vehicle 1's
		// mamucia hill costs 0.
		Assert.Equal(new[] { 30000, 40000, 50000 }, new[] { TypSkoczni.normalna, TypSkoczni.duza, TypSkoczni.mamucia }.Select(t => DaneGlobalne.dajCeneSkoczni(2, t)));
		Assert.Equal(0, DaneGlobalne.dajCeneSkoczni(1, TypSkoczni.mamucia));
		Assert.Equal(600000, DaneGlobalne.dajCeneOdblokowaniaPojazdu(7));
		Assert.Equal(400, DaneGlobalne.dajCeneUlepszenia(1, 2, TypCechyPojazdu.naped));
		Assert.Equal(885760, DaneGlobalne.dajCeneUlepszenia(7, 10, TypCechyPojazdu.silaDopalacza));
		// Raising drive for vehicle 2 from level 1 to 2 lifts its value from 80 to 100. Vehicle 3
		// stays at level 1, so levels are kept per vehicle.
		Assert.Equal(80f, DaneGlobalne.dajWartoscCechy(2, TypCechyPojazdu.naped));
		DaneGlobalne.zwiekszPoziomCechyPojazdu(2, TypCechyPojazdu.naped);
		Assert.Equal(2, DaneGlobalne.dajPoziomCechyPojazdu(2, TypCechyPojazdu.naped));
		Assert.Equal(100f, DaneGlobalne.dajWartoscCechy(2, TypCechyPojazdu.naped));
		Assert.Equal(1, DaneGlobalne.dajPoziomCechyPojazdu(3, TypCechyPojazdu.naped));
		Assert.Equal(1.25f, DaneGlobalne.dajWartoscCechy(1, TypCechyPojazdu.modyfikatorSilyNosnej), 4);
	}

	[Fact]
	public void DaneGlobalne_RecordsOnlyRiseNicksRefuseEmptyAndSettingsReadBack()
	{
		// The prefs file is loaded, written to, then loaded again before the reads, so each value
		// checked below must come back from the file.
		string plik = NowyPlik();
		Nowa();
		PlayerPrefs.Load(plik);
		DaneGlobalne.inicjalizujUstawienia();
		DaneGlobalne.ustawNowyRekord(1, TypSkoczni.duza, 120.5f);
		// A lower distance does not replace a record: 90 after 120.5 keeps 120.5, and 70 after 80
		// keeps 80. A hill with no record reads 0.
		DaneGlobalne.ustawNowyRekord(1, TypSkoczni.duza, 90f);
		DaneGlobalne.ustawNowyRekordPojazdu(2, 1, TypSkoczni.duza, 80f);
		DaneGlobalne.ustawNowyRekordPojazdu(2, 1, TypSkoczni.duza, 70f);
		// Empty and null nicks are refused; only the non-empty nick is stored.
		Assert.False(DaneGlobalne.ustawNickGracza(1, ""));
		Assert.False(DaneGlobalne.ustawNickGracza(1, null));
		Assert.True(DaneGlobalne.ustawNickGracza(1, "Ala"));
		DaneGlobalne.dodajKase(1234);
		DaneGlobalne.odblokujSkocznie(3, TypSkoczni.mamucia);
		PlayerPrefs.Load(plik);
		DaneGlobalne.inicjalizujUstawienia();
		Assert.Equal(120.5f, DaneGlobalne.dajRekord(1, TypSkoczni.duza));
		Assert.Equal(0f, DaneGlobalne.dajRekord(1, TypSkoczni.normalna));
		Assert.Equal(80f, DaneGlobalne.dajRekordPojazdu(2, 1, TypSkoczni.duza));
		Assert.Equal("Ala", DaneGlobalne.dajNickGracza(1));
		Assert.Equal(1234, DaneGlobalne.dajIloscKasy());
		Assert.True(DaneGlobalne.czySkoczniaJestOdblokowana(3, TypSkoczni.mamucia));
		Assert.False(DaneGlobalne.czySkoczniaJestOdblokowana(3, TypSkoczni.duza));
		// The stored nick must not appear as plain text in the saved file.
		Assert.DoesNotContain(System.IO.File.ReadAllText(plik), "Ala");
	}

	/// <summary>
	/// Builds a bare scene with wind and hands it to Zawody before inicjalizuj. It then sets the
	/// mode, the player count and the hill numbers in order; iloscSkoczni is the number of hills
	/// passed.
	/// </summary>
	static void NoweZawody(TypRozgrywki tryb, int iloscGraczy, params int[] skocznie)
	{
		Nowa();
		LogikaSceny scena = new GameObject("scena").AddComponent<LogikaSceny>();
		scena.wiatr = scena.gameObject.AddComponent<Wiatr>();
		Zawody.obecnaScena = scena;
		Zawody.inicjalizuj();
		Zawody.wybranyTypRozgrywki = tryb;
		Zawody.iloscGraczy = iloscGraczy;
		Zawody.iloscSkoczni = skocznie.Length;
		for (int i = 0; i < skocznie.Length; i++) Zawody.numerySkoczniPucharowych[i] = skocznie[i];
	}

	[Fact]
	public void Zawody_ScoreByHillTypeAndLanding()
	{
		NoweZawody(TypRozgrywki.trening, 1, 1);
		// On hill 1 a good landing at 100 scores 220, and a bad one at 100.04 gives 180.1 to three
		// places. For the same 100, hill 5 with a correct landing gives 150, and hill 9 with a bad
		// landing gives 80.
		Assert.Equal(220f, Zawody.wprowadzOdlegloscSkoku(100, TypLadowania.dobre));
		Assert.Equal(180.1f, Zawody.wprowadzOdlegloscSkoku(100.04f, TypLadowania.zle), 3);
		Zawody.numerySkoczniPucharowych[0] = 5;
		Assert.Equal(150f, Zawody.wprowadzOdlegloscSkoku(100, TypLadowania.poprawne));
		Zawody.numerySkoczniPucharowych[0] = 9;
		Assert.Equal(80f, Zawody.wprowadzOdlegloscSkoku(100, TypLadowania.zle));
		// A training jump does not end the contest.
		Assert.False(Zawody.czyZawodySaSkonczone);
	}

	[Fact]
	public void Zawody_CpuRoundsRankingAndEndOfContest()
	{
		NoweZawody(TypRozgrywki.pojedyczneZawody, 1, 2);
		// One human jump fills the first-round results of players 1 to 29. Each must fall between
		// 39.1 and 279.5, that is 39.4 × 1.5 − 20 and 173 × 1.5 + 20.
		Zawody.wprowadzOdlegloscSkoku(1, TypLadowania.zle);
		float[] wyniki = Enumerable.Range(1, 29).Select(i => Zawody.wynikiGraczy[i, 0]).ToArray();
		Assert.All(wyniki, w => Assert.InRange(w, 39.4f * 1.5f - 20, 173 * 1.5f + 20));
		// rankingZawodow orders players by the sum of both rounds, highest first, and the human's
		// 1-unit jump puts player 0 last, at index 29.
		float[] suma = Zawody.rankingZawodow.Select(i => Zawody.wynikiGraczy[i, 0] + Zawody.wynikiGraczy[i, 1]).ToArray();
		Assert.Equal(suma.OrderByDescending(w => w), suma);
		Assert.Equal(0, Zawody.rankingZawodow[29]);
		Assert.False(Zawody.czyZawodySaSkonczone);
		// The second jump ends this single contest, while the cup stays unfinished.
		Zawody.wprowadzOdlegloscSkoku(1, TypLadowania.zle);
		Assert.True(Zawody.czyZawodySaSkonczone);
		Assert.False(Zawody.czyPucharJestSkonczony);
	}

	[Fact]
	public void Zawody_CupPointsSharedForTiesAndEndOfCup()
	{
		NoweZawody(TypRozgrywki.puchar, 2, 1, 2);
		// Two humans with two rounds each make four jumps. At 5000 each, players 0 and 1 tie and
		// both receive first place's 100 points, and the player ranked third gets 60.
		for (int i = 0; i < 4; i++) Zawody.wprowadzOdlegloscSkoku(5000, TypLadowania.dobre);
		Assert.True(Zawody.czyZawodySaSkonczone);
		Assert.False(Zawody.czyPucharJestSkonczony);
		Assert.Equal(100, Zawody.wynikiPucharowe[0]);
		Assert.Equal(100, Zawody.wynikiPucharowe[1]);
		Assert.Equal(60, Zawody.wynikiPucharowe[Zawody.rankingZawodow[2]]);
		// The next contest runs on hill 2, whose type is duza. After its four jumps the cup is
		// over, player 0 holds 200, and players 0 and 1 take the top two cup places in either
		// order.
		Zawody.zacznijNoweZawody();
		Assert.Equal(TypSkoczni.duza, Zawody.dajTypObecnejSkoczni());
		for (int i = 0; i < 4; i++) Zawody.wprowadzOdlegloscSkoku(5000, TypLadowania.dobre);
		Assert.True(Zawody.czyPucharJestSkonczony);
		Assert.Equal(200, Zawody.wynikiPucharowe[0]);
		Assert.Equal(new[] { 0, 1 }, Zawody.rankingPucharowy.Take(2).OrderBy(i => i));
	}

	[Fact]
	public void Ranking_TiesSharePlaces()
	{
		Nowa();
		Skocznia();
		Zawody.wybranyTypRozgrywki = TypRozgrywki.pojedyczneZawody;
		// Player i scores 300 − i, but player 1 is raised to 300. Players 0 and 1 then tie, and
		// the rows must read 1., 1., 3., 4., with place 2 skipped.
		for (int i = 0; i < 30; i++) { Zawody.rankingZawodow[i] = i; Zawody.wynikiGraczy[i, 0] = 300 - i; Zawody.wynikiGraczy[i, 1] = 0; }
		Zawody.wynikiGraczy[1, 0] = 300;
		Object.FindObjectOfType<GUIMenager>().wyswietlRankingi();
		Assert.Equal(new[] { "1.", "1.", "3.", "4." }, Enumerable.Range(1, 4).Select(n => GameObject.Find("wiersz" + n).GetComponentsInChildren<UILabel>()[0].text));
		// Row 2's second label shows player 1's name. With two players that same name must move to
		// row 3.
		Assert.Equal("Virgil Harrison", GameObject.Find("wiersz2").GetComponentsInChildren<UILabel>()[1].text);
		Zawody.iloscGraczy = 2;
		Object.FindObjectOfType<GUIMenager>().wyswietlRankingi();
		Assert.Equal("Virgil Harrison", GameObject.Find("wiersz3").GetComponentsInChildren<UILabel>()[1].text);
	}

	[Fact]
	public void Wiatr_StaysWithinItsBand()
	{
		Nowa();
		Skocznia();
		UILabel tekst = Etykieta("silaWiatru");
		Transform wskaznik = GameObject.Find("wskaznikWiatru").transform;
		var sily = new System.Collections.Generic.List<float>();
		var katy = new System.Collections.Generic.List<float>();
		// Sixty samples are taken, one after each Klatki(0.1f); each reads the strength from the
		// label and the angle from the arrow.
		for (int i = 0; i < 60; i++)
		{
			Klatki(0.1f);
			sily.Add(float.Parse(tekst.text.Split(' ')[0]));
			// Adding 180 before the modulo moves the wrap point, so an arrow swinging around 0
			// degrees does not show a false spread near 360.
			katy.Add((wskaznik.eulerAngles.z + 180) % 360);
		}
		// The strength must spread by 0.1 to 0.61 and never go negative. The angle must spread by
		// 0.5 to 8.01 degrees.
		Assert.InRange(sily.Max() - sily.Min(), 0.1f, 0.61f);
		Assert.True(sily.Min() >= 0);
		Assert.InRange(katy.Max() - katy.Min(), 0.5f, 8.01f);
	}
}
