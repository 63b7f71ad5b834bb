using UnityEngine;

/// <summary>
/// Skrypt zmieniający czas animacji każdej trawy dla danego komponentu, tak, aby nie wszystkie animacje trawy zaczynały się tym samym czasem, co dawało lepszy efekt. Trawy z różnymi czasami animacji wyglądają ciekawiej niż gdyby były zsynchronizowane.
/// </summary>
public class LosowyCzasAnimacji : MonoBehaviour 
{

	// Use this for initialization
	void Start () 
	{
	    animation["Ruch Trawy"].time = UnityEngine.Random.Range(0f, animation["Ruch Trawy"].length);
	}
}
