/*
 * Lays out the main menu once at startup from the screen's aspect ratio and the UI root's active
 * height, then wires each button's click to a handler. Each element is placed relative to results
 * computed before it, so the order of steps in Start matters. Handlers hand panel loads and popups
 * to the menu manager, or open social pages in the hosting browser window.
 */
using System;
using UnityEngine;

public class PanelGlowny : MonoBehaviour
{
	public UIRoot root;
	public MenuMenager menuMenager;

	public GameObject logo;
	public GameObject logoNapis1;
	public GameObject logoNapis2;
	public GameObject pasekGorny;
	public GameObject przyciskTrybuSingle;
	public GameObject przyciskTrybuMulti;
	public GameObject przyciskHelp;
	public GameObject przyciskFair;
	public GameObject przyciskFacebook;
	public GameObject przyciskTwitter;
	public GameObject przyciskZenlelix;

	/// <summary>
	/// Set true only at the end of Start, and no shown code clears it, so it stays true for the
	/// rest of the run once this panel has appeared.
	/// </summary>
	private static bool _pokazanoPanelGlowny = false;
	public static bool pokazanoPanelGlowny { get { return _pokazanoPanelGlowny; } }

	void Start ()
	{
		// width is the virtual width: for example, 1280x720 with activeHeight 720 gives height 720
		// and width 1280.
		float ratio = (float)Screen.width / Screen.height;
		float height = root.activeHeight; 
		float width = height * ratio;

		// force strip params
		Vector3 logoScale = logo.transform.localScale;
		Vector3 logoPos = logo.transform.localPosition;
		Vector3 pasekScale = pasekGorny.transform.localScale;
		Vector3 pasekPos = pasekGorny.transform.localPosition;

		pasekScale.y = width/9.6f;
		pasekScale.x = width;
		// Wider screens get a taller logo and a different strip offset. At ratio 1.78 the first
		// branch runs: logo height 288, strip height 1280/9.6 ≈ 133.3, offset 144 − 62.0 ≈ 82.0,
		// and logo width 288·2.28 ≈ 656.6.
		if (ratio > 1.428f) {
			logoScale.y = height*0.4f;
			pasekPos.y = logoScale.y/2f - pasekScale.y/2.15f;
		} else if (ratio > 1.325f) {
			logoScale.y = height*0.35f;
			pasekPos.y = logoScale.y/2f - pasekScale.y/2.4f;
		} else {
			logoScale.y = height*0.31f;
			pasekPos.y = logoScale.y/2f - pasekScale.y/3f;
		}
		logoScale.x = logoScale.y*2.28f;
		logoPos.x = 0;
		logoPos.y = -(height*0.008125f);

		// set
		logo.transform.localScale = logoScale;
		logo.transform.localPosition = logoPos;

		// logo zenlelix
		Vector3 napisScale = logoScale;
		napisScale.y *= 0.143f;
		napisScale.x = napisScale.y*4.292f;
		Vector3 napisPos = logoPos;
		napisPos.y -= logoScale.y*0.045f;
		logoNapis1.transform.localScale = napisScale;
		logoNapis1.transform.localPosition = napisPos;

		// logo team
		napisScale.y = logoScale.y*0.149f;
		napisScale.x = napisScale.y*6.38f;
		logoNapis2.transform.localScale = napisScale;
		napisPos.y = logoPos.y - logoScale.y*0.394f;
		logoNapis2.transform.localPosition = napisPos;

		// pasek górny
		pasekPos.x = 0;
		pasekPos.y = -pasekPos.y;
		pasekGorny.transform.localScale = pasekScale;
		pasekGorny.transform.localPosition = pasekPos;

		// single/multi
		float wysokoscPrzyciskowGlownych = height/7.2f;
		Vector3 przyciskPos = przyciskTrybuSingle.transform.localPosition;
		// The single button sits just under the logo's bottom edge, and multi goes 1.125 button
		// heights lower; in the example that is 360 − 5.85 − 288 − 15 ≈ 51.2, and multi ≈ −61.4.
		przyciskPos.y = height/2f + logoPos.y - logoScale.y - wysokoscPrzyciskowGlownych*0.15f;
		przyciskTrybuSingle.transform.localPosition = przyciskPos;
		UIEventListener.Get(przyciskTrybuSingle).onClick += wybranoSingle;
		przyciskPos.y -= wysokoscPrzyciskowGlownych*1.125f;
		przyciskTrybuMulti.transform.localPosition = przyciskPos;
		UIEventListener.Get(przyciskTrybuMulti).onClick += wybranoMulti;

		// help...
		float wielkoscPrzyciskuPomocyOdMenuGlownego = wysokoscPrzyciskowGlownych*0.93f;
		float odstepPrzyciskow = width/6f;
		// Slot spacing starts at a sixth of the virtual width and widens by 1.25 after the first
		// slot, giving x ≈ −533, −267, 0, 267 and 533 at width 1280, a row symmetric about the
		// centre, with y ≈ −270 near the bottom.
		przyciskPos.x = odstepPrzyciskow/2f - width/2f;
		przyciskPos.y = height*.06f - height/2f + wielkoscPrzyciskuPomocyOdMenuGlownego/2f;
		przyciskHelp.transform.localPosition = przyciskPos;
		UIEventListener.Get(przyciskHelp).onClick += wybranoHelp;
		odstepPrzyciskow *= 1.25f;
		przyciskPos.x += odstepPrzyciskow;
		przyciskFair.transform.localPosition = przyciskPos;
		UIEventListener.Get(przyciskFair).onClick += wybranoFair;
		przyciskPos.x = 0;
		przyciskFacebook.transform.localPosition = przyciskPos;
		UIEventListener.Get(przyciskFacebook).onClick += wybranoFacebook;
		przyciskPos.x += odstepPrzyciskow;
		przyciskTwitter.transform.localPosition = przyciskPos;
		UIEventListener.Get(przyciskTwitter).onClick += wybranoTwitter;
		przyciskPos.x += odstepPrzyciskow;
		przyciskZenlelix.transform.localPosition = przyciskPos;
		UIEventListener.Get(przyciskZenlelix).onClick += wybranoZenlelix;

		// po to, żeby tweenAlhpa anime po kolei
		przyciskZenlelix.SetActive(false);
		przyciskFacebook.SetActive(false);
		przyciskTwitter.SetActive(false);
		przyciskFair.transform.position = przyciskZenlelix.transform.position;

		// to analogiczne jak w powerupie
		_pokazanoPanelGlowny = true;
	}

	private void wybranoSingle(GameObject sender)
	{
		Debug.Log("wybrano Single");
		// Only this and help load panels; multi and fair just show an OK popup.
		menuMenager.zaladujPanel(TypPanelu.wyborPojazdow);
	}

	private void wybranoMulti(GameObject sender)
	{
		Debug.Log("wybrano Multi");
		menuMenager.wyswietlPopUpKomunikatu("Multiplayer", "Available soon... We are working on it ;-)", "OK");
	}
	
	private void wybranoHelp(GameObject sender)
	{
		Debug.Log("wybrano Help");
		menuMenager.zaladujPanel(TypPanelu.help);
	}
	
	private void wybranoFair(GameObject sender)
	{
		Debug.Log("wybrano Fair");
		menuMenager.wyswietlPopUpKomunikatu("Fair in-App", "\"Fair in App\" it is an idea which we would like to popularize by our project. We don't want to use \"in App\" systems to draw up our users for payments into infinity. We think that the sum of all payments shouldn't cross the price of similar paid app. As you play you could get virtual coins for every jump and then exchange them for the new vehicles and hills. We believe that collecting coins makes payments unnecessary, all of the payments are rather voluntary and serve as a support for our project.", "OK");
	}
	
	private void wybranoFacebook(GameObject sender)
	{
		Debug.Log("wybrano Facebook");
		// ExternalEval runs this JavaScript in the page hosting the player, so opening the new
		// window depends on a browser host.
		Application.ExternalEval("window.open('http://www.facebook.com/ZenlelixTeam/','Zenlelix Team Facebook')");
	}
	
	private void wybranoTwitter(GameObject sender)
	{
		Debug.Log("wybrano Twitter");
		Application.ExternalEval("window.open('http://twitter.com/ZenlelixTeam/','Zenlelix Team Twitter')");
	}
	
	private void wybranoZenlelix(GameObject sender)
	{
		Debug.Log("wybrano Zenlelix");
		Application.ExternalEval("window.open('http://www.zenlelix.com/','Zenlelix Homepage')");
	}
}
