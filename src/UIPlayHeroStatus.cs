/*
 * Shows a hero's portrait, type and job icons, HP, MP, EXP, level and upgrade level on a play HUD.
 * Assigning formulaStatus, or calling Refresh, sets every widget at once. Start waits for that
 * assignment before setting isStarted, and only then does FixedUpdate keep the bars in step each
 * physics tick. HP changes are animated by Coroutine_UpdateDamageProgressBar, which lets a
 * trailing damage slider catch up to the real HP bar. MP is read from the AvatarManager player's
 * formula rather than from formulaStatus, and any rise in MP spawns a recovery effect at the fill
 * edge.
 */
using UnityEngine;
using GameDataEnum;

public class UIPlayHeroStatus : MonoBehaviour {

	public	UITextureFromAssetBundle heroTexture;
	public	UISprite heroTypeSprite;
	public	UISprite heroJobSprite;

	public	UIProgressDefault hpProgressBar;
	public	UIProgressDefault mpProgressBar;
	public	UISlider hpDamageProgressBar;
	public	UISlider expProgressBar;

	public	UISkillEffectStatus skillEffectStatus;
	public	UINoticeText commentNoticeText;

	public	UILabel levelLabel;
	public	UILabel upgradeLevelLabel;

	/// <summary>
	/// This holds the last level drawn. The value -1 makes the first started FixedUpdate draw the
	/// level label.
	/// </summary>
	int m_prevLevel = -1;

	Formula_Status m_formulaStatus;
	public Formula_Status formulaStatus
	{
		get
		{
			return m_formulaStatus;
		}
		set
		{
			// Stopping the HP animation and snapping the damage slider to the HP bar clears any
			// leftover trailing gap from the previous status.
			m_formulaStatus = value;
			
			// 각 스테이터스 값을 초기화해준다.
			
			// Skill effect 상태를 연결;
			skillEffectStatus.formula = m_formulaStatus.formula;
			
			// 이미지
			heroTexture.spriteName = m_formulaStatus.playHeroInfo.recordHeroInfo.HeroDescInfo.SpriteName;
	
			// 타입 이미지
			heroTypeSprite.spriteName = m_formulaStatus.playHeroInfo.recordHeroInfo.HeroFormulaInfo.SpriteTypeIconName;
			
			// 직업 이미지
			heroJobSprite.spriteName = m_formulaStatus.playHeroInfo.recordHeroInfo.HeroFormulaInfo.SpriteJobIconName;

			// Damage Progress 얻값 일치시키기;
			StopCoroutine("Coroutine_UpdateDamageProgressBar");
						
			// HP 프로그래스 설정
			hpProgressBar.MaxValue = m_formulaStatus.maxHp;
			hpProgressBar.Value = m_formulaStatus.hp;
			hpDamageProgressBar.sliderValue = hpProgressBar.sliderValue;
			
			// MP 프로그래스 설정
			mpProgressBar.MaxValue = (int)AvatarManager.instance.avatarPlayer.formula.maxMp;
			mpProgressBar.Value = (int)AvatarManager.instance.avatarPlayer.formula.mp;

			// EXP;
			expProgressBar.sliderValue = m_formulaStatus.expRate;

			if (m_formulaStatus.upgradeLevel != 0)
			{
				// A non-zero upgrade level is shown as "+N" wrapped in NGUI colour markup; zero
				// clears the label.
				upgradeLevelLabel.text = "[00FF95]+" +m_formulaStatus.upgradeLevel.ToString()+"[-]";
			}
			else
			{
				upgradeLevelLabel.text = string.Empty;
			}

		}
	}
	
	public bool isStarted
	{
		get;
		private set;
	}


	/// <summary>
	/// Repeats the setter's widget updates for the status already held, so formulaStatus must be
	/// assigned before calling this.
	/// </summary>
	public void Refresh()
	{
		// Skill effect 상태를 연결;
		skillEffectStatus.formula = m_formulaStatus.formula;
		
		// 이미지
		heroTexture.spriteName = m_formulaStatus.playHeroInfo.recordHeroInfo.HeroDescInfo.SpriteName;
		
		// 타입 이미지
		heroTypeSprite.spriteName = m_formulaStatus.playHeroInfo.recordHeroInfo.HeroFormulaInfo.SpriteTypeIconName;
		
		// 직업 이미지
		heroJobSprite.spriteName = m_formulaStatus.playHeroInfo.recordHeroInfo.HeroFormulaInfo.SpriteJobIconName;
		
		// Damage Progress 얻값 일치시키기;
		StopCoroutine("Coroutine_UpdateDamageProgressBar");
		
		// HP 프로그래스 설정
		hpProgressBar.MaxValue = m_formulaStatus.maxHp;
		hpProgressBar.Value = m_formulaStatus.hp;
		hpDamageProgressBar.sliderValue = hpProgressBar.sliderValue;
		
		// MP 프로그래스 설정
		mpProgressBar.MaxValue = (int)AvatarManager.instance.avatarPlayer.formula.maxMp;
		mpProgressBar.Value = (int)AvatarManager.instance.avatarPlayer.formula.mp;
		
		// EXP;
		expProgressBar.sliderValue = m_formulaStatus.expRate;
		
		if (m_formulaStatus.upgradeLevel != 0)
		{
			upgradeLevelLabel.text = "[00FF95]+" +m_formulaStatus.upgradeLevel.ToString()+"[-]";
		}
		else
		{
			upgradeLevelLabel.text = string.Empty;
		}
	}


	System.Collections.IEnumerator Start()
	{
		// The MP foreground sprite is cached here because RecoveryMp reads its fillAmount.
		mpProgressBar_foregroundSprite = mpProgressBar.foreground.GetComponent<UISprite>();
		
		
		// 대기하지 않으면 설정이 정상작동하지 않는다.
		while (formulaStatus == null)
		{
			yield return new WaitForEndOfFrame();
		}
		
		// FixedUpdate returns early until this is set, so it never reads formulaStatus before one
		// exists.
		isStarted = true;
	}
	
	void Destroy()
	{
		mpProgressBar = null;
		mpProgressBar_foregroundSprite = null;
	}

	void FixedUpdate()
	{
		if (!isStarted) return;
		
		// HP
		if (hpProgressBar.MaxValue != m_formulaStatus.maxHp)
		{
			hpProgressBar.MaxValue = m_formulaStatus.maxHp;
			hpProgressBar.Value = m_formulaStatus.hp;
			hpDamageProgressBar.sliderValue = hpProgressBar.sliderValue;
		}
		
		if (hpProgressBar.sliderValue != m_formulaStatus.hpRate)
		{
			StopCoroutine("Coroutine_UpdateDamageProgressBar");
			// Any gap between the bar and hpRate restarts the animation. Starting it by name lets
			// the string-based StopCoroutine calls here and in the setter stop it.
			StartCoroutine("Coroutine_UpdateDamageProgressBar");
		}
		
		// MP
		if (mpProgressBar.Value < (int)AvatarManager.instance.avatarPlayer.formula.mp)
		{
			// Only a rise in MP plays the recovery effect. A drop or no change just updates the
			// bar.
			RecoveryMp();
		}
		else
		{
			mpProgressBar.MaxValue = (int)AvatarManager.instance.avatarPlayer.formula.maxMp;
			mpProgressBar.Value = (int)AvatarManager.instance.avatarPlayer.formula.mp;
		}
		
		// EXP;
		expProgressBar.sliderValue = m_formulaStatus.expRate;
		
		// LEV
		if (m_formulaStatus.level != m_prevLevel)
		{
			// For example, LvMax 60 plus transcendLevelMax 10 gives 70, so level 70 reads
			// "Lv.MAX". The colour is purple when transcendStep is above 0 and yellow otherwise.
			int maxLevel = (int)m_formulaStatus.playHeroInfo.recordHeroInfo.LvMax 
				+ (int)m_formulaStatus.playHeroInfo.transcendLevelMax;

			if((int)m_formulaStatus.playHeroInfo.transcendStep>0)
			{
				// 해방 전직;
				levelLabel.color = Player_Info.color_pupple;
			}
			else
			{
				levelLabel.color = Player_Info.color_yellow;
			}
			if (maxLevel != m_formulaStatus.level)
			{
				levelLabel.text = "Lv." + m_formulaStatus.level.ToString();
			}
			else
			{
				levelLabel.text = "Lv.MAX";
			}

			m_prevLevel = m_formulaStatus.level;
		}
		
		// The skill effect display is rebuilt on every started tick.
		skillEffectStatus.Build_SkillEffect();
	}
	
	/// <summary>
	/// This setter is write-only. The value is used as the key both for the localized text and for
	/// the sound to play.
	/// </summary>
	public string comment
	{
		set
		{
			commentNoticeText.text = LocaleString.Find(value);
			
			// 사운드
			AudioManager.instance.Play(AudioManager.eSOUND_TYPE.EX, value, false);
		}
	}


	void RecoveryMp()
	{
		mpProgressBar.MaxValue = (int)AvatarManager.instance.avatarPlayer.formula.maxMp;
		mpProgressBar.Value = (int)AvatarManager.instance.avatarPlayer.formula.mp;

		// Subtracting half the width from the foreground's local position and adding the filled
		// width puts the effect at the fill's end. For example, width 200 and fillAmount 0.4 give
		// center − 100 + 80 = center − 20.
		float foregroundWidth = mpProgressBar.foreground.localScale.x;
		float fillScale = foregroundWidth * mpProgressBar_foregroundSprite.fillAmount;
		Vector3 effBeginPosition = mpProgressBar.foreground.localPosition;
		effBeginPosition.x -= foregroundWidth/2;
		effBeginPosition.x += fillScale;

		ResourceManager.instance
			.CreateObject<GameObject>("Fx._Prefabs/Fx/UI_Fx/Notice_UIFxMp01",
			                          mpProgressBar.transform,
									  effBeginPosition);
	}
	
	UISprite mpProgressBar_foregroundSprite;
	System.Collections.IEnumerator Coroutine_UpdateDamageProgressBar()
	{
		// A heal of more than 0.01 snaps both sliders to the new HP with no animation.
		if(0.01f < (m_formulaStatus.hpRate - hpProgressBar.sliderValue))
		{
			// 힐작용
			hpProgressBar.MaxValue = m_formulaStatus.maxHp;
			hpProgressBar.Value = m_formulaStatus.hp;
			hpDamageProgressBar.sliderValue = hpProgressBar.sliderValue;
			yield break;
		}

		bool isWait = false;
		// A drop of more than 0.05 holds the damage slider at the old value and waits 0.2 seconds
		// before it starts draining.
		if(0.05f < (hpProgressBar.sliderValue - m_formulaStatus.hpRate))
		{
			// 특정 값 이상 감소했다면, 딜레이 조정;
			hpDamageProgressBar.sliderValue = hpProgressBar.sliderValue;
			isWait = true;
		}

		hpProgressBar.MaxValue = m_formulaStatus.maxHp;
		hpProgressBar.Value = m_formulaStatus.hp;
	
		if(isWait)
		{
			yield return new WaitForSeconds(0.2f);
		}

		foreach (float factor in Loops.LinearFactor(0.5f, 1f))
		{
			// The gap is recomputed on each step. With factor 0.2 and a gap of 0.3, the damage
			// slider lands 0.24 above the HP bar.
			float fGap = hpDamageProgressBar.sliderValue - hpProgressBar.sliderValue;
			hpDamageProgressBar.sliderValue = hpProgressBar.sliderValue + (1f - factor) * fGap;
			
			yield return new WaitForEndOfFrame();
		}
	}
}
