/*
 * Lays out store link buttons in a grid fitted to the screen aspect ratio and opens a store page
 * when one is clicked. Start hides the links at or past the display count and hooks clicks on the
 * rest. The click handler matches the sender against each link's child button and appends the id
 * stored at that index to a fixed prefix. ustawParametryOdnosnika fills that id and the link's
 * sprite, and needs Start to have sized the id array first.
 */
using UnityEngine;

public class SklepZenlelix : MonoBehaviour {
	public UIRoot root;
	public GameObject[] odnosnikiSklepowe;
	private string[] idikiWSklepach;
	public UIGrid grid;
	public UILabel naglowekLabel;

	// Use this for initialization
	void Start () {
		idikiWSklepach = new string[odnosnikiSklepowe.Length];

		float ratio = (float)Screen.width/Screen.height;
		
		float height = root.activeHeight;
		float width = height * ratio;
		
		Vector3 pos = naglowekLabel.transform.localPosition;
		// The header drops by 5% of the virtual width: height 640 at ratio 1.5 gives width 960 and
		// y -48.
		pos.y = -(int)(width * 0.05f);
		naglowekLabel.transform.localPosition = pos;

		int iloscOdnosnikowDoWyswietlenia = 0;

		for(int i = 0; i < odnosnikiSklepowe.Length; i++) {
			if (i < iloscOdnosnikowDoWyswietlenia) {
				UIButton przycisk = odnosnikiSklepowe[i].GetComponentInChildren(typeof(UIButton)) as UIButton;
				UIEventListener.Get(przycisk.gameObject).onClick += uzytoOdnosnika;
			} else {
				odnosnikiSklepowe[i].SetActive(false);
			}
		}

		// Ratio 1.25 leaves x unchanged, while ratio 1.75 with x -200 moves it to -250; the cell
		// width then follows |x|.
		float modyfikatorSzerokosci = ratio - 1.25f;
		modyfikatorSzerokosci /= 2;
		modyfikatorSzerokosci *= grid.transform.localPosition.x;
		Vector3 gridPos = grid.transform.localPosition;
		gridPos.x += modyfikatorSzerokosci;
		if (iloscOdnosnikowDoWyswietlenia < 7) {
			gridPos.y = 125.0f;
		}
		grid.transform.localPosition = gridPos;
		grid.cellWidth = Mathf.Abs(gridPos.x);
		grid.Reposition();
	}

	private void uzytoOdnosnika(GameObject sender) {
		string adres = "http://itunes.apple.com/app/id";
		for (int i = 0; i < odnosnikiSklepowe.Length; i++) {
			UIButton przycisk = odnosnikiSklepowe[i].GetComponentInChildren(typeof(UIButton)) as UIButton;
			if (sender == przycisk.gameObject) {
				adres += idikiWSklepach[i];
				Debug.Log(adres);							
				Application.OpenURL(adres);
				break;
			}
		}
	}

	private void ustawParametryOdnosnika(int idOdnosnika, string idSklepowe, string idGrafiki) {
		this.idikiWSklepach[idOdnosnika] = idSklepowe;
		UISprite sprita = odnosnikiSklepowe[idOdnosnika].GetComponentInChildren(typeof(UISprite)) as UISprite;
		sprita.spriteName = idGrafiki;
	}
}
