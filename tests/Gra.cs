// Test helpers: the game run as its own process through the example host, and the game's code run
// in this process on the engine stand-in (one test at a time, since the game keeps statics).
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public static class Gra
{
	public static string NowyPlik() { return Path.Combine(Path.GetTempPath(), "skoki-" + Guid.NewGuid().ToString("N") + ".prefs"); }

	/// <summary>Runs the example host with a command script and returns what it printed.</summary>
	public static string[] Uruchom(string skrypt, string prefs = null, int seed = 1)
	{
		var info = new ProcessStartInfo("dotnet", $"exec \"{Path.Combine(AppContext.BaseDirectory, "example.dll")}\" --prefs \"{prefs ?? NowyPlik()}\" --seed {seed}")
		{ RedirectStandardInput = true, RedirectStandardOutput = true, UseShellExecute = false };
		using Process p = Process.Start(info);
		p.StandardInput.Write(skrypt.Replace("; ", "\n") + "\nquit\n");
		p.StandardInput.Close();
		string wynik = p.StandardOutput.ReadToEnd();
		p.WaitForExit();
		return wynik.Split('\n', StringSplitOptions.RemoveEmptyEntries);
	}

	/// <summary>From the start as a guest to the main panel.</summary>
	public const string Gosc = "wait 3; click przyciskTrybuGoscinnego; wait 1";
	/// <summary>From the main panel through Single, Next and the mode given to the hill panel.</summary>
	public static string DoSkoczni(string tryb) { return $"click przyciskTrybuSingle; wait 1; click PanelWspolny/przyciskNext; wait 1; click {tryb}; click PanelWspolny/przyciskNext; wait 1"; }
	/// <summary>From the hill panel with its preselected hill to the first jump's start.</summary>
	public const string NaSkocznie = "click PanelWspolny/przyciskNext; wait 1; click PanelWspolny/przyciskNext; wait 1; click PanelHelp/przyciskNext; wait 3";
	public static string Skok(float odleglosc) { return $"key Space; land kolo1 {odleglosc} -40; land kolo2 {odleglosc + 1} -40; wait 6; key Space"; }

	/// <summary>A prefs file whose guest earned 102 520 coins with a practice jump of 50 000 m on
	/// the first hill (and so has made the first jump).</summary>
	public static string PlikZMonetami()
	{
		string plik = NowyPlik();
		Uruchom(Gosc + "; " + DoSkoczni("practiseButton") + "; " + NaSkocznie + "; " + Skok(50000), plik);
		return plik;
	}

	/// <summary>The text of the label whose path ends with the given suffix, from the last show.</summary>
	public static string Etykieta(string[] wyjscie, string koncowka)
	{
		string linia = wyjscie.Last(l => l.Contains(koncowka + ": "));
		return linia.Substring(linia.IndexOf(koncowka + ": ") + koncowka.Length + 2);
	}

	// ---------- in this process ----------

	public static List<string> Linie = new List<string>();

	/// <summary>A fresh engine: an empty scene, first-run settings in a new prefs file.</summary>
	public static List<string> Nowa()
	{
		Linie = new List<string>();
		Engine.Output = Linie.Add;
		Scenes.Register();
		Engine.RegisterScene("pusta", () => { });
		Application.LoadLevel("pusta");
		Time.timeScale = 1;
		Zawody.iloscGraczy = 1;
		Input.held.Clear();
		Engine.QuitRequested = false;
		Engine.Frame();
		PlayerPrefs.Load(NowyPlik());
		DaneGlobalne.inicjalizujUstawienia();
		return Linie;
	}

	public static void Klatki(float sekundy) { Program.Command("wait " + sekundy); }

	/// <summary>A practice jump's hill, loaded as the menu's Start loads it, with its gameplay UI.</summary>
	public static LogikaSceny Skocznia(string nazwa = "skoczniaNormalna1")
	{
		Zawody.wybranyTypRozgrywki = TypRozgrywki.trening;
		Zawody.numerySkoczniPucharowych[0] = 1;
		Application.LoadLevel(nazwa);
		Klatki(0.5f);
		return UnityEngine.Object.FindObjectOfType<LogikaSceny>();
	}

	public static UILabel Etykieta(string nazwa) { return GameObject.Find(nazwa).GetComponent<UILabel>(); }
}
