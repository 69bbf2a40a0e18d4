/*
 * Replaces the text of a UILabel on the same object with the localized string for the serialized
 * key, once, in Awake.
 */
using UnityEngine;

public class UILocaleStringLabel : MonoBehaviour {
	
	[SerializeField]	string localeStringKey = string.Empty;
	public string LocaleStringKey { get { return localeStringKey; } }
	
	void Awake ()
	{
		UILabel label = GetComponent<UILabel>();
		if(label != null)
		{
			label.text = LocaleString.Find(localeStringKey);
		}
	}
}
