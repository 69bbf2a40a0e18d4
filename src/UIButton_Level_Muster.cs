/*
 * Toggle button whose isChecked swaps the background and foreground sprites and mirrors the state
 * onto the optional autoMarkFx; a click flips it only while the level is in play. Start only waits
 * for the player avatar and the InLevel state and changes nothing. ShowMark sets the effect
 * independently of isChecked.
 */
using UnityEngine;
using System.Collections;

public class UIButton_Level_Muster : MonoBehaviour {
	public UISprite						background;
	public UISprite						foreground;
	[SerializeField]
	private GameObject					autoMarkFx = null;

	private bool	m_isChecked;
	public bool isChecked
	{
		get {
			return m_isChecked;
		}
		set {
			m_isChecked = value;
			
			// image change
			if( m_isChecked )
			{
				background.enabled	= false;
				foreground.enabled	= true;			
			}
			else
			{
				background.enabled	= true;
				foreground.enabled	= false;
			}

			if( null != autoMarkFx )
			{
				autoMarkFx.SetActive(m_isChecked);
			}
		}
	}

	private IEnumerator Start()
	{
		// MegaPack Avatar Load Wait
		while( null == AvatarManager.instance.avatarPlayer || Level.instance.state != Level.eState.InLevel )
		{				
			yield return new WaitForEndOfFrame();
		}
	}

	private void OnClick()
	{
		if( Level.instance.state != Level.eState.InLevel )
			return ;

		isChecked = isChecked == false;
	}
	public void ShowMark(bool flag)
	{
		if (null == autoMarkFx)
		{
			return ;
		}
		autoMarkFx.SetActive(flag);
	}
}
