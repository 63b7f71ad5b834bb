/*
 * Panel sklepu: jeden wiersz na pakiet monet ze sklepu Soomla (ilosc monet, cena, przycisk kupna).
 * Przycisk kupuje pakiet przez sklep; monety dopisuje DaneGlobalne.zakupionoMonetyWSklepie.
 */
using UnityEngine;
using System.Collections.Generic;
using Soomla.Store;

public class Sklep : MonoBehaviour {

	public ElementListyWSklepie[] elementyListy;

	//panele sklepu, ktore znikaja i pojawiaja sie razem z nim
	public UIPanel[] panelePodrzedne;

	private List<VirtualCurrencyPack> pakietyMonet;

	void Start () {
		pakietyMonet = StoreInfo.GetVirtualCurrencyPacks();

		for(int i = 0; i < elementyListy.Length; i++) {
			PurchaseWithMarket zakup = (PurchaseWithMarket)pakietyMonet[i].PurchaseType;
			elementyListy[i].iloscMonetLabel.text = pakietyMonet[i].Name;
			elementyListy[i].cenaLabel.text = zakup.MarketItem.Price.ToString();
			UIEventListener.Get(elementyListy[i].przycisk.gameObject).onClick += kupPakiet;
		}
	}

	private void kupPakiet(GameObject sender) {
		for(int i = 0; i < elementyListy.Length; i++) {
			if(elementyListy[i].przycisk.gameObject == sender) {
				StoreInventory.BuyItem(pakietyMonet[i].ItemId);
				break;
			}
		}
	}

	public UIPanel[] dajPaneleDoAnimacji() {
		return panelePodrzedne;
	}
}
