/*
 * Toggles automatic skill use. The isChecked setter writes GameOption.autoSkill and shows the
 * foreground sprite and effect when on, or the background when off. Start loads the saved value,
 * and OnClick flips it only while the level is in play.
 */
using UnityEngine;
using System.Collections;

public class UIButton_Level_AutoSkill : MonoBehaviour 
{
	public UISprite background;
	public UISprite foreground;
	[SerializeField]
	private GameObject autoMarkFx;		//FX : AutoBattleState

	private bool m_isChecked = false;
	public bool isChecked
	{
		get { return m_isChecked; }
		set
		{
			m_isChecked = value;
			GameOption.autoSkill = m_isChecked;
			if (m_isChecked)
			{
				background.enabled	= false;
				foreground.enabled	= true;
			}
			else
			{
				background.enabled	= true;
				foreground.enabled	= false;
			}
			if (autoMarkFx != null)
				autoMarkFx.SetActive(m_isChecked);
		}
	}

	private IEnumerator Start()
	{
		// Reads the stored option so the button matches it before the level starts.
		isChecked = GameOption.autoSkill;
		while (AvatarManager.instance.avatarPlayer == null || Level.instance.state != Level.eState.InLevel)
		{
			yield return new WaitForEndOfFrame();
		}
	}

	void OnClick()
	{
		if (Level.instance.state != Level.eState.InLevel)
			return;
		isChecked = (isChecked == true) ? false : true;
	}

	public void ShowMark(bool flag)
	{
		if (autoMarkFx == null)
			return;
		autoMarkFx.SetActive(flag);
	}
}
