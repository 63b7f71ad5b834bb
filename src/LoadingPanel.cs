using UnityEngine;

//skrypt sceny ladowania - wczytuje scene, ktorej nazwe ustawiono przed przejsciem do "Loading Scene"
public class LoadingPanel : MonoBehaviour {

	public static string nazwaScenyDoWczytania;

	void Start () {
		Application.LoadLevel(nazwaScenyDoWczytania);
	}
}
