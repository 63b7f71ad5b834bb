/*
 * Okienko popup: naglowek, tresc i dwa przyciski z napisami. Wywolujacy ustawia teksty na
 * prefabrykancie, kopiuje go przez NGUITools.AddChild i podaje delegata przez SetClickDelegate.
 * Przycisk zamyka okienko i przekazuje delegatowi SUBMIT albo CANCEL.
 */
using UnityEngine;

public class UIPopup : MonoBehaviour {

	public UILabel naglowekLabel;
	public UILabel trescLabel;
	public UILabel submitLabel;
	public UILabel cancelLabel;

	public GameObject przyciskSubmit;
	public GameObject przyciskCancel;

	public string naglowekText;
	public string trescText;
	public string submitText;
	//okienko zakupow nie dostaje tego napisu - zostaje napis z prefabrykantu
	public string cancelText;

	private ClickDelegate delegatKlikniecia;

	void Start () {
		naglowekLabel.text = naglowekText;
		trescLabel.text = trescText;
		submitLabel.text = submitText;
		if(!string.IsNullOrEmpty(cancelText)) {
			cancelLabel.text = cancelText;
		}

		UIEventListener.Get(przyciskSubmit).onClick += uzytoPrzyciskuSubmit;
		UIEventListener.Get(przyciskCancel).onClick += uzytoPrzyciskuCancel;
	}

	public void SetClickDelegate(ClickDelegate delegat) {
		delegatKlikniecia = delegat;
	}

	private void uzytoPrzyciskuSubmit(GameObject sender) {
		zamknij(UIPopupState.SUBMIT);
	}

	private void uzytoPrzyciskuCancel(GameObject sender) {
		zamknij(UIPopupState.CANCEL);
	}

	private void zamknij(UIPopupState stan) {
		Destroy(gameObject);
		if(delegatKlikniecia != null) {
			delegatKlikniecia(stan);
		}
	}
}
