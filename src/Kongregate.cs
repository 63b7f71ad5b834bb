/*
 * Most gry do API Kongregate na stronie z web playerem. Obiekt tworzony przy pierwszym uzyciu
 * przetrwa zmiany scen; strona odpowiada wiadomosciami (SendMessage) do tego obiektu.
 * Zalogowany uzytkownik przelacza ustawienia na swoje konto, a monety kupione w Kongregate
 * sa dopisywane raz na kazda transakcje.
 */
using UnityEngine;
using System.Collections;
using Soomla.Store;

public class Kongregate : MonoBehaviour {

	private static Kongregate _instance;

	//"0" to gosc, dopoki strona nie poda zalogowanego uzytkownika
	public static string userId = DaneGlobalne.IDWTrybieGoscinnym;
	public static bool isConnected = false;

	//lista identyfikatorow kupionych przedmiotow; null dopoki strona nie odpowie
	private string kupionePrzedmioty;

	public static Kongregate instance {
		get {
			if(_instance == null) {
				GameObject obiekt = new GameObject("KongregateAPI");
				DontDestroyOnLoad(obiekt);
				_instance = obiekt.AddComponent<Kongregate>();
			}
			return _instance;
		}
	}

	void Start () {
		Application.ExternalEval("if(typeof(kongregateUnitySupport) != 'undefined'){ kongregateUnitySupport.initAPI('" + gameObject.name + "', 'OnKongregateAPILoaded'); }");
	}

	void OnKongregateAPILoaded(string daneUzytkownika) {
		isConnected = true;
		Application.ExternalEval("kongregate.services.addEventListener('login', function(){ var s = kongregate.services; kongregateUnitySupport.getUnityObject().SendMessage('" + gameObject.name + "', 'OnKongregateUserSignedIn', s.getUserId() + '|' + s.getUsername() + '|' + s.getGameAuthToken()); });");
		OnKongregateUserSignedIn(daneUzytkownika);
	}

	//dane uzytkownika: "id|nazwa|token"
	void OnKongregateUserSignedIn(string daneUzytkownika) {
		string id = daneUzytkownika.Split('|')[0];
		if(id == DaneGlobalne.IDWTrybieGoscinnym) {
			return;
		}
		userId = id;
		DaneGlobalne.zaladujDaneObecnegoUzytkownika(userId);
	}

	public static void SubmitStat(string nazwa, int wartosc) {
		if(isConnected) {
			Application.ExternalCall("kongregate.stats.submit", nazwa, wartosc);
		}
	}

	public static void ShowSignIn() {
		if(isConnected) {
			Application.ExternalCall("kongregate.services.showSignInBox");
		}
	}

	IEnumerator zaktualizujBilansZakupionychMonetWKong() {
		kupionePrzedmioty = null;
		Application.ExternalEval("kongregate.mtx.requestUserItemList(null, function(wynik){ var lista = wynik.success ? wynik.data.map(function(p){ return p.identifier; }).join(',') : ''; kongregateUnitySupport.getUnityObject().SendMessage('" + gameObject.name + "', 'OnUserItems', lista); });");

		while(kupionePrzedmioty == null) {
			yield return null;
		}

		string[] przedmioty = kupionePrzedmioty.Split(',');
		VirtualCurrencyPack[] pakiety = new WirtualnaEkonomiaStoreAssets().GetCurrencyPacks();

		//pakiety sa w kolejnosci od tier 1 do tier 8
		for(int tier = 1; tier <= pakiety.Length; tier++) {
			VirtualCurrencyPack pakiet = pakiety[tier-1];
			int iloscTransakcji = 0;
			foreach(string przedmiot in przedmioty) {
				if(przedmiot == pakiet.ItemId) {
					iloscTransakcji++;
				}
			}

			int zaliczoneTransakcje = DaneGlobalne.dajIloscTransakcjiDlaTier(tier);
			if(iloscTransakcji > zaliczoneTransakcje) {
				DaneGlobalne.dodajKase((iloscTransakcji - zaliczoneTransakcje) * pakiet.CurrencyAmount);
				DaneGlobalne.ustawIloscTransakcjiDlaTier(tier, iloscTransakcji);
			}
		}
	}

	void OnUserItems(string lista) {
		kupionePrzedmioty = lista;
	}
}
