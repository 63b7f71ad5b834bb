/*
 * Keeps all persistent player state in Unity PlayerPrefs. Each key name and each value is
 * DES-encrypted and stored as Base64 text, and typed getters and setters cover cash, unlocked
 * vehicles and hills, upgrade levels, records, settings and nicknames. Key names are prefixed with
 * the current userID before encryption, so the guest profile and each signed-in account keep
 * separate key sets in the same store. inicjalizujUstawienia must run before the getters, because
 * it writes the defaults their Parse calls expect. zaladujDaneObecnegoUzytkownika switches userID,
 * may copy guest data into a new account, then re-runs that initialisation, and the price tables
 * and trait formulas sit alongside.
 */
using UnityEngine;
using System;
using System.Text;
using System.Security.Cryptography;
using Soomla.Store;
using System.Collections.Generic;

public static class DaneGlobalne {
	
	/// <summary>
	/// Source of the DES key that dajKlucz cuts to dlugoscKlucza characters; changing it makes
	/// every stored key name and value unreadable, since nothing written under the old key can be
	/// found or decrypted.
	/// </summary>
	private const string kluczSzyfrujacy = "ENCRYPTION_KEY_PLACEHOLDER";
	/// <summary>
	/// DES takes an 8-byte key, so dajKlucz must return exactly this many ASCII bytes.
	/// </summary>
	private const int dlugoscKlucza = 8;
	
	/// <summary>
	/// Vehicle numbers run 1..iloscPojazdow; the vehicle setters below ignore numbers outside that
	/// range and the getters return a default instead of reading a key.
	/// </summary>
	public const int iloscPojazdow = 7;
	public const int iloscSwiatow = 6;
	public const int iloscSkoczniWSwiecie = 3;
	/// <summary>
	/// Must equal iloscSwiatow * iloscSkoczniWSwiecie (6 * 3), because the cup-usage array is
	/// indexed by (world-1)*3 plus the hill type.
	/// </summary>
	public const int iloscSkoczni = 18;
	public const int maksymalnaIloscGraczyLudzkich = 12;
	
	public const float wartoscRozjasnieniaKoloru = 0.1f;
	
	/// <summary>
	/// Used as the userID of the guest profile; any key written while userID holds this value
	/// belongs to guest mode, and the account counter is kept only under it.
	/// </summary>
	public const string IDWTrybieGoscinnym = "0";
	
	public delegate void ZmianaIlosciKasyDelegate();
	
	/// <summary>
	/// Called after cash has been saved by dodajKase, by a successful odejmijKase and by a matched
	/// shop purchase; it may be null, which each of those callers checks first.
	/// </summary>
	public static ZmianaIlosciKasyDelegate zmianaIlosciKasyDelegate;
	
	/// <summary>
	/// Builds a width x height texture filled with one colour; Apply uploads the pixel array so the
	/// texture can be drawn.
	/// </summary>
	public static Texture2D MakeTex(int width, int height, Color col){
		Color[] pix = new Color[width * height];
		
		for(int i = 0; i < pix.Length; i++){
			pix[i] = col;
		}
		
		Texture2D result = new Texture2D(width, height);
		result.SetPixels(pix);
		result.Apply();
		
		return result;
	}
	
	/// <summary>
	/// Set to 2 by inicjalizujUstawienia on screens above 200 dpi, otherwise stays 1.
	/// </summary>
	public static int mnoznikEkranu = 1;
	/// <summary>
	/// Reloaded from the stored last-used vehicle on every inicjalizujUstawienia call, so it
	/// follows the current profile after a user switch.
	/// </summary>
	public static int numerWybranegoSamochodu =  1;
	
	
	
	/// <summary>
	/// Prefixed to every key name in szyfruj, so it decides which profile all getters and setters
	/// read and write; methods that switch it temporarily must restore it before writing.
	/// </summary>
	private static string userID = IDWTrybieGoscinnym;
	/// <summary>
	/// Becomes true only at the end of inicjalizujUstawienia, after defaults and nicknames have
	/// been loaded.
	/// </summary>
	private static bool zainicjalizowanoUstawienia = false;
	
	/// <summary>
	/// Set by inicjalizujUstawienia when the device fails the single-core hardware test.
	/// </summary>
	private static bool urzadzenieWolne = false;
	
	//Czy udalo sie zainicjalizowac ustawienia przed wykonaniem ech innych operacji
	public static bool czyZainicjalizowanoUstawienia(){
		return zainicjalizowanoUstawienia;
	}
	
	public static bool czyUrzadzenieJestWolne(){
		return urzadzenieWolne;
	}
	
	/**
	 * Inicjalizuje ustawienia
	 **/
	public static void inicjalizujUstawienia() {
		// The hardware probing in this block runs once per application start, because
		// StartApp.zaladowane is set at the end; later calls, such as after a user switch, go
		// straight to the per-profile part.
		if(!StartApp.zaladowane){
			
			Debug.Log("Rozpoczecie dzialania aplikacji");
			
			//Ustalam zeby gra dzialala 60 klatek na sek
			Application.targetFrameRate = 60;
			
			Debug.Log("Fill rate:  " + SystemInfo.graphicsPixelFillrate);
			Debug.Log("CPU cores:  " + SystemInfo.processorCount);
			Debug.Log("Ram size: " + SystemInfo.systemMemorySize);
			Debug.Log("Graphic memory size: " + SystemInfo.graphicsMemorySize);
			
			// A device counts as slow only with one CPU core and at least one weak figure: under
			// 500 MB RAM, under 120 MB graphics memory, or a reported fill rate under 800 (-1
			// means not reported and is ignored). Such devices drop to 30 fps and 4 physics
			// iterations.
			if(SystemInfo.processorCount == 1){
				if(SystemInfo.systemMemorySize < 500 || SystemInfo.graphicsMemorySize < 120 || (SystemInfo.graphicsPixelFillrate != -1 && SystemInfo.graphicsPixelFillrate < 800)){
					Application.targetFrameRate = 30;					
					urzadzenieWolne = true;
					
					Physics2D.positionIterations = 4;
					Physics2D.velocityIterations = 4;
					
				}
			}
			
			//Jesli mamy do czynienia z urzadzenienia z high resolution to zmniejszamy napisy
			if(Screen.dpi > 200){
				mnoznikEkranu = 2;
			}
		}
		

		
		// The encrypted "zainicjalizowanoUstawienia" key for the current userID marks a profile
		// that already has its defaults; only a profile without it gets the block below, so
		// existing progress is not overwritten.
		if(!PlayerPrefs.HasKey(szyfrujKlucz("zainicjalizowanoUstawienia"))) {
			Debug.Log("Inicjalizacja Ustawien");
			PlayerPrefs.SetString(szyfrujKlucz("zainicjalizowanoUstawienia"), szyfruj("Tak"));
			
			PlayerPrefs.SetString(szyfrujKlucz("iloscKasy"),szyfruj("0"));
			PlayerPrefs.SetString(szyfrujKlucz("usunietoReklamy"), szyfruj("false"));
			PlayerPrefs.SetString(szyfrujKlucz("polubionoFB"), szyfruj("false"));
			PlayerPrefs.SetString(szyfrujKlucz("sledziTW"), szyfruj("false"));
			PlayerPrefs.SetString(szyfrujKlucz("muzyka"), szyfruj("true"));
			PlayerPrefs.SetString(szyfrujKlucz("dzwiek"), szyfruj("true"));
			
			PlayerPrefs.SetString(szyfrujKlucz("wykonanoPierwszySkok"), szyfruj("false"));
			
			// Every vehicle starts locked with all four traits at level 1 and a zero record on
			// each of the three hills of each world; vehicle 1 is unlocked right after the loop.
			for(int i =0; i<iloscPojazdow; i++){
				PlayerPrefs.SetString(szyfrujKlucz("pojazdOdblokowany"+(i+1)), szyfruj("false"));
				PlayerPrefs.SetString(szyfrujKlucz("poziomNapedu"+(i+1)), szyfruj("1"));
				PlayerPrefs.SetString(szyfrujKlucz("poziomDopalacza"+(i+1)), szyfruj("1"));
				PlayerPrefs.SetString(szyfrujKlucz("poziomCzasuDopalacza"+(i+1)), szyfruj("1"));
				PlayerPrefs.SetString(szyfrujKlucz("poziomModyfikatoraSilyNosnej"+(i+1)), szyfruj("1"));
				
				
				for(int j = 0; j<iloscSwiatow; j++){
					PlayerPrefs.SetString(szyfrujKlucz("pojazd"+(i+1)+"skoczniaNormalnaRekord"+(j+1)), szyfruj("0"));
					PlayerPrefs.SetString(szyfrujKlucz("pojazd"+(i+1)+"skoczniaDuzaRekord"+(j+1)), szyfruj("0"));
					PlayerPrefs.SetString(szyfrujKlucz("pojazd"+(i+1)+"skoczniaMamuciaRekord"+(j+1)), szyfruj("0"));
				}
			}
			
			PlayerPrefs.SetString(szyfrujKlucz("pojazdOdblokowany1"), szyfruj("true"));
			
			// All hills start locked, with zero records and not used in the cup; world 1's three
			// hills are then unlocked and marked as used in the cup.
			for(int i =0; i<iloscSwiatow; i++){
				PlayerPrefs.SetString(szyfrujKlucz("skoczniaNormalna"+(i+1)), szyfruj("false"));
				PlayerPrefs.SetString(szyfrujKlucz("skoczniaDuza"+(i+1)), szyfruj("false"));
				PlayerPrefs.SetString(szyfrujKlucz("skoczniaMamucia"+(i+1)), szyfruj("false"));
				
				PlayerPrefs.SetString(szyfrujKlucz("skoczniaNormalnaRekord"+(i+1)), szyfruj("0"));
				PlayerPrefs.SetString(szyfrujKlucz("skoczniaDuzaRekord"+(i+1)), szyfruj("0"));
				PlayerPrefs.SetString(szyfrujKlucz("skoczniaMamuciaRekord"+(i+1)), szyfruj("0"));
				
				PlayerPrefs.SetString(szyfrujKlucz("uzywanaWPucharzeSkoczniaNormalna"+(i+1)), szyfruj("false"));
				PlayerPrefs.SetString(szyfrujKlucz("uzywanaWPucharzeSkoczniaDuza"+(i+1)), szyfruj("false"));
				PlayerPrefs.SetString(szyfrujKlucz("uzywanaWPucharzeSkoczniaMamucia"+(i+1)), szyfruj("false"));
				
				// This is a single key, not one per world, so each pass writes the same "0".
				PlayerPrefs.SetString(szyfrujKlucz("uzywanaPojedynczoSkocznia"), szyfruj("0"));
			}
			
			PlayerPrefs.SetString(szyfrujKlucz("skoczniaNormalna1"), szyfruj("true"));
			PlayerPrefs.SetString(szyfrujKlucz("skoczniaDuza1"), szyfruj("true"));
			PlayerPrefs.SetString(szyfrujKlucz("skoczniaMamucia1"), szyfruj("true"));
			
			PlayerPrefs.SetString(szyfrujKlucz("uzywanaWPucharzeSkoczniaNormalna1"), szyfruj("true"));
			PlayerPrefs.SetString(szyfrujKlucz("uzywanaWPucharzeSkoczniaDuza1"), szyfruj("true"));
			PlayerPrefs.SetString(szyfrujKlucz("uzywanaWPucharzeSkoczniaMamucia1"), szyfruj("true"));
			
			PlayerPrefs.SetString(szyfrujKlucz("ostatnioUzywanyPojazd"), szyfruj("1"));
			PlayerPrefs.SetString(szyfrujKlucz("ostatnioGranySwiat"), szyfruj("1"));
			
			// Names default to "Player 1".."Player 12", then the first one is renamed to plain
			// "Player".
			for(int i=0; i<maksymalnaIloscGraczyLudzkich; i++) {
				PlayerPrefs.SetString(szyfrujKlucz("Gracz"+(i+1)), szyfruj("Player "+(i+1)));
			}
			//Pierwszy Gracz ma domyslna nazwe
			PlayerPrefs.SetString(szyfrujKlucz("Gracz1"), szyfruj("Player"));
			
			// Eight Tier counters, addressed by number 1..8 through the Tier methods, start at
			// zero.
			for(int i = 0; i<8; i++){
				PlayerPrefs.SetString(szyfrujKlucz("Tier"+(i+1)), szyfruj("0"));
			}			
		
			// Only the guest profile gets the account counter that zaladujDaneObecnegoUzytkownika
			// later reads and increments.
			if(string.Equals(userID,IDWTrybieGoscinnym)){
				PlayerPrefs.SetString(szyfrujKlucz("ogolnaLiczbaKontUzytkownikow"), szyfruj("0"));
			}
			

			PlayerPrefs.Save();
		}
		
		// From here on the code runs on every call, for new and existing profiles alike,
		// rebuilding the in-memory state of the current userID.
		numerWybranegoSamochodu = dajOstatnioUzywanyPojazd();
			
		// Nicknames are cached in Zawody.nickiGraczy before Zawody.inicjalizuj runs; dajNickGracza
		// reads this array, not PlayerPrefs.
		Zawody.nickiGraczy = new string[maksymalnaIloscGraczyLudzkich];
		for(int i=0;i<maksymalnaIloscGraczyLudzkich;i++){
			Zawody.nickiGraczy[i] = odszyfruj(PlayerPrefs.GetString(szyfrujKlucz("Gracz"+(i+1))));
		}
		
		Zawody.inicjalizuj();
		
		// StartApp.zaladowane is set last so the hardware block at the top is skipped on later
		// calls.
		zainicjalizowanoUstawienia = true;
		StartApp.zaladowane = true;

	}
	
	private static void przeniesDaneTrybuGoscinnegoNaKonto() {
		// Copies the guest profile into the account whose ID is currently in userID. It switches
		// userID to the guest ID to read through the normal getters, then back to the account ID
		// to write.
		string staryUserId = userID;
		Debug.Log("Przenoszenie Ustawien trybu Goscinnegoi na konto uzytkownika: " + staryUserId);
		
		// The account is marked as initialised first, so the inicjalizujUstawienia call that
		// follows in zaladujDaneObecnegoUzytkownika does not replace the copied values with
		// defaults.
		PlayerPrefs.SetString(szyfrujKlucz("zainicjalizowanoUstawienia"), szyfruj("Tak"));
		
		// While userID is the guest ID, every getter decrypts guest keys; userID has to be
		// restored before any write, or the values would land back in the guest profile.
		userID = IDWTrybieGoscinnym;
		long iloscKasyGosc = dajIloscKasy();
		bool zakupionoUsuniecieReklamGosc = czyUsunietoReklamy();
		bool polubionoFBGosc = czyPolubionoFB();
		bool sledziTWGosc = czySledziTW();
		bool muzykaWlaczonaGosc = czyMuzykaJestWlaczona();
		bool dzwiekWlaczonyGosc = czyDzwiekJestWlaczony();
		
		bool wykonanoPierwszySkokGosc = czyWykonanoPierwszySkok();
		int ostatnioUzywanyPojazdGosc = dajOstatnioUzywanyPojazd();
		int ostatnioGranySwiatGosc = dajOstatnioGranySwiat();
		
		userID = staryUserId;
		
		// Values are written back as text, e.g. "1500", "True" or "123.5", which the matching
		// getters parse again.
		PlayerPrefs.SetString(szyfrujKlucz("iloscKasy"), szyfruj(""+iloscKasyGosc));
		PlayerPrefs.SetString(szyfrujKlucz("usunietoReklamy"), szyfruj(""+zakupionoUsuniecieReklamGosc));
		PlayerPrefs.SetString(szyfrujKlucz("polubionoFB"), szyfruj(""+polubionoFBGosc));
		PlayerPrefs.SetString(szyfrujKlucz("sledziTW"), szyfruj(""+sledziTWGosc));
		PlayerPrefs.SetString(szyfrujKlucz("muzyka"), szyfruj(""+muzykaWlaczonaGosc));
		PlayerPrefs.SetString(szyfrujKlucz("dzwiek"), szyfruj(""+dzwiekWlaczonyGosc));
		
		PlayerPrefs.SetString(szyfrujKlucz("wykonanoPierwszySkok"), szyfruj(""+wykonanoPierwszySkokGosc));
		PlayerPrefs.SetString(szyfrujKlucz("ostatnioUzywanyPojazd"), szyfruj(""+ostatnioUzywanyPojazdGosc));
		PlayerPrefs.SetString(szyfrujKlucz("ostatnioGranySwiat"), szyfruj(""+ostatnioGranySwiatGosc));
		
		
		
		// For each vehicle the lock state, four trait levels and 18 per-hill records (6 worlds x 3
		// hills) are copied, with userID switched to the guest around each group of reads.
		for(int i =0; i<iloscPojazdow; i++){
			userID = IDWTrybieGoscinnym;
			
			bool odblokowanyPrzedstawionyPojazdGosc = czyPojazdJestOdblokowany(i+1);
			int poziomNapedu = dajPoziomCechyPojazdu(i+1,TypCechyPojazdu.naped);
			int poziomDopalacza = dajPoziomCechyPojazdu(i+1,TypCechyPojazdu.silaDopalacza);
			int poziomCzasuDopalacza = dajPoziomCechyPojazdu(i+1,TypCechyPojazdu.czasDopalacza);
			int poziomModyfikatoraSilyNosnej = dajPoziomCechyPojazdu(i+1,TypCechyPojazdu.modyfikatorSilyNosnej);
			
			userID = staryUserId;
			
			PlayerPrefs.SetString(szyfrujKlucz("pojazdOdblokowany"+(i+1)), szyfruj(""+odblokowanyPrzedstawionyPojazdGosc));
			PlayerPrefs.SetString(szyfrujKlucz("poziomNapedu"+(i+1)), szyfruj(""+poziomNapedu));
			PlayerPrefs.SetString(szyfrujKlucz("poziomDopalacza"+(i+1)), szyfruj(""+poziomDopalacza));
			PlayerPrefs.SetString(szyfrujKlucz("poziomCzasuDopalacza"+(i+1)), szyfruj(""+poziomCzasuDopalacza));
			PlayerPrefs.SetString(szyfrujKlucz("poziomModyfikatoraSilyNosnej"+(i+1)), szyfruj(""+poziomModyfikatoraSilyNosnej));
			
			
			for(int j = 0; j<iloscSwiatow; j++){
				userID = IDWTrybieGoscinnym;
				
				float skoczniaNormalnaRekord = dajRekordPojazdu(i+1,j+1,TypSkoczni.normalna);
				float skoczniaDuzaRekord = dajRekordPojazdu(i+1,j+1,TypSkoczni.duza);
				float skoczniaMamuciaRekord = dajRekordPojazdu(i+1,j+1,TypSkoczni.mamucia);
				
				userID = staryUserId;
						
				PlayerPrefs.SetString(szyfrujKlucz("pojazd"+(i+1)+"skoczniaNormalnaRekord"+(j+1)), szyfruj(""+skoczniaNormalnaRekord));
				PlayerPrefs.SetString(szyfrujKlucz("pojazd"+(i+1)+"skoczniaDuzaRekord"+(j+1)), szyfruj(""+skoczniaDuzaRekord));
				PlayerPrefs.SetString(szyfrujKlucz("pojazd"+(i+1)+"skoczniaMamuciaRekord"+(j+1)), szyfruj(""+skoczniaMamuciaRekord));
			}
		}
		
		for(int i =0; i<iloscSwiatow; i++){
			userID = IDWTrybieGoscinnym;
			
			bool skoczniaNormalnaGosc = czySkoczniaJestOdblokowana(i+1,TypSkoczni.normalna);
			bool skoczniaDuzaGosc = czySkoczniaJestOdblokowana(i+1,TypSkoczni.duza);
			bool skoczniaMamuciaGosc = czySkoczniaJestOdblokowana(i+1,TypSkoczni.mamucia);
			
			float skoczniaNormalnaRekordGosc = dajRekord(i+1,TypSkoczni.normalna);
			float skoczniaDuzaRekordGosc = dajRekord(i+1,TypSkoczni.duza);
			float skoczniaMamuciaRekordGosc = dajRekord(i+1,TypSkoczni.mamucia);
			
			// The guest cup array is read once per world; world index i uses entries i*3, i*3+1
			// and i*3+2, so i = 1 uses 3, 4 and 5.
			bool[] uzycieWPucharzeGosc = dajOstatnieUzycieSkoczniWPucharze();
			bool uzywanaWPucharzeSkoczniaNormalnaGosc = uzycieWPucharzeGosc[(i*iloscSkoczniWSwiecie)+0];
			bool uzywanaWPucharzeSkoczniaDuzaGosc = uzycieWPucharzeGosc[(i*iloscSkoczniWSwiecie)+1];
			bool uzywanaWPucharzeSkoczniaMamuciaGosc = uzycieWPucharzeGosc[(i*iloscSkoczniWSwiecie)+2];
			
			// uzywanaPojedynczoSkocznia is one key, so every pass writes the same guest value to
			// the account.
			int ostatnioUzywanaSkocznia = dajIDSkoczniOstatnioUzytejPojedynczo();
			
			userID = staryUserId;
			
			PlayerPrefs.SetString(szyfrujKlucz("skoczniaNormalna"+(i+1)), szyfruj(""+skoczniaNormalnaGosc));
			PlayerPrefs.SetString(szyfrujKlucz("skoczniaDuza"+(i+1)), szyfruj(""+skoczniaDuzaGosc));
			PlayerPrefs.SetString(szyfrujKlucz("skoczniaMamucia"+(i+1)), szyfruj(""+skoczniaMamuciaGosc));
			
			PlayerPrefs.SetString(szyfrujKlucz("skoczniaNormalnaRekord"+(i+1)), szyfruj(""+skoczniaNormalnaRekordGosc));
			PlayerPrefs.SetString(szyfrujKlucz("skoczniaDuzaRekord"+(i+1)), szyfruj(""+skoczniaDuzaRekordGosc));
			PlayerPrefs.SetString(szyfrujKlucz("skoczniaMamuciaRekord"+(i+1)), szyfruj(""+skoczniaMamuciaRekordGosc));
			
			PlayerPrefs.SetString(szyfrujKlucz("uzywanaWPucharzeSkoczniaNormalna"+(i+1)), szyfruj(""+uzywanaWPucharzeSkoczniaNormalnaGosc));
			PlayerPrefs.SetString(szyfrujKlucz("uzywanaWPucharzeSkoczniaDuza"+(i+1)), szyfruj(""+uzywanaWPucharzeSkoczniaDuzaGosc));
			PlayerPrefs.SetString(szyfrujKlucz("uzywanaWPucharzeSkoczniaMamucia"+(i+1)), szyfruj(""+uzywanaWPucharzeSkoczniaMamuciaGosc));
			
			PlayerPrefs.SetString(szyfrujKlucz("uzywanaPojedynczoSkocznia"), szyfruj(""+ostatnioUzywanaSkocznia));
			
		}
		
		for(int i=0; i<maksymalnaIloscGraczyLudzkich;i++) {
			userID = IDWTrybieGoscinnym;
			
			// dajNickGracza returns the entry cached in Zawody.nickiGraczy, so the value copied is
			// whatever that array holds, regardless of the userID switch around the call.
			string nick = dajNickGracza(i+1);
			
			
			userID = staryUserId;
			
			PlayerPrefs.SetString(szyfrujKlucz("Gracz"+(i+1)), szyfruj(""+nick));
		}
		
		userID = staryUserId;
		//Nie przepisujemy danych dotyczacych Tierow
		for(int i = 0; i<8; i++){
			PlayerPrefs.SetString(szyfrujKlucz("Tier"+(i+1)), szyfruj("0"));
		}	
		
		
		
		PlayerPrefs.Save();
	}
	
	
	public static long dajIloscKasy() {
		// Parses the stored amount as a 64-bit integer; the key is created by
		// inicjalizujUstawienia, which must have run for the current userID.
		return Int64.Parse(odszyfruj(PlayerPrefs.GetString(szyfrujKlucz("iloscKasy"))));
	}
	
	/**
	 * Dodaj kase do magazynu (za wygrana w zawodach)
	 **/
	public static void dodajKase(int dodawanaKasa){
		// Read, add and write on a long: 1500 held plus 300 stores "1800". The delegate fires only
		// after the save.
		long posiadanaKasa = dajIloscKasy();
		posiadanaKasa = posiadanaKasa + dodawanaKasa;
		
		PlayerPrefs.SetString(szyfrujKlucz("iloscKasy"),szyfruj(""+posiadanaKasa));
		PlayerPrefs.Save();
		
		if(zmianaIlosciKasyDelegate != null){
			zmianaIlosciKasyDelegate();
		}
	}
	
	/**
	 * Odejmij kase (za kupny)
	 **/
	public static bool odejmijKase(int odejmowanaKasa){
		long posiadanaKasa = dajIloscKasy();
		
		// Equal amounts are allowed, so 500 held and 500 spent leaves 0; on false nothing is
		// stored and no delegate fires.
		if(posiadanaKasa < odejmowanaKasa){
			//Nie mozna odjac kasy (nie wystarczy) anuluj operacje
			return false;
		}
		
	
		posiadanaKasa = posiadanaKasa - odejmowanaKasa;
		
		PlayerPrefs.SetString(szyfrujKlucz("iloscKasy"),szyfruj(""+posiadanaKasa));
		PlayerPrefs.Save();
		
		if(zmianaIlosciKasyDelegate != null){
			zmianaIlosciKasyDelegate();
		}
		
		return true;
	}
	
	public static void zakupionoMonetyWSklepie(PurchasableVirtualItem pvi, string str1, string str2) {
		// Compares the purchased item's ID with the store's currency packs and credits the
		// CurrencyAmount of the first pack that matches; an item with no matching pack changes
		// nothing.
		List<VirtualCurrencyPack> virtualCurrencyPacks = StoreInfo.GetVirtualCurrencyPacks();
		
		foreach(VirtualCurrencyPack pakiet in virtualCurrencyPacks) {
			if(string.Equals(pakiet.ItemId, pvi.ItemId)) {
				int iloscKupionychMonet = pakiet.CurrencyAmount;
				
				long posiadanaKasa = dajIloscKasy();
				posiadanaKasa = posiadanaKasa + iloscKupionychMonet;
				
				PlayerPrefs.SetString(szyfrujKlucz("iloscKasy"),szyfruj(""+posiadanaKasa));
				PlayerPrefs.Save();
				
				if(zmianaIlosciKasyDelegate != null){
					zmianaIlosciKasyDelegate();
				}
				break;
			}
		}
	}
	
	public static void zakupionoMonetyWKongregate() {
		// Starts the coroutine by its string name on the Kongregate singleton, so the name must
		// match a coroutine method on that object.
		Kongregate.instance.StartCoroutine("zaktualizujBilansZakupionychMonetWKong");
	}
	
	public static void ustawIloscTransakcjiDlaTier(int tier, int iloscT) {
		// Tier numbers are not range-checked here; defaults exist only for tiers 1..8.
		PlayerPrefs.SetString(szyfrujKlucz("Tier"+tier),szyfruj(""+iloscT));
		PlayerPrefs.Save();
	}
	
	public static int dajIloscTransakcjiDlaTier(int tier) {
		return Int32.Parse(odszyfruj(PlayerPrefs.GetString(szyfrujKlucz("Tier"+tier))));
	}
	
	public static void zaladujDaneObecnegoUzytkownika(string IDUzytkownika) {
		// userID becomes the given ID before the HasKey check, so the marker is looked up among
		// the account's own key names.
		string staryId = userID;
		userID = IDUzytkownika;
		
		// An account without the marker is new. The guest profile's account counter is read and
		// incremented under the guest ID, and only the first new account, the one that saw the
		// counter at 0, receives the guest data.
		if(!PlayerPrefs.HasKey(szyfrujKlucz("zainicjalizowanoUstawienia"))) {
			userID = IDWTrybieGoscinnym;
			
			// Reads the counter that inicjalizujUstawienia writes only for the guest profile, so
			// guest initialisation must already have happened on this device.
			int iloscPostaci = Int32.Parse(odszyfruj(PlayerPrefs.GetString(szyfrujKlucz("ogolnaLiczbaKontUzytkownikow"))));
			
			PlayerPrefs.SetString(szyfrujKlucz("ogolnaLiczbaKontUzytkownikow"), szyfruj(""+(iloscPostaci+1)));
			
			userID = IDUzytkownika;
			if(iloscPostaci == 0){
				przeniesDaneTrybuGoscinnegoNaKonto();
			}
			
			PlayerPrefs.Save();
			
		} 
		// Runs for every account. A new account that was not given guest data gets fresh defaults
		// here, while a migrated one keeps its copied data because the marker is already set.
		inicjalizujUstawienia();
		zakupionoMonetyWKongregate();
	}
				
	public static void usunReklamy() {
		// Sets the flag to true; nothing in this class sets it back to false.
		PlayerPrefs.SetString(szyfrujKlucz("usunietoReklamy"), szyfruj("true"));
		PlayerPrefs.Save();
	}
	
	public static bool czyUsunietoReklamy() {
		// Stored values are "true" from the defaults or "True" from ""+bool; bool.Parse accepts
		// either case.
		return bool.Parse(odszyfruj(PlayerPrefs.GetString(szyfrujKlucz("usunietoReklamy"))));
	}
	
	public static void ustawPolubienieFB() {
		PlayerPrefs.SetString(szyfrujKlucz("polubionoFB"), szyfruj("true"));
		PlayerPrefs.Save();
	}

	public static bool czyPolubionoFB() {
		return bool.Parse(odszyfruj(PlayerPrefs.GetString(szyfrujKlucz("polubionoFB"))));
	}
	
	public static void ustawSledzenieTW() {
		PlayerPrefs.SetString(szyfrujKlucz("sledziTW"), szyfruj("true"));
		PlayerPrefs.Save();
	}

	public static bool czySledziTW() {
		return bool.Parse(odszyfruj(PlayerPrefs.GetString(szyfrujKlucz("sledziTW"))));
	}
	
	public static bool czyWykonanoPierwszySkok() {
		return bool.Parse(odszyfruj(PlayerPrefs.GetString(szyfrujKlucz("wykonanoPierwszySkok"))));
	}
	
	public static void wykonanoPierwszySkok(){
		PlayerPrefs.SetString(szyfrujKlucz("wykonanoPierwszySkok"), szyfruj("true"));
		PlayerPrefs.Save();
	}
	
	public static bool czyDzwiekJestWlaczony() {
		return bool.Parse(odszyfruj(PlayerPrefs.GetString(szyfrujKlucz("dzwiek"))));
	}
	
	public static void ustawDzwiek(bool dzwiek) {
		PlayerPrefs.SetString(szyfrujKlucz("dzwiek"), szyfruj(""+dzwiek));
		PlayerPrefs.Save();
		float glosnosc = 1.0f;
		// Sound is either full volume (1) or muted (0); there is no level in between.
		if(!dzwiek){
			glosnosc = 0.0f;
		}
		
		NGUITools.soundVolume = glosnosc;
	}
	
	public static bool czyMuzykaJestWlaczona() {
		return bool.Parse(odszyfruj(PlayerPrefs.GetString(szyfrujKlucz("muzyka"))));
	}
	
	public static void ustawMuzyke(bool muzyka) {
		// Only stores the flag; unlike ustawDzwiek it changes no volume here.
		PlayerPrefs.SetString(szyfrujKlucz("muzyka"), szyfruj(""+muzyka));
		PlayerPrefs.Save();
		
	}
			
	public static void odblokujPojazd(int nr) {
		// Numbers outside 1..7 are ignored without any error.
		if(nr < 1 || nr>iloscPojazdow)
			return;
		
		PlayerPrefs.SetString(szyfrujKlucz("pojazdOdblokowany"+nr), szyfruj("true"));
		PlayerPrefs.Save();
	}
	
	public static bool czyPojazdJestOdblokowany(int nr) {
		// Out-of-range numbers report a locked vehicle instead of reading a key that was never
		// written.
		if(nr < 1 || nr>iloscPojazdow){
			return false;
		}
		
		return bool.Parse(odszyfruj(PlayerPrefs.GetString(szyfrujKlucz("pojazdOdblokowany"+nr))));
	}
	
	public static void zwiekszPoziomCechyPojazdu(int nrPojazdu, TypCechyPojazdu tc) {
		if(nrPojazdu<1 || nrPojazdu>iloscPojazdow) {
			return;
		}
		
		// The level is raised by one with no cap here. The limit of 10 comes from
		// dajMaksymalnyPoziomUlepszenia, and dajCeneUlepszenia can only index levels 1..10.
		int poziomCechy = dajPoziomCechyPojazdu(nrPojazdu, tc);
		poziomCechy++;
		
		switch(tc){
		case TypCechyPojazdu.naped:
			PlayerPrefs.SetString(szyfrujKlucz("poziomNapedu"+nrPojazdu), szyfruj(""+poziomCechy));
			break;
		case TypCechyPojazdu.silaDopalacza:
			PlayerPrefs.SetString(szyfrujKlucz("poziomDopalacza"+nrPojazdu), szyfruj(""+poziomCechy));
			break;
		case TypCechyPojazdu.czasDopalacza:
			PlayerPrefs.SetString(szyfrujKlucz("poziomCzasuDopalacza"+nrPojazdu), szyfruj(""+poziomCechy));
			break;
		case TypCechyPojazdu.modyfikatorSilyNosnej:
			PlayerPrefs.SetString(szyfrujKlucz("poziomModyfikatoraSilyNosnej"+nrPojazdu), szyfruj(""+poziomCechy));
			break;
		}
		
		PlayerPrefs.Save();
	}
	
	public static int dajPoziomCechyPojazdu(int nrPojazdu, TypCechyPojazdu tc) {
		// Out-of-range vehicles report level 1, the starting level, instead of reading a key.
		int poziomCechy = 1;
		if(nrPojazdu<1 || nrPojazdu>iloscPojazdow) {
			return poziomCechy;
		}
		
		switch(tc){
		case TypCechyPojazdu.naped:
			poziomCechy = Int32.Parse(odszyfruj(PlayerPrefs.GetString(szyfrujKlucz("poziomNapedu"+nrPojazdu))));
			break;
		case TypCechyPojazdu.silaDopalacza:
			poziomCechy = Int32.Parse(odszyfruj(PlayerPrefs.GetString(szyfrujKlucz("poziomDopalacza"+nrPojazdu))));
			break;
		case TypCechyPojazdu.czasDopalacza:
			poziomCechy = Int32.Parse(odszyfruj(PlayerPrefs.GetString(szyfrujKlucz("poziomCzasuDopalacza"+nrPojazdu))));
			break;
		case TypCechyPojazdu.modyfikatorSilyNosnej:
			poziomCechy = Int32.Parse(odszyfruj(PlayerPrefs.GetString(szyfrujKlucz("poziomModyfikatoraSilyNosnej"+nrPojazdu))));
			break;
		}
		
		return poziomCechy;
	}
	
	public static void ustawNowyRekordPojazdu(int nrPojazdu, int nrSwiata, TypSkoczni ts, float rekord){
		
		if(nrPojazdu<1 || nrPojazdu>iloscPojazdow) {
			return;
		}
		if(nrSwiata<1 || nrSwiata> iloscSwiatow) {
			return;
		}

		// An equal result overwrites and a lower one leaves the stored best: with a best of 120.5,
		// a new 118 returns without writing.
		float starzyRekord = dajRekordPojazdu(nrPojazdu, nrSwiata,ts);
		if(starzyRekord>rekord){
			return;
		}
		
		switch(ts){
		case TypSkoczni.normalna:
			PlayerPrefs.SetString(szyfrujKlucz("pojazd"+nrPojazdu+"skoczniaNormalnaRekord"+nrSwiata), szyfruj(""+rekord));
			break;
		case TypSkoczni.duza:
			PlayerPrefs.SetString(szyfrujKlucz("pojazd"+nrPojazdu+"skoczniaDuzaRekord"+nrSwiata), szyfruj(""+rekord));
			break;
		case TypSkoczni.mamucia:
			PlayerPrefs.SetString(szyfrujKlucz("pojazd"+nrPojazdu+"skoczniaMamuciaRekord"+nrSwiata), szyfruj(""+rekord));
			break;
		}
		
		
		PlayerPrefs.Save();
	}
	
	public static float dajRekordPojazdu(int nrPojazdu, int nrSwiata, TypSkoczni ts){
		// Out-of-range vehicle or world numbers give 0, the same as the default record.
		if(nrPojazdu<1 || nrPojazdu>iloscPojazdow) {
			return 0.0f;
		}
		if(nrSwiata<1 || nrSwiata> iloscSwiatow) {
			return 0.0f;
		}
		
		float rekord = 0.0f;
		
		switch(ts){
		case TypSkoczni.normalna:
			rekord = Single.Parse(odszyfruj(PlayerPrefs.GetString(szyfrujKlucz("pojazd"+nrPojazdu+"skoczniaNormalnaRekord"+nrSwiata))));
			break;
		case TypSkoczni.duza:
			rekord = Single.Parse(odszyfruj(PlayerPrefs.GetString(szyfrujKlucz("pojazd"+nrPojazdu+"skoczniaDuzaRekord"+nrSwiata))));
			break;
		case TypSkoczni.mamucia:
			rekord = Single.Parse(odszyfruj(PlayerPrefs.GetString(szyfrujKlucz("pojazd"+nrPojazdu+"skoczniaMamuciaRekord"+nrSwiata))));
			break;
		}
		
		return rekord;
	}
	
	
	public static void odblokujSkocznie(int nr, TypSkoczni ts) {
		// World numbers outside 1..6 are ignored; an unlocked hill is never locked again by this
		// class.
		if(nr<1 || nr>iloscSwiatow) {
			return;
		}
		
		switch(ts){
		case TypSkoczni.normalna:
			PlayerPrefs.SetString(szyfrujKlucz("skoczniaNormalna"+nr),szyfruj("true"));
			break;
		case TypSkoczni.duza:
			PlayerPrefs.SetString(szyfrujKlucz("skoczniaDuza"+nr),szyfruj("true"));
			break;
		case TypSkoczni.mamucia:
			PlayerPrefs.SetString(szyfrujKlucz("skoczniaMamucia"+nr), szyfruj("true"));
			break;
		}
		PlayerPrefs.Save();
	}
	
	public static bool czySkoczniaJestOdblokowana(int nr, TypSkoczni ts) {
		if(nr<1 || nr>iloscSwiatow) {
			return false;
		}
		
		bool skoczniaOdblokowana = false;
		
		switch(ts){
		case TypSkoczni.normalna:
			skoczniaOdblokowana = bool.Parse(odszyfruj(PlayerPrefs.GetString(szyfrujKlucz("skoczniaNormalna"+nr))));
			break;
		case TypSkoczni.duza:
			skoczniaOdblokowana = bool.Parse(odszyfruj(PlayerPrefs.GetString(szyfrujKlucz("skoczniaDuza"+nr))));
			break;
		case TypSkoczni.mamucia:
			skoczniaOdblokowana = bool.Parse(odszyfruj(PlayerPrefs.GetString(szyfrujKlucz("skoczniaMamucia"+nr))));
			break;
		}
		
		return skoczniaOdblokowana;
	}

	public static void ustawNowyRekord(int nrSwiata, TypSkoczni ts, float rekord) {
		// The record is kept per world and hill type, separately from the per-vehicle records
		// above, with the same rule that only an equal or higher value is stored.
		if(nrSwiata<1 || nrSwiata> iloscSwiatow) {
			return;
		}

		float starzyRekord = dajRekord(nrSwiata,ts);
		if(starzyRekord>rekord){
			return;
		}
		
		switch(ts){
		case TypSkoczni.normalna:
			PlayerPrefs.SetString(szyfrujKlucz("skoczniaNormalnaRekord"+nrSwiata), szyfruj(""+rekord));
			break;
		case TypSkoczni.duza:
			PlayerPrefs.SetString(szyfrujKlucz("skoczniaDuzaRekord"+nrSwiata), szyfruj(""+rekord));
			break;
		case TypSkoczni.mamucia:
			PlayerPrefs.SetString(szyfrujKlucz("skoczniaMamuciaRekord"+nrSwiata), szyfruj(""+rekord));
			break;
		}
		
		PlayerPrefs.Save();
	}
	
	public static float dajRekord(int nrSwiata, TypSkoczni ts) {
		if(nrSwiata<1 || nrSwiata> iloscSwiatow) {
			return 0.0f;
		}
		
		float rekord = 0.0f;
		
		switch(ts){
		case TypSkoczni.normalna:
			rekord = Single.Parse(odszyfruj(PlayerPrefs.GetString(szyfrujKlucz("skoczniaNormalnaRekord"+nrSwiata))));
			break;
		case TypSkoczni.duza:
			rekord = Single.Parse(odszyfruj(PlayerPrefs.GetString(szyfrujKlucz("skoczniaDuzaRekord"+nrSwiata))));
			break;
		case TypSkoczni.mamucia:
			rekord = Single.Parse(odszyfruj(PlayerPrefs.GetString(szyfrujKlucz("skoczniaMamuciaRekord"+nrSwiata))));
			break;
		}
		
		return rekord;
	}
	
	public static void  ustawOstatnieUzycieSkoczniWPucharze(bool[] uzycie) {
		// uzycie needs at least 18 entries laid out as (world-1)*3 plus 0 for normal, 1 for large
		// and 2 for mammoth; for example, world 3 large is entry 7.
		for(int i=0; i<iloscSwiatow; i++) {
			PlayerPrefs.SetString(szyfrujKlucz("uzywanaWPucharzeSkoczniaNormalna"+(i+1)), szyfruj(""+uzycie[(i*iloscSkoczniWSwiecie)+0]));
			PlayerPrefs.SetString(szyfrujKlucz("uzywanaWPucharzeSkoczniaDuza"+(i+1)), szyfruj(""+uzycie[(i*iloscSkoczniWSwiecie)+1]));
			PlayerPrefs.SetString(szyfrujKlucz("uzywanaWPucharzeSkoczniaMamucia"+(i+1)), szyfruj(""+uzycie[(i*iloscSkoczniWSwiecie)+2]));
		}
		PlayerPrefs.Save();
	}
	
	public static bool[] dajOstatnieUzycieSkoczniWPucharze() {
		// Always returns a new 18-element array in the layout that
		// ustawOstatnieUzycieSkoczniWPucharze expects.
		bool[] uzywaneSkoczie = new bool[iloscSkoczni];
		
		for(int i=0; i<iloscSwiatow; i++) {
			uzywaneSkoczie[(i*iloscSkoczniWSwiecie)+0] = bool.Parse(odszyfruj(PlayerPrefs.GetString(szyfrujKlucz("uzywanaWPucharzeSkoczniaNormalna"+(i+1)))));
			uzywaneSkoczie[(i*iloscSkoczniWSwiecie)+1] = bool.Parse(odszyfruj(PlayerPrefs.GetString(szyfrujKlucz("uzywanaWPucharzeSkoczniaDuza"+(i+1)))));
			uzywaneSkoczie[(i*iloscSkoczniWSwiecie)+2] = bool.Parse(odszyfruj(PlayerPrefs.GetString(szyfrujKlucz("uzywanaWPucharzeSkoczniaMamucia"+(i+1)))));
		}
		return uzywaneSkoczie;
	}
	
	public static void  ustawIDOstatnioUzytejSkoczniPojedynczo(int idSkoczni) {
		PlayerPrefs.SetString(szyfrujKlucz("uzywanaPojedynczoSkocznia"), szyfruj(""+idSkoczni));
		PlayerPrefs.Save();
	}
	
	public static int dajIDSkoczniOstatnioUzytejPojedynczo() {
		return Int32.Parse(odszyfruj(PlayerPrefs.GetString(szyfrujKlucz("uzywanaPojedynczoSkocznia"))));
	}
	
	public static void ustawOstatnioUzywanyPojazd(int nr) {
		// An invalid number is stored as vehicle 1 rather than rejected.
		if(nr<1 || nr>iloscPojazdow) {
			nr = 1;
		}
		
		PlayerPrefs.SetString(szyfrujKlucz("ostatnioUzywanyPojazd"), szyfruj(""+nr));
		PlayerPrefs.Save();
	}
	
	public static int dajOstatnioUzywanyPojazd() {
		int pojazd = Int32.Parse(odszyfruj(PlayerPrefs.GetString(szyfrujKlucz("ostatnioUzywanyPojazd"))));
		// A stored value outside 1..7 is read as vehicle 1.
		if(pojazd<1 || pojazd>iloscPojazdow) {
			return 1;
		}
		return pojazd;
	}
	
	public static void ustawOstatnioGranySwiat(int nr) {
		// An invalid world is stored as world 1.
		if(nr<1 || nr>iloscSwiatow) {
			nr = 1;
		}
		
		PlayerPrefs.SetString(szyfrujKlucz("ostatnioGranySwiat"), szyfruj(""+nr));
		PlayerPrefs.Save();
	}
	 
	public static int dajOstatnioGranySwiat() {
		int swiat = Int32.Parse(odszyfruj(PlayerPrefs.GetString(szyfrujKlucz("ostatnioGranySwiat"))));
		if(swiat<1 || swiat>iloscSwiatow) {
			return 1;
		}
		return swiat;
	}
	
	
	private static string szyfruj(string str, bool szyfrowanieKlucza = false) {
		// Encrypts with DES in ECB mode, which uses no IV. Key names get the userID prefix and
		// zero padding, so a given name and userID always produce the same Base64 text, which lets
		// HasKey and GetString find the key again. Values use PKCS7 padding so odszyfruj can
		// remove it exactly.
		DESCryptoServiceProvider desCryptoServiceProvider = new DESCryptoServiceProvider();
		desCryptoServiceProvider.Key = dajKlucz();
        desCryptoServiceProvider.Mode = CipherMode.ECB;
		if(szyfrowanieKlucza) {
			desCryptoServiceProvider.Padding = PaddingMode.Zeros;
			
			str = userID+str;
			
		} else {
			desCryptoServiceProvider.Padding = PaddingMode.PKCS7;
		}
		byte[] bajty = UTF8Encoding.UTF8.GetBytes(str);
		
		ICryptoTransform encryptor = desCryptoServiceProvider.CreateEncryptor();
		Byte[] wynik = encryptor.TransformFinalBlock(bajty, 0, bajty.Length);
		// Clear releases the provider's resources before the Base64 text is returned.
		desCryptoServiceProvider.Clear();
		return Convert.ToBase64String(wynik, 0, wynik.Length);
	}

	private static string odszyfruj(string str) {
		// Only values come back through here; key names are only compared in encrypted form, so
		// their zero padding never has to be removed.
		byte[] bajty = Convert.FromBase64String(str);
		DESCryptoServiceProvider desCryptoServiceProvider = new DESCryptoServiceProvider();
		desCryptoServiceProvider.Key = dajKlucz();
        desCryptoServiceProvider.Mode = CipherMode.ECB;
		desCryptoServiceProvider.Padding = PaddingMode.PKCS7;
		ICryptoTransform decryptor = desCryptoServiceProvider.CreateDecryptor();
		Byte[] wynik = decryptor.TransformFinalBlock(bajty, 0, bajty.Length);
		desCryptoServiceProvider.Clear();
		return UTF8Encoding.UTF8.GetString(wynik);
	}
	
	private static string szyfrujKlucz(string str) {
		return szyfruj(str, true);
	}
	
	private static byte[] dajKlucz() {
		// Pads the constant on the left with '0' to at least 8 characters, then takes 8 characters
		// starting at its unpadded length minus 8, which for a constant of eight or more
		// characters means its last eight.
		string kluczDo8Znakow = kluczSzyfrujacy.PadLeft(dlugoscKlucza, '0').Substring(kluczSzyfrujacy.Length-dlugoscKlucza, dlugoscKlucza);
		
		return ASCIIEncoding.ASCII.GetBytes(kluczDo8Znakow);
	}
	
	public static string dajNickGracza(int nr){
		// Reads the in-memory cache filled by inicjalizujUstawienia; numbers outside 1..12 give an
		// empty string.
		if(nr<1 || nr>maksymalnaIloscGraczyLudzkich) {
			return string.Empty;
		}
		
		return Zawody.nickiGraczy[nr-1];
	}
	
	public static bool ustawNickGracza(int nr, string nowyNick){
		if(nr<1 || nr>maksymalnaIloscGraczyLudzkich) {
			return false;
		}
		
		if(nowyNick == null || nowyNick.Length==0){
			return false;
		}
		
		// The cache and the stored key are both updated, so dajNickGracza and a later reload
		// agree.
		Zawody.nickiGraczy[nr-1] = nowyNick;
		
		PlayerPrefs.SetString(szyfrujKlucz("Gracz"+nr), szyfruj(nowyNick));
		
		PlayerPrefs.Save();
		
		return true;
	}
	
	//Zwraca cene odblokowania pojazdu o wskazanym numerze
	public static int dajCeneOdblokowaniaPojazdu(int nr){
		// Numbers outside 1..7 fall through the switch and cost 0, the same as vehicle 1.
		int cena = 0;
		
		switch(nr){
		case 1: cena = 0; break;
		case 2: cena = 55000; break;
		case 3: cena = 80000; break;
		case 4: cena = 180000; break;
		case 5: cena = 485000; break;
		case 6: cena = 550000; break;
		case 7: cena = 600000; break;
		}
		
		return cena;
	}
	
	public static int dajCeneSkoczni(int nrSwiata, TypSkoczni ts) {
		
		int cena = 0;
		
		switch(nrSwiata) {
		case 1: cena = 0; break;
		case 2: cena = 40000; break;
		case 3: cena = 60000; break;
		case 4: cena = 110000; break;
		case 5: cena = 150000; break;
		case 6: cena = 300000;break;
		}		
		
		// Large hills cost the world's base price, normal hills 75% and mammoth hills 125%,
		// truncated to int: world 2 gives 30000, 40000 and 50000.
		if(ts == TypSkoczni.normalna) {
			cena = (int) (cena * 0.75f);
		} else if(ts==TypSkoczni.mamucia){
			cena = (int) (cena * 1.25f);
		}
		return cena;
	}

	public static int dajCeneUlepszenia(int nrPojazdu, int pozionCechy, TypCechyPojazdu tc){
		// pozionCechy is the level being reached, and entry [level-1] is the cost of reaching it,
		// so level 1 costs nothing; vehicle 1 drive to level 3 costs 800. Levels outside 1..10
		// index past the array, while vehicles outside 1..7 return 0.
		int cena = 0;
		
		if(nrPojazdu == 1){//pojazd1
			if(tc == TypCechyPojazdu.naped){
				int[] ceny = {0, 400, 800, 1200, 2000, 2900, 4000, 8000, 16000, 32000};
				cena = ceny[pozionCechy-1];
			} else if(tc == TypCechyPojazdu.silaDopalacza){
				int[] ceny = {0, 800, 1500, 3000, 7000, 15000, 30000, 60000, 120000, 240000};
				cena = ceny[pozionCechy-1];
			} else if(tc == TypCechyPojazdu.czasDopalacza){
				int[] ceny = {0, 400, 900, 1400, 2500, 5000, 10000, 20000, 40000, 80000};
				cena = ceny[pozionCechy-1];
			} else if(tc == TypCechyPojazdu.modyfikatorSilyNosnej){
				int[] ceny = {0, 500, 1000, 1900, 3500, 6800, 13600, 27200, 54400, 108800};
				cena = ceny[pozionCechy-1];
			}
		}
		
		if(nrPojazdu == 2){//pojazd2
			if(tc == TypCechyPojazdu.naped){
				int[] ceny = {0, 600, 1600, 3100, 6000, 12000, 24000, 48000, 93200, 186400}; 
				cena = ceny[pozionCechy-1];
			} else if(tc == TypCechyPojazdu.silaDopalacza){
				int[] ceny = {0, 1200, 2400, 3100, 6300, 12700, 25500, 51000, 102500, 211400};
				cena = ceny[pozionCechy-1];
			} else if(tc == TypCechyPojazdu.czasDopalacza){
				int[] ceny = {0, 550, 1100, 2400, 3900, 7750, 15650, 31900, 64800, 123750}; 
				cena = ceny[pozionCechy-1];
			} else if(tc == TypCechyPojazdu.modyfikatorSilyNosnej){
				int[] ceny = {0, 950, 1930, 3160, 6320, 12640, 25280, 50560, 101120, 202240}; 
				cena = ceny[pozionCechy-1];
			}			
		
		}
		
		
		if(nrPojazdu == 3){//pojazd3
			if(tc == TypCechyPojazdu.naped){
				int[] ceny = {0, 550, 1500, 2850, 5700, 11400, 22800, 45600, 91200, 182400}; 
				cena = ceny[pozionCechy-1];
			} else if(tc == TypCechyPojazdu.silaDopalacza){
				int[] ceny = {0, 1100, 2150, 3100, 6200, 12430, 24860, 49720, 99440, 198880}; 
				cena = ceny[pozionCechy-1];
			} else if(tc == TypCechyPojazdu.czasDopalacza){
				int[] ceny = {0, 495, 995, 1990, 3980, 7960, 15920, 31840, 63680, 127360};
				cena = ceny[pozionCechy-1];
			} else if(tc == TypCechyPojazdu.modyfikatorSilyNosnej){
				int[] ceny = {0, 930, 1860, 3720, 7440, 14880, 29760, 59520, 119040, 238080}; 
				cena = ceny[pozionCechy-1];
			}			
		
		}
		
		
		if(nrPojazdu == 4){//pojazd4
			if(tc == TypCechyPojazdu.naped){
				int[] ceny = {0, 640, 1480, 2920, 5840, 11680, 23360, 47720, 95440, 190880}; 
				cena = ceny[pozionCechy-1];
			} else if(tc == TypCechyPojazdu.silaDopalacza){
				int[] ceny = {0, 1360, 2720, 5440, 10880, 21760, 43520, 87040, 174080, 348160}; 
				cena = ceny[pozionCechy-1];
			} else if(tc == TypCechyPojazdu.czasDopalacza){
				int[] ceny = {0, 950, 1890, 3160, 6320, 12640, 25280, 50560, 101120, 202240}; 
				cena = ceny[pozionCechy-1];
			} else if(tc == TypCechyPojazdu.modyfikatorSilyNosnej){
				int[] ceny = {0, 1140, 2380, 4860, 9720, 19440, 38880, 77760, 155520, 291640}; 
				cena = ceny[pozionCechy-1];
			}			
		
		}
		
		
		if(nrPojazdu == 5){//pojazd5
			if(tc == TypCechyPojazdu.naped){
				int[] ceny = {0, 1120, 2480, 4960, 9920, 19840, 39680, 79360, 158720, 317440}; 
				cena = ceny[pozionCechy-1];
			} else if(tc == TypCechyPojazdu.silaDopalacza){
				int[] ceny = {0, 2360, 3730, 7460, 14920, 29840, 59680, 119360, 238720, 477440}; 
				cena = ceny[pozionCechy-1];
			} else if(tc == TypCechyPojazdu.czasDopalacza){
				int[] ceny = {0, 1740, 2980, 5860, 11720, 23440, 46880, 93760, 187520, 375040}; 
				cena = ceny[pozionCechy-1];
			} else if(tc == TypCechyPojazdu.modyfikatorSilyNosnej){
				int[] ceny = {0, 2050, 3380, 6660, 13320, 26640, 53280, 106560, 213120, 426240};
				cena = ceny[pozionCechy-1];
			}			
		}
		
		if(nrPojazdu == 6){//pojazd6
			if(tc == TypCechyPojazdu.naped){
				int[] ceny = {0, 1050, 2080, 4160, 8320, 16640, 33280, 66560, 133120, 266240}; 
				cena = ceny[pozionCechy-1];
			} else if(tc == TypCechyPojazdu.silaDopalacza){
				int[] ceny = {0, 2140, 3580, 7160, 14320, 28640, 57280, 114560, 229120, 458240}; 
				cena = ceny[pozionCechy-1];
			} else if(tc == TypCechyPojazdu.czasDopalacza){
				int[] ceny = {0, 1595, 2890, 5780, 11560, 23120, 46240, 92480, 184960, 369920}; 
				cena = ceny[pozionCechy-1];
			} else if(tc == TypCechyPojazdu.modyfikatorSilyNosnej){
				int[] ceny = {0, 1867, 3134, 6268, 12536, 25072, 50144, 100288, 200576, 401152}; 
				cena = ceny[pozionCechy-1];
			}			
		}
		
		if(nrPojazdu == 7){//pojazd7
			if(tc == TypCechyPojazdu.naped){
				int[] ceny = {0, 1540, 2980, 5960, 11920, 23840, 47680, 95360, 190720, 381440}; 
				cena = ceny[pozionCechy-1];
			} else if(tc == TypCechyPojazdu.silaDopalacza){
				int[] ceny = {0, 3460, 6920, 13840, 27680, 55360, 110720, 221440, 442880, 885760}; 
				cena = ceny[pozionCechy-1];
			} else if(tc == TypCechyPojazdu.czasDopalacza){
				int[] ceny = {0, 2500, 4780, 9560, 19120, 38240, 76480, 152960, 305920, 611840}; 
				cena = ceny[pozionCechy-1];
			} else if(tc == TypCechyPojazdu.modyfikatorSilyNosnej){
				int[] ceny = {0, 2980, 5760, 11520, 23040, 46080, 92160, 184320, 368640, 737280};
				cena = ceny[pozionCechy-1];
			}			
		}
		
		return cena;
	}
		
	//Pobiera maksymalna liczbe poziomow dla cechy danego pojazdu
	public static int dajMaksymalnyPoziomUlepszenia(int nrPojazdu, TypCechyPojazdu tc){
		// Every trait has 10 levels regardless of nrPojazdu, matching the ten-entry price arrays
		// in dajCeneUlepszenia.
		int maksymalnyPoziom = 0;
		
		
		switch(tc){
		case TypCechyPojazdu.naped:
			maksymalnyPoziom = 10;
			break;
		case TypCechyPojazdu.silaDopalacza:
			maksymalnyPoziom = 10;
			break;
		case TypCechyPojazdu.czasDopalacza:
			maksymalnyPoziom = 10;
			break;
		case TypCechyPojazdu.modyfikatorSilyNosnej:
			maksymalnyPoziom = 10;
			break;
		}
		
		return maksymalnyPoziom;
	}
	
	
	public static float dajWartoscCechy(int nrPojazdu, TypCechyPojazdu tc) {
		// Each trait grows linearly with its stored level. Vehicle 1 drive at level 3 gives
		// 40+3*10 = 70, and vehicle 2 boost at level 2 gives 2200+2*160 = 2520.
		float wartoscCechy = 0f;
		int poziom = dajPoziomCechyPojazdu(nrPojazdu, tc);
			
		
		if(nrPojazdu == 1){//pojazd1
			if(tc == TypCechyPojazdu.naped){
				wartoscCechy = 40+poziom*10;
			} else if(tc == TypCechyPojazdu.silaDopalacza){
				wartoscCechy = 1900+poziom*100;
			} else if(tc == TypCechyPojazdu.czasDopalacza){
				wartoscCechy = 40+(poziom*10);
			} else if(tc == TypCechyPojazdu.modyfikatorSilyNosnej){
				wartoscCechy = 1.2f+(poziom*0.05f);
			}
		} else if(nrPojazdu == 2){//pojazd2
			if(tc == TypCechyPojazdu.naped){
				wartoscCechy = 60+(poziom*20);
			} else if(tc == TypCechyPojazdu.silaDopalacza){
				wartoscCechy = 2200+(poziom*160);
			} else if(tc == TypCechyPojazdu.czasDopalacza){
				wartoscCechy = 40+(poziom*10);
			} else if(tc == TypCechyPojazdu.modyfikatorSilyNosnej){
				wartoscCechy = 1.2f+(poziom*0.051f);
			}
		} else if(nrPojazdu == 3){//pojazd3
			if(tc == TypCechyPojazdu.naped){
				wartoscCechy = 40+(poziom*10);
			} else if(tc == TypCechyPojazdu.silaDopalacza){
				wartoscCechy = 1800+(poziom*90);
			} else if(tc == TypCechyPojazdu.czasDopalacza){
				wartoscCechy = 40+(poziom*10);
			} else if(tc == TypCechyPojazdu.modyfikatorSilyNosnej){
				wartoscCechy = 1.2f+(poziom*0.0501f);
			}
		} else if(nrPojazdu == 4){//pojazd4
			if(tc == TypCechyPojazdu.naped){
				wartoscCechy = 40+(poziom*10);
			} else if(tc == TypCechyPojazdu.silaDopalacza){
				wartoscCechy = 1800+(poziom*90);
			} else if(tc == TypCechyPojazdu.czasDopalacza){
				wartoscCechy = 40+(poziom*10);
			} else if(tc == TypCechyPojazdu.modyfikatorSilyNosnej){
				wartoscCechy = 1.2f+(poziom*0.05020f);
			}
		} else if(nrPojazdu == 5){//pojazd5
			if(tc == TypCechyPojazdu.naped){
				wartoscCechy = 40+(poziom*10);
			} else if(tc == TypCechyPojazdu.silaDopalacza){
				wartoscCechy = 1900+(poziom*100);
			} else if(tc == TypCechyPojazdu.czasDopalacza){
				wartoscCechy = 40+(poziom*10);
			} else if(tc == TypCechyPojazdu.modyfikatorSilyNosnej){
				wartoscCechy = 1.2f+(poziom*0.05f);
			}
		} else if(nrPojazdu == 6){//pojazd6
			if(tc == TypCechyPojazdu.naped){
				wartoscCechy = 40+(poziom*10);
			} else if(tc == TypCechyPojazdu.silaDopalacza){
				wartoscCechy = 1600+(poziom*75);
			} else if(tc == TypCechyPojazdu.czasDopalacza){
				wartoscCechy = 40+(poziom*10);
			} else if(tc == TypCechyPojazdu.modyfikatorSilyNosnej){
				wartoscCechy = 1.2f+(poziom*0.053f);
			}
		} else if(nrPojazdu == 7){//pojazd7
			if(tc == TypCechyPojazdu.naped){
				wartoscCechy = 60+(poziom*20);
			} else if(tc == TypCechyPojazdu.silaDopalacza){
				wartoscCechy = 2200+(poziom*165);
			} else if(tc == TypCechyPojazdu.czasDopalacza){
				wartoscCechy = 40+(poziom*10);		
			} else if(tc == TypCechyPojazdu.modyfikatorSilyNosnej){
				wartoscCechy = 1.2f+(poziom*0.06300f);
			}
		} else {
			// Unknown vehicle numbers land here, and because dajPoziomCechyPojazdu reports level 1
			// for them, drive comes out as 50.
			if(tc == TypCechyPojazdu.naped){
				wartoscCechy = 40+poziom*10;
			} else if(tc == TypCechyPojazdu.silaDopalacza){
				wartoscCechy = 1900+poziom*100;
			} else if(tc == TypCechyPojazdu.czasDopalacza){
				wartoscCechy = 40+(poziom*10);
			} else if(tc == TypCechyPojazdu.modyfikatorSilyNosnej){
				wartoscCechy = 1.2f+(poziom*0.05f);
			}
		}
		
		return wartoscCechy;
	}
	
	
	
	private static long obliczPosiadanyMajatek() {
		// Adds up the cash, the price of every unlocked hill and vehicle, and the cost of each
		// upgrade level above 1. World 1 hills and vehicle 1 add nothing because their prices are
		// 0.
		long result = dajIloscKasy();
		for(int i = 1; i<= iloscSwiatow; i++) {
			if(czySkoczniaJestOdblokowana(i,TypSkoczni.normalna)) {
				result += dajCeneSkoczni(i,TypSkoczni.normalna);
			}
			
			if(czySkoczniaJestOdblokowana(i,TypSkoczni.duza)) {
				result += dajCeneSkoczni(i,TypSkoczni.duza);
			}
			
			if(czySkoczniaJestOdblokowana(i,TypSkoczni.mamucia)) {
				result += dajCeneSkoczni(i,TypSkoczni.mamucia);
			}
		}
		
		for(int i = 1; i<= iloscPojazdow; i++) {
			if(czyPojazdJestOdblokowany(i)) {
				result += dajCeneOdblokowaniaPojazdu(i);
		
				int poziomCechy = dajPoziomCechyPojazdu(i, TypCechyPojazdu.naped);
				// j counts down from the current level to 2, adding the cost of each step: vehicle
				// 1 drive at level 3 adds 800 + 400 = 1200.
				for(int j=poziomCechy; j>1; j--) {
					result += dajCeneUlepszenia(i, j, TypCechyPojazdu.naped);
				}
		
				poziomCechy = dajPoziomCechyPojazdu(i, TypCechyPojazdu.silaDopalacza);
				for(int j=poziomCechy; j>1; j--) {
					result += dajCeneUlepszenia(i, j, TypCechyPojazdu.silaDopalacza);
				}
		
				poziomCechy = dajPoziomCechyPojazdu(i, TypCechyPojazdu.czasDopalacza);
				for(int j=poziomCechy; j>1; j--) {
					result += dajCeneUlepszenia(i, j, TypCechyPojazdu.czasDopalacza);
				}		
		
				poziomCechy = dajPoziomCechyPojazdu(i, TypCechyPojazdu.modyfikatorSilyNosnej);
				for(int j=poziomCechy; j>1; j--) {
					result += dajCeneUlepszenia(i, j, TypCechyPojazdu.modyfikatorSilyNosnej);
				}
			}
		}
		
		return result;
	}

}
