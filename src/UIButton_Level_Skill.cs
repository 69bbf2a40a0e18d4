/*
 * Skill button for the player. Assigning formulaSkill sets both sprites and isStarted, after which
 * LateUpdate classifies the skill each frame as cooling, uncastable or ready. Only a change of
 * that state stops the running coroutine and starts the matching display coroutine. OnDisable
 * resets the state to none, so the display is rebuilt after the button is enabled again. A
 * press-down, not the release, is forwarded to the skill panel.
 */
using UnityEngine;
using System.Collections;

public class UIButton_Level_Skill : MonoBehaviour {
	public enum eState{
		none,
		ready,
		cooltime,
		disable,
	};

	// Check_SkillCast's answer for a skill that can be cast
	public static class eStateSkillCheck { public const Avatar.eSkillCastResult Available = Avatar.eSkillCastResult.Success; }

	public UIPanel_Level_Skill				skillPanel;
	public UITextureFromAssetBundle			backgroundTexture;
	public UITextureFromAssetBundle			foregroundTexture;
	public UISprite							coolTimeSprite;
	public UILabel							coolTimeLabel;

	public GameObject                       highlightFx;
	public bool                             highlight
    {
        set
        {
            this.highlightFx.SetActive(value);
        }
    }

	private eState				m_eState	= eState.none;
	
	private Formula_Skill		m_formulaSkill;
	public bool isStarted { get; private set; }
	
	public Formula_Skill formulaSkill
	{
		get {
			return m_formulaSkill;
		}
		set {
			m_formulaSkill = value;
			
			foregroundTexture.spriteName	= m_formulaSkill.recordSkillInfo.SpriteName;
			coolTimeSprite.spriteName		= m_formulaSkill.recordSkillInfo.SpriteName;
			
			isStarted = true;
		}
	}
	
	private void Start()
	{
	}
	private void OnDisable()
	{
		m_eState = eState.none;
		
		StopAllCoroutines();
	}

	private void OnPress(bool i_isPressed)
	{
		if( false == i_isPressed )
			return ;
		
		skillPanel.OnPress_SkillButton(this);
	}
	
	private void LateUpdate()
	{
		if ( false == isStarted )
			return;
			
		eState eCheck = eState.none;
		// The cooldown check comes before the cast check, so a cooling skill shows its timer even
		// if it could not be cast.
		if( 0.0f != formulaSkill.coolTime ) {
			eCheck = eState.cooltime;
		} else if( eStateSkillCheck.Available != AvatarManager.instance.avatarPlayer.Check_SkillCast(formulaSkill.skillSlot) ) {
			eCheck = eState.disable;
		} else {
			eCheck = eState.ready;
		}
		if( m_eState != eCheck )
		{
			m_eState = eCheck;
			switch(m_eState)
			{
			case eState.ready:
				StopAllCoroutines();
				StartCoroutine( Coroutine_SkillReady() );
				break;
			case eState.cooltime:
				StopAllCoroutines();
				StartCoroutine( Coroutine_SkillCoolTime() );
				break;
			case eState.disable:
				StopAllCoroutines();
				StartCoroutine( Coroutine_SkillDisable() );
				break;
			};
		}
	}

	/// <summary>
	/// Ready and disabled differ only in the fill: ready sets 0 to clear the overlay, disabled sets
	/// 1 to cover it fully, and both hide the label.
	/// </summary>
	private IEnumerator Coroutine_SkillReady()
	{
		coolTimeLabel.enabled	= false;
		
		coolTimeSprite.fillAmount = 0.0f;
		
		yield return new WaitForEndOfFrame();
	}
	/// <summary>
	/// Loops until a state change or OnDisable stops it. The fill is coolTime / maxCoolTime, e.g. 3
	/// of 12 gives 0.25. The label shows whole seconds from 1 up and one decimal above 0.099.
	/// </summary>
	private IEnumerator Coroutine_SkillCoolTime()
	{
		coolTimeLabel.enabled = true;
		
		while( true )
		{
			coolTimeSprite.fillAmount = formulaSkill.coolTime / formulaSkill.maxCoolTime;
			
			if( formulaSkill.coolTime >= 1.0f )
			{
				coolTimeLabel.text = ((int)formulaSkill.coolTime).ToString();
			}
			else if( formulaSkill.coolTime > 0.099f )
			{
				coolTimeLabel.text = formulaSkill.coolTime.ToString("0.#");
			}

			yield return new WaitForEndOfFrame();
		}
	}
	private IEnumerator Coroutine_SkillDisable()
	{
		coolTimeLabel.enabled	= false;
	
		coolTimeSprite.fillAmount = 1.0f;
	
		yield return new WaitForEndOfFrame();
	}
	
}
