/*
 * Potion button shown only in GiantBoss and InfiniteWave levels: Start waits for Level.instance,
 * then activates or deactivates the object. A click opens UIPanel_Level_HpPotion unless the player
 * is dead, the level has ended or a cooldown is running. StartCoolTime runs that cooldown for
 * coolTime seconds.
 */
using UnityEngine;
using System.Collections;

public class UIButton_Level_HpPotion : MonoBehaviour {
	public UISprite				coolTimeSprite;
	public UILabel				coolTimeLabel;

	public float				coolTime	= 30.0f;
	
	private bool				m_isCoolTime = false;
	
	private IEnumerator Start()
	{
		// cooltime label disable
		coolTimeLabel.enabled = false;
		
		while( null == Level.instance )
		{
			yield return new WaitForEndOfFrame();
		}

		if( Level.instance is Level_GiantBoss )
		{
			// only giant boss
			gameObject.SetActive(true);
		}
		else if(Level.instance is Level_InfiniteWave)
        {
			gameObject.SetActive(true);
		}
		else
		{
			gameObject.SetActive(false);
		}
	}

	private void OnClick()
	{
		if( AvatarManager.instance.avatarPlayer.formula.isDead )
			return ;
		
		if( Level.instance.state == Level.eState.EndLevel )
			return ;
		
		if( true == m_isCoolTime )
			return ;
				
		PanelRoot.Show<UIPanel_Level_HpPotion>();
	}
	
	private IEnumerator Coroutine_CoolTime()
	{
		m_isCoolTime = true;
		coolTimeSprite.fillAmount = 1.0f;
		
		// cooltime label
		coolTimeLabel.enabled = true;

		foreach(float factor in Loops.LinearFactor(coolTime, 1.0f) )
		{
			coolTimeSprite.fillAmount = 1.0f - factor;
			
			// Remaining seconds of 1 and above show as whole seconds, e.g. 12.7 reads "12"; values
			// above 0.099 show one rounded decimal, e.g. 0.46 reads "0.5"; below that the last
			// text stays.
			float fCoolTime = coolTime * (1.0f - factor);
			if( fCoolTime >= 1.0f )
			{
				coolTimeLabel.text = ((int)fCoolTime).ToString();
			}
			else if( fCoolTime > 0.099f )
			{
				coolTimeLabel.text = fCoolTime.ToString("0.#");
			}
			
			yield return new WaitForEndOfFrame();
		}
		
		// cooltime label
		coolTimeLabel.enabled = false;

		m_isCoolTime = false;
	}
	
	public void StartCoolTime()
	{
		StartCoroutine( Coroutine_CoolTime() );
	}
}
