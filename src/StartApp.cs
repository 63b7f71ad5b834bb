using UnityEngine;
using System.Collections;
using Soomla.Store;

public class StartApp : MonoBehaviour {
	public static bool zaladowane = false;
	private Texture2D gui1, gui2, pojazdy, ziemia1, ziemia2, ziemia3, ziemia4;

	// Use this for initialization
	void Start () {
		StartApp.zaladowane = false;
		if (!DaneGlobalne.czyZainicjalizowanoUstawienia())
		{
			DaneGlobalne.inicjalizujUstawienia();
		}

		gui2 = (Texture2D)Resources.Load("GUI2", typeof(Texture2D));
		pojazdy = (Texture2D)Resources.Load("VehicleSheet", typeof(Texture2D));
		gui1 = (Texture2D)Resources.Load("GUI1", typeof(Texture2D));
		
		ziemia1 = (Texture2D)Resources.Load("Tekstury Ziemi/01ziemia01", typeof(Texture2D));
		ziemia2 = (Texture2D)Resources.Load("Tekstury Ziemi/01ziemia02", typeof(Texture2D));	
		ziemia3 = (Texture2D)Resources.Load("Tekstury Ziemi/01ziemia03", typeof(Texture2D));
		ziemia4 = (Texture2D)Resources.Load("Tekstury Ziemi/01ziemia04", typeof(Texture2D));
		
		//sklep z pakietami monet gry; zakup na rynku dopisuje monety
		SoomlaStore.Initialize(new WirtualnaEkonomiaStoreAssets());
		StoreEvents.OnMarketPurchase += DaneGlobalne.zakupionoMonetyWSklepie;

		StartCoroutine("czekajNaZaladowanie");

		#if UNITY_WEBPLAYER
		Kongregate kongregateAPI = Kongregate.instance;
		#endif
	}

	private bool zaladowaneAPI = true;

	void OnGUI() {
		Rect tempRect = new Rect(-2, -2, 1, 1);
		GUI.DrawTexture(tempRect, gui2);
		GUI.DrawTexture(tempRect, pojazdy);
		GUI.DrawTexture(tempRect, gui1);
		GUI.DrawTexture(tempRect, ziemia1);
		GUI.DrawTexture(tempRect, ziemia2);
		GUI.DrawTexture(tempRect, ziemia3);
		GUI.DrawTexture(tempRect, ziemia4);
	}

	IEnumerator czekajNaZaladowanie() {
		MenuMenager.panelDoZaladowania = TypPanelu.glowny;

		#if UNITY_WEBPLAYER
		yield return new WaitForSeconds(1.3f);
		while (!StartApp.zaladowane || !zaladowaneAPI) {
			zaladowaneAPI = Kongregate.isConnected;
			yield return new WaitForEndOfFrame();
		}
		Kongregate.SubmitStat("initialized", 1);

		
		if(int.Parse(Kongregate.userId) != 0){
			Debug.Log("Uzytkownik od razu jest zalogowany");
		}else{
			Debug.Log("Uzytkownik nie jest zalogowany - wyswietlanie propozycji logowania");
			MenuMenager.panelDoZaladowania = TypPanelu.kongregateLogin;
		}

		LoadingPanel.nazwaScenyDoWczytania = "NGUI Menu";
		Application.LoadLevel("Loading Scene");
		#else
		yield return new WaitForSeconds(2);
		Application.LoadLevel("NGUI Menu");
		#endif
	}
}
