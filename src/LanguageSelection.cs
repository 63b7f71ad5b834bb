/*
 * Fills the attached popup list with the names of the localization language assets and selects the
 * current language. Choosing an entry calls OnLanguageSelection, registered as the list's
 * callback, which sets Localization's current language.
 */
using UnityEngine;

/// <summary>
/// Add this script onto the list of languages to give it a functionality
/// of setting the current language on selection.
/// </summary>

[RequireComponent(typeof(UIPopupList))]
[AddComponentMenu("NGUI/Interaction/Language Selection")]
public class LanguageSelection : MonoBehaviour
{
	UIPopupList mList;

	void Start ()
	{
		mList = GetComponent<UIPopupList>();

		UpdateList();

		mList.eventReceiver = gameObject;
		mList.functionName = "OnLanguageSelection";
	}

	/// <summary>
	/// Update the list of languages.
	/// </summary>

	void UpdateList ()
	{
		// With no instance or no languages the list keeps its items; null assets are skipped.
		if (Localization.instance != null && 
			Localization.instance.languages != null && 
			Localization.instance.languages.Length > 0)
		{
			mList.items.Clear();

			for (int i = 0, imax = Localization.instance.languages.Length; i < imax; ++i)
			{
				TextAsset asset = Localization.instance.languages[i];
				if (asset != null) mList.items.Add(asset.name);
			}

			// Sync the selection
			mList.selection = Localization.instance.currentLanguage;
		}
	}

	void OnLanguageSelection (string language)
	{
		if (Localization.instance != null)
		{
			Localization.instance.currentLanguage = language;
		}
	}
}
