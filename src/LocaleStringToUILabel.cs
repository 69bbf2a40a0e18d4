/*
 * On Start, sets a UILabel's text (assigned, or found on this object) to
 * LocaleString.Find(localeStringIndex).
 */
using UnityEngine;

public class LocaleStringToUILabel : MonoBehaviour 
{
	public UILabel label;
	public string localeStringIndex = string.Empty;
	
	// Use this for initialization
	void Start () 
	{
		if (null == label)
		{
			label = gameObject.GetComponent<UILabel>();
			
			if (null == label)
			{
				return;
			}
		}
		
		label.text = LocaleString.Find(localeStringIndex);
	}	
}
