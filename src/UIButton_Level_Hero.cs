/*
 * Drives a party hero button in a level. Assigning formulaStatus fills the portrait, icons and
 * upgrade label and starts Coroutine_Update, which refreshes the level label and HP bar each
 * frame. It also covers the button while the hero is dead, the player's mp is below Formula.TagMp
 * or the player is stunned. Setting coolTime, or calling Refresh, stops every coroutine on the
 * button and runs Coroutine_CoolTime, which drains the overlay over coolTime and then restarts
 * Coroutine_Update. OnClick acts only when the overlay is empty and the level is running.
 */
using UnityEngine;
using System.Collections;

public class UIButton_Level_Hero : MonoBehaviour {
	public UIPanel_Level_Player				playerPanel;
	public UITextureFromAssetBundle			heroTexture;
	public UISprite							heroTypeSprite;
	public UISprite							heroJobSprite;
	public UISprite							coolTimeSprite;
	public UISlider							hpProgressBar;
	public UINoticeText						commentNoticeText;
	public UINoticeText                     skillEffectNoticeText;

	public UILabel							levelLabel;
	public UILabel							upgradeLevelLabel;

	public GameObject                       highlightFx;
	public bool                             highlight
    {
        set
        {
            this.highlightFx.SetActive(value);
        }
    }

	/// <summary>
	/// Seconds handed to LinearFactor by Coroutine_CoolTime; Refresh reuses the last value.
	/// </summary>
	private float					m_fCoolTime;
		
	protected Formula_Status		m_formulaStatus;
		
	/// <summary>
	/// Any fill above zero shows the overlay and blocks OnClick; zero hides it.
	/// </summary>
	public float fillAmount {
		get {
			return coolTimeSprite.fillAmount;
		}
		set {
			coolTimeSprite.fillAmount = value;
			
			// cooltime enable
			if( 0.0f < coolTimeSprite.fillAmount )
			{
				if( coolTimeSprite.enabled == false )
				{
					coolTimeSprite.enabled = true;
				}
			}
			else
			{
				if( coolTimeSprite.enabled == true )
				{
					coolTimeSprite.enabled = false;
				}
			}
		}
	}
	public float coolTime {
		get {
			return m_fCoolTime;
		}
		set {
			if( false == gameObject.activeSelf )		// Arena의 경우, Level이 정리된 이후 호출되기도 함
				return ;
				
			m_fCoolTime = value;
			
			// active check
			if( false == gameObject.activeSelf )
			{
				return ;
			}

			// StopAllCoroutines also ends Coroutine_Update, so the dead, mp and stun checks are
			// suspended until the cooldown finishes and restarts them.
			StopAllCoroutines();
			StartCoroutine( Coroutine_CoolTime() );
		}
	}

	public Formula_Status formulaStatus {
		get {
			return m_formulaStatus;
		}
		set {
			m_formulaStatus	= value;
			
			heroTexture.spriteName		= m_formulaStatus.playHeroInfo.recordHeroInfo.HeroDescInfo.SpriteName;
			coolTimeSprite.spriteName	= m_formulaStatus.playHeroInfo.recordHeroInfo.HeroDescInfo.SpriteName;

			heroTypeSprite.spriteName	= m_formulaStatus.playHeroInfo.recordHeroInfo.HeroFormulaInfo.SpriteTypeIconName;
			heroJobSprite.spriteName	= m_formulaStatus.playHeroInfo.recordHeroInfo.HeroFormulaInfo.SpriteJobIconName;
			
			if( 0 != m_formulaStatus.upgradeLevel )
			{
				upgradeLevelLabel.text = "[00FF95]"+ "+" + m_formulaStatus.upgradeLevel + "[-]";
			}
			else
			{
				upgradeLevelLabel.text = string.Empty;
			}

			StartCoroutine( Coroutine_Update() );
		}
	}
	 
	/// <summary>
	/// Reapplies the sprites and upgrade label from the stored status and replays a full cooldown
	/// of the last coolTime, without the active-object check that the coolTime setter has.
	/// </summary>
	public void Refresh()
	{
		heroTexture.spriteName		= m_formulaStatus.playHeroInfo.recordHeroInfo.HeroDescInfo.SpriteName;
		coolTimeSprite.spriteName	= m_formulaStatus.playHeroInfo.recordHeroInfo.HeroDescInfo.SpriteName;

		heroTypeSprite.spriteName	= m_formulaStatus.playHeroInfo.recordHeroInfo.HeroFormulaInfo.SpriteTypeIconName;
		heroJobSprite.spriteName	= m_formulaStatus.playHeroInfo.recordHeroInfo.HeroFormulaInfo.SpriteJobIconName;
			
		if( 0 != m_formulaStatus.upgradeLevel )
		{
			upgradeLevelLabel.text = "[00FF95]"+ "+" + m_formulaStatus.upgradeLevel + "[-]";
		}
		else
		{
			upgradeLevelLabel.text = string.Empty;
		}

		StopAllCoroutines();
		StartCoroutine( Coroutine_CoolTime() );
	}

	public string comment {
		set {
			commentNoticeText.text	= LocaleString.Find(value);
			// sound
			AudioManager.instance.Play(2, value, false);
		}
	}

	/// <summary>
	/// Unlike comment, this sets the text as given, with no locale lookup and no sound.
	/// </summary>
	public string commentText
	{
		set {
			commentNoticeText.text	= value;
		}
	}

	public string commentSkillEffectText
	{
		set {
			skillEffectNoticeText.text	= value;
		}
	}

	public void OnClick()
	{
		// The test is != 0, so the 1.0 fill forced by Coroutine_Update blocks clicks just as a
		// running cooldown does.
		if( 0.0f != fillAmount )
			return ;
		
		if( Level.instance.state != Level.eState.InLevel )
			return;
		
		// Arena, FriendMatch and MonsterArena levels route to the hero change handler; every other
		// level type goes to the hero handler.
		if(	Level.instance.type == Level.eType.Arena 
			||
			Level.instance.type == Level.eType.FriendMatch
			||
			Level.instance.type == Level.eType.MonsterArena
			)
		{
			playerPanel.OnClick_HeroChangeButton(this);
		}
		else
		{
			playerPanel.OnClick_HeroButton(this);
		}
	}
	

	/// <summary>
	/// Runs until stopped. The label color is set every frame, but its text only when the level
	/// differs from prevLevel.
	/// </summary>
	private IEnumerator Coroutine_Update()
	{
		while( true )
		{
			yield return new WaitForEndOfFrame();
			
			// level
			int LvMax = (int)m_formulaStatus.playHeroInfo.recordHeroInfo.LvMax + m_formulaStatus.playHeroInfo.transcendLevelMax;
			if( 0 < m_formulaStatus.playHeroInfo.transcendStep )
			{
				levelLabel.color = Player_Info.color_pupple;
			}
			else
			{
				levelLabel.color = Player_Info.color_yellow;
			}

			if( prevLevel != m_formulaStatus.level )
			{
				if( LvMax != m_formulaStatus.level )
					levelLabel.text = "Lv." + m_formulaStatus.level;
				else
					levelLabel.text = "Lv." + "MAX";
				
				prevLevel = m_formulaStatus.level;
			}

			// hp
			hpProgressBar.sliderValue	= formulaStatus.hpRate;
			
			// cooltime
			if( false == formulaStatus.isAlive )
			{
				// Checked in order: dead hero, then player mp below Formula.TagMp, then a player
				// whose current state prints as "stun". Any of these sets a full overlay that
				// blocks the click; otherwise the overlay clears.
				fillAmount = 1.0f;
			}
			else if( AvatarManager.instance.avatarPlayer.formula.mp < Formula.TagMp )
			{
				fillAmount = 1.0f;
			}
			else if( null != AvatarManager.instance.avatarPlayer.stateCurrent && AvatarManager.instance.avatarPlayer.stateCurrent.ToString() == "stun" )
			{
				fillAmount = 1.0f;
			}
			else
			{
				fillAmount = 0.0f;
			}
		}
	}
	
	/// <summary>
	/// Each frame this rewrites the level label and HP bar and sets the fill to 1 - factor, so a
	/// factor of 0.25 leaves 0.75 covered. At the end the fill is zeroed and Coroutine_Update takes
	/// over again.
	/// </summary>
	private IEnumerator Coroutine_CoolTime()
	{
		foreach( float factor in Loops.LinearFactor(coolTime, 1.0f) )
		{
			// level
			int LvMax = (int)m_formulaStatus.playHeroInfo.recordHeroInfo.LvMax + m_formulaStatus.playHeroInfo.transcendLevelMax;
			if( 0 < m_formulaStatus.playHeroInfo.transcendStep )
			{
				levelLabel.color = Player_Info.color_pupple;
			}
			else
			{
				levelLabel.color = Player_Info.color_yellow;
			}

			if( LvMax != m_formulaStatus.level )
				levelLabel.text = "Lv." + m_formulaStatus.level;
			else
				levelLabel.text = "Lv." + "MAX";

			// hp
			hpProgressBar.sliderValue	= formulaStatus.hpRate;

			// cooltime
			fillAmount = 1.0f - factor;
			
			yield return new WaitForEndOfFrame();
		}
		
		// cooltime disable
		fillAmount = 0.0f;
		
		// cooltime end
		StartCoroutine( Coroutine_Update() );
	}
	
	/// <summary>
	/// Starts at -1 so the first pass of Coroutine_Update always writes the label;
	/// Coroutine_CoolTime writes the label without updating this value.
	/// </summary>
	private int prevLevel = -1;
}
