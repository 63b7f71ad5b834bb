// Stand-in for NGUI, the game's UI library: widgets hold their text, colour and state; clicks come
// from the host as NGUI's OnPress/OnClick messages; nothing is drawn.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>Keeps its object scaled to 2 / activeHeight, so that a UI camera of size 1 sees activeHeight pixels.</summary>
public class UIRoot : MonoBehaviour
{
	public int activeHeight = 720;
	void Update() { float size = 2f / activeHeight; transform.localScale = new Vector3(size, size, size); }
}

public class UIWidget : MonoBehaviour { public Color color = Color.white; }
public class UILabel : UIWidget { public string text = ""; public int lineHeight; }
public class UITexture : UIWidget { public Texture mainTexture; }
public class UISprite : UIWidget
{
	public enum Type { Simple, Sliced, Tiled, Filled }
	public string spriteName;
	public virtual Type type { get { return Type.Simple; } }
}
public class UISlicedSprite : UISprite { public override Type type { get { return Type.Sliced; } } }

public class UIPanel : MonoBehaviour
{
	public float alpha = 1f;
	public Vector4 clipRange;
	public Vector2 clipSoftness;
}

/// <summary>Lays its active children in a row, cellWidth apart.</summary>
public class UIGrid : MonoBehaviour
{
	public float cellWidth = 200f;
	public void Reposition()
	{
		int i = 0;
		foreach (Transform t in Enumerable.Range(0, transform.childCount).Select(transform.GetChild))
			if (t.gameObject.activeSelf) t.localPosition = new Vector3(cellWidth * i++, 0, t.localPosition.z);
	}
}

public class UICheckbox : MonoBehaviour
{
	public bool isChecked;
	void OnClick() { if (enabled) isChecked = !isChecked; }
}

public class UIButtonColor : MonoBehaviour
{
	public GameObject tweenTarget;
	public Color pressed = Color.grey;
	protected Color mColor;
	protected bool mStarted;

	public Color defaultColor
	{
		get { Start(); return mColor; }
	}
	void Start() { if (!mStarted) { mStarted = true; Init(); } }
	protected void Init()
	{
		if (tweenTarget == null) tweenTarget = gameObject;
		UIWidget w = tweenTarget.GetComponent<UIWidget>();
		mColor = w != null ? w.color : Color.white;
	}
	protected virtual void OnEnable() { if (mStarted && tweenTarget != null) TweenColor.Begin(tweenTarget, 0f, mColor); }
	public virtual void OnHover(bool isOver) { }
	public virtual void OnPress(bool isPressed)
	{
		Start();
		if (tweenTarget != null) TweenColor.Begin(tweenTarget, 0.05f, isPressed ? pressed : mColor);
	}
}

public class UIEventListener : MonoBehaviour
{
	public delegate void VoidDelegate(GameObject go);
	public VoidDelegate onClick;
	void OnClick() { if (onClick != null) onClick(gameObject); }
	public static UIEventListener Get(GameObject go)
	{
		return go.GetComponent<UIEventListener>() ?? go.AddComponent<UIEventListener>();
	}
}

public class UICamera : MonoBehaviour { public static bool inputHasFocus; }

/// <summary>The text field that the host's `type` fills: its label shows the text, and the
/// receiver gets the submitted text.</summary>
public class UIInput : MonoBehaviour
{
	public UILabel label;
	public GameObject eventReceiver;
	public string functionName = "OnSubmit";
	public void Submit(string text)
	{
		label.text = text;
		if (eventReceiver != null) eventReceiver.SendMessage(functionName, text, SendMessageOptions.DontRequireReceiver);
	}
}

public static class NGUITools
{
	/// <summary>Kept in the preferences under "Sound"; 1 until set.</summary>
	public static float soundVolume { get { return PlayerPrefs.GetFloat("Sound", 1f); } set { PlayerPrefs.SetFloat("Sound", value); } }

	/// <summary>Plays a clip through an AudioSource on the scene's listener, at volume × soundVolume.</summary>
	public static AudioSource PlaySound(AudioClip clip, float volume = 1f, float pitch = 1f)
	{
		volume *= soundVolume;
		if (clip == null || volume <= 0.01f) return null;
		AudioListener listener = Object.FindObjectOfType<AudioListener>();
		if (listener == null) return null;
		AudioSource source = listener.GetComponent<AudioSource>() ?? listener.gameObject.AddComponent<AudioSource>();
		source.pitch = pitch;
		source.PlayOneShot(clip, volume);
		return source;
	}
	public static GameObject AddChild(GameObject parent, GameObject prefab)
	{
		GameObject go = (GameObject)Object.Instantiate(prefab);
		go.transform.parent = parent.transform;
		return go;
	}
	public static void SetActive(GameObject go, bool state) { go.SetActive(state); }
}

/// <summary>Tweens a widget's colour to a new one over a duration.</summary>
public class TweenColor : MonoBehaviour
{
	private Color from, to;
	private float duration, start;

	public Color color
	{
		get { UIWidget w = GetComponent<UIWidget>(); return w != null ? w.color : Color.white; }
		set { UIWidget w = GetComponent<UIWidget>(); if (w != null) w.color = value; }
	}
	public static TweenColor Begin(GameObject go, float duration, Color color)
	{
		TweenColor tc = go.GetComponent<TweenColor>() ?? go.AddComponent<TweenColor>();
		tc.from = tc.color;
		tc.to = color;
		tc.duration = duration;
		tc.start = Time.time;
		tc.enabled = true;
		if (duration <= 0f) { tc.color = color; tc.enabled = false; }
		return tc;
	}
	void Update()
	{
		float t = (Time.time - start) / duration;
		color = Color.Lerp(from, to, t);
		if (t >= 1f) enabled = false;
	}
}

public class TweenScale : MonoBehaviour
{
	public Vector3 from = Vector3.one, to = Vector3.one;
	public void Reset() { transform.localScale = from; }
	public void Play(bool forward) { transform.localScale = forward ? to : from; }
}

public class UIPopupList : MonoBehaviour
{
	public List<string> items = new List<string>();
	public GameObject eventReceiver;
	public string functionName = "OnSelectionChange";
	private string mSelection;
	public string selection
	{
		get { return mSelection; }
		set
		{
			mSelection = value;
			if (eventReceiver != null) eventReceiver.SendMessage(functionName, value, SendMessageOptions.DontRequireReceiver);
		}
	}
}

public class Localization : MonoBehaviour
{
	public static Localization instance;
	public TextAsset[] languages;
	public string currentLanguage;
	void Awake() { instance = this; }
}

/// <summary>Plays the tween of its target when enabled, after a delay; a disabled target is
/// activated first (NGUI's "enable then play"). Only the activation is kept here.</summary>
public class UIButtonTween : MonoBehaviour
{
	public GameObject tweenTarget;
	public float delay;
	void OnEnable() { StartCoroutine(Play()); }
	System.Collections.IEnumerator Play()
	{
		yield return new WaitForSeconds(delay);
		tweenTarget.SetActive(true);
	}
}
