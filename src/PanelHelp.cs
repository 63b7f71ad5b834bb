/*
 * Sets up a panel once at start. It places the header from a width derived from the screen's
 * aspect ratio, loads a slide texture from Resources, shrinks the slide on narrow screens, and
 * routes the Next and Back clicks to the menu manager's panel navigation.
 */
using UnityEngine;

public class PanelHelp : MonoBehaviour {

	public UIRoot root;

	public MenuMenager menuMenager;

	public UILabel naglowekLabel;

	public GameObject przyciskNext;
	public GameObject przyciskBack;

	public UITexture helpSlide;

	// Use this for initialization
	void Start () {
		float aspectratio = (float)Screen.width/Screen.height;	
		float height = root.activeHeight;
		// The width is derived from the root's active height. For example, a height of 720 at 16:9
		// gives 1280.
		float width = height*aspectratio;

		Vector3 scale;
		Vector3 pos;

		pos = naglowekLabel.transform.localPosition;
		// With a width of 1280, the header is placed at y = -(int)(64.0) = -64.
		pos.y = -(int)(width*0.05f);
		naglowekLabel.transform.localPosition = pos;

		helpSlide.mainTexture = (Texture)Resources.Load("help02", typeof(Texture));

		// A 5:4 screen (1.25) is shrunk to 94%, but 4:3 (about 1.333) is not.
		if(aspectratio < 1.3f)
		{
			scale = helpSlide.transform.localScale;
			scale.x *= 0.94f;
			scale.y *= 0.94f;
			helpSlide.transform.localScale = scale;
		}
		
		UIEventListener.Get(przyciskNext).onClick += uzytoPrzyciksuNext;
		UIEventListener.Get(przyciskBack).onClick += uzytoPrzyciskuBack;
	}

	private void uzytoPrzyciksuNext(GameObject sender)
	{
		menuMenager.zaladujNastepnyPanel();
	}

	private void uzytoPrzyciskuBack(GameObject sender)
	{
		menuMenager.zaladujPoprzedniPanel();
	}
}
