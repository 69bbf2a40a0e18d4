/*
 * Shows a detail popup for one hero and lets the player take it or close it. Assigning heroInfo
 * rebuilds the panel: it sets the render-target avatar, labels and icons, skill slots and one
 * element effect, or hides the panel when the hero is null or level 0. Fx_UI and the render-target
 * avatar are the shared visuals that the get, close and rebuild paths tear down. Clicking a skill
 * sprite toggles a separate skill-description popup, which is hidden whenever the hero changes or
 * the panel closes.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

[UIPanelPrefab( "Prefabs/UI/TeamSetting/Panel_HeroInfo_Gacha_Popup",  "Anchor_Center")]
public class UIPanel_HeroInfo_Gacha_Popup : MonoBehaviour
{
	public UILabel label_LvnName;
	public UILabel label_Strengthen;
	public UILabel label_Type_Value;
	public UILabel label_Job_Value;
	public UILabel label_Hp_Value;
	public UILabel label_Strength_Value;
	public UILabel label_Defense_Value;
	public UILabel label_MagicStrength_Value;
	public UILabel label_MagicDefense_Value;
	public UILabel label_LeaderSkillName_Value;
	public UILabel label_LeaderSkillDesc_Value;
	public UILabel label_TagSkillName_Value;
	public UILabel label_TagSkillDesc_Value;
	public UILabel MaxLV_Value;
	public UILabel NextLv_Exp_Value;

	public UISlider Progress_Exp;

	public UIClassIcon classIcon;
	public UITypeIcon typeIcon;
	public UIJobIcon jobIcon;

	public GameObject JobNType;
	public GameObject targetTexture;

	public GameObject FxTrans;
	/// <summary>
	/// The one spawned effect instance; every path that spawns or closes destroys the old one
	/// first, so at most one exists at a time.
	/// </summary>
	GameObject Fx_UI;

	/// <summary>
	/// Slots line up with HeroSkillList by position; showSpriteSkill uses 1-based numbers and reads
	/// slot index - 1.
	/// </summary>
	public List<SkillPreview> SkillPreviewList = new List<SkillPreview>();
	/// <summary>
	/// Indexed by class as chosen in updateFX: 0 for any other class, 1 Warrior, 2 Ranger, 3 Mage,
	/// so each list needs at least four prefabs to cover all classes.
	/// </summary>
	public List<GameObject> IceFXPreabs = new List<GameObject>();
	public List<GameObject> FireFXPreabs = new List<GameObject>();
	public List<GameObject> ElectricFXPreabs = new List<GameObject>();
	public List<GameObject> EarthFXPreabs = new List<GameObject>();

	private HeroInfo m_heroInfo = null;
	/// <summary>
	/// The setter rebuilds the whole panel straight away, so assigning null hides it.
	/// </summary>
	public HeroInfo heroInfo
	{
		set
		{
			m_heroInfo = value;
			UpdateHeroInfo();
		}
		get
		{
			return m_heroInfo;
		}
	}

	void Awake()
	{
		PanelRoot.Register<UIPanel_HeroInfo_Gacha_Popup>( this );
		// Pairs this panel with OnClick_Button_Close in UndoRoot, so closing runs the same
		// teardown as the close button.
		UndoRoot.StackCommand( this, OnClick_Button_Close );
	}

	void Start()
	{
		RootScript.Get<LobbyBGRoot>().ShowPreviewLights( true );
	}

	void OnDisable()
	{
		// Turns off the preview lights that Start turned on.
		RootScript.Get<LobbyBGRoot>().ShowPreviewLights( false );
	}

	private void updateIconAndProperty()
	{
		JobNType.SetActive( true );
		targetTexture.SetActive( true );

		classIcon.SetHeroClass( m_heroInfo.recordHeroInfo, (byte)0 );
		typeIcon.HeroType = m_heroInfo.recordHeroInfo.HeroFormulaInfo.Type;
		jobIcon.JobType = m_heroInfo.recordHeroInfo.HeroFormulaInfo.Job;
		label_Job_Value.text = m_heroInfo.recordHeroInfo.HeroFormulaInfo.JOB_ToString;

		// NGUI colour tags make only the level part yellow, for example "[ffff00]Lv.12[-] Name".
		label_LvnName.text =
			"[ffff00]Lv." + m_heroInfo.lv.ToString() + "[-] " +
			m_heroInfo.Name;
		label_Type_Value.text = m_heroInfo.recordHeroInfo.HeroFormulaInfo.TYPE_ToString;

		// A zero or negative enchant level shows nothing; 3 shows "+3".
		if( m_heroInfo.enchant_lv > 0 )
		{
			label_Strengthen.text = "+" + m_heroInfo.enchant_lv.ToString();
		}
		else
		{
			label_Strengthen.text = string.Empty;
		}
		
		label_Hp_Value.text = m_heroInfo.HpMax.ToString();
		label_Strength_Value.text = m_heroInfo.AttackPower.ToString();
		label_Defense_Value.text = m_heroInfo.DefensivePower.ToString();
		label_MagicStrength_Value.text = m_heroInfo.MagicPower.ToString();
		label_MagicDefense_Value.text = m_heroInfo.MagicDefensivePower.ToString();

		MaxLV_Value.text = "Lv."+m_heroInfo.LvMax;

		// At or above the level cap the bar is shown full and the label shows the localized
		// max-level text instead of an exp count.
		if( m_heroInfo.lv >= m_heroInfo.LvMax )
		{
			NextLv_Exp_Value.text =  LocaleString.Find("Common.LvMaxComplete");
			Progress_Exp.sliderValue = 1;
		}
		else
		{
			int _LevelUpExp = 0;
			// Asks Player_Info for the exp needed for the next level, keyed by current level and
			// the hero's exp-table index.
			Player_Info.instance.GetLevelUpExp(m_heroInfo.lv, m_heroInfo.ExpInfoIndex, out _LevelUpExp );

			NextLv_Exp_Value.text =  m_heroInfo.exp.ToString() + "/"+ _LevelUpExp + " EXP" ;
			// Guards the division below when the table gives no requirement.
			if(_LevelUpExp == 0) 
			{
				Progress_Exp.sliderValue = 0;
			}
			else
			{
				float _max = (float)_LevelUpExp;
				// Exp is cut to an int and then divided as floats; for example 150 of 600 gives a
				// bar value of 0.25.
				float _fixt = (int)m_heroInfo.exp;
				Progress_Exp.sliderValue = _fixt / _max;
			}
		}
	}

	/// <summary>
	/// Destroys the old effect and picks a prefab by class index, then by element type; a type
	/// outside the four cases spawns nothing and leaves Fx_UI null.
	/// </summary>
	void updateFX()
	{
		if(null != Fx_UI)
		{
			DestroyImmediate(Fx_UI);
			Fx_UI = null;
		}

		int _fxindex = 0;
		if(m_heroInfo.recordHeroInfo.HeroDescInfo.Class == Hero_Desc_Info.eClass.Warrior )
		{
			_fxindex = 1;
		}
		else if(m_heroInfo.recordHeroInfo.HeroDescInfo.Class == Hero_Desc_Info.eClass.Ranger )
		{
			_fxindex = 2;
		}
		else if(m_heroInfo.recordHeroInfo.HeroDescInfo.Class == Hero_Desc_Info.eClass.Mage )
		{
			_fxindex = 3;
		}
		switch(m_heroInfo.recordHeroInfo.HeroFormulaInfo.Type)
		{
			case Hero_Formula_Info.eType.Ice:
			{
				Fx_UI = Instantiate(IceFXPreabs[_fxindex], FxTrans.transform.position, Quaternion.identity) as GameObject;
			}
			break;

			case Hero_Formula_Info.eType.Fire:
			{
				Fx_UI = Instantiate(FireFXPreabs[_fxindex], FxTrans.transform.position, Quaternion.identity) as GameObject;
			}
			break;

			case Hero_Formula_Info.eType.Electric:
			{
				Fx_UI = Instantiate(ElectricFXPreabs[_fxindex], FxTrans.transform.position, Quaternion.identity) as GameObject;
			}
			break;

			case Hero_Formula_Info.eType.Earth:
			{
				Fx_UI = Instantiate(EarthFXPreabs[_fxindex], FxTrans.transform.position, Quaternion.identity) as GameObject;
			}
			break;
			
		}

		if(Fx_UI != null)
		{
			// Parenting to FxTrans keeps the effect under that anchor in the hierarchy.
			Fx_UI.transform.parent = FxTrans.transform;
		}
		
	}

	/// <summary>
	/// Leader and tag skills show a red localized "none" name and an empty description when their
	/// skill record is missing.
	/// </summary>
	void updateSkill()
	{
		// 更新隊長技能名稱與描述
		if( m_heroInfo.recordHeroInfo.HeroLeaderSkill.recordSkillInfo != null )
		{
			label_LeaderSkillName_Value.text = m_heroInfo.recordHeroInfo.HeroLeaderSkill.recordSkillInfo.Name;
			label_LeaderSkillDesc_Value.text = m_heroInfo.recordHeroInfo.HeroLeaderSkill.recordSkillInfo.Description;
		}
		else
		{
			label_LeaderSkillName_Value.text = "[ff0000]" + LocaleString.Find( "Common.NoHave" ) + "[-]";
			label_LeaderSkillDesc_Value.text = string.Empty;
		}



		// 更新牌組技能名稱與描述
		if( m_heroInfo.recordHeroInfo.HeroTagSkill.recordSkillInfo != null )
		{
			label_TagSkillName_Value.text = m_heroInfo.recordHeroInfo.HeroTagSkill.recordSkillInfo.Name;
			label_TagSkillDesc_Value.text = m_heroInfo.recordHeroInfo.HeroTagSkill.recordSkillInfo.Description;
		}
		else
		{
			label_TagSkillName_Value.text = "[ff0000]" + LocaleString.Find( "Common.NoHave" ) + "[-]";
			label_TagSkillDesc_Value.text = string.Empty;
		}



		// Clears every slot first so that slots beyond the hero's skills, or left over from the
		// previous hero, stay hidden and empty.
		foreach( SkillPreview tempSkillPreview in SkillPreviewList )
		{
			tempSkillPreview.sprite_Skill.spriteName = string.Empty;
			tempSkillPreview.sprite_Skill.gameObject.SetActive( false );
			tempSkillPreview.sprite_Skill_BG.gameObject.SetActive( false );
			tempSkillPreview.SkillName = string.Empty;
			tempSkillPreview.SkillDesc = string.Empty;
		}

		for( int SkillNum = 0; SkillNum < m_heroInfo.recordHeroInfo.HeroSkillList.Length; ++SkillNum )
		{
			// A null skill entry leaves its slot hidden but keeps later skills in their own slots;
			// the loop stops once skills outnumber slots.
			if( m_heroInfo.recordHeroInfo.HeroSkillList[SkillNum].recordSkillInfo != null )
			{
				if( SkillPreviewList.Count <= SkillNum )
				{
					break;
				}

				SkillPreviewList[SkillNum].sprite_Skill.gameObject.SetActive( true );
				SkillPreviewList[SkillNum].sprite_Skill_BG.gameObject.SetActive( true );
				SkillPreviewList[SkillNum].sprite_Skill.spriteName =
					m_heroInfo.recordHeroInfo.HeroSkillList[SkillNum].recordSkillInfo.SpriteName;
				// Adds the MP cost to the name, for example "Fireball(<localized RequireMp>:20)".
				SkillPreviewList[SkillNum].SkillName =
					m_heroInfo.recordHeroInfo.HeroSkillList[SkillNum].recordSkillInfo.Name + "(" +
						LocaleString.Find( "Common.RequireMp" ) + ":"+
						m_heroInfo.recordHeroInfo.HeroSkillList[SkillNum].recordSkillInfo.RequireMp.ToString() + ")";
				SkillPreviewList[SkillNum].SkillDesc =
					m_heroInfo.recordHeroInfo.HeroSkillList[SkillNum].recordSkillInfo.Description;
			}
		}
	}


	/// <summary>
	/// Hides any open skill description first, so that text from the previous hero never stays on
	/// screen, even when this panel then hides itself.
	/// </summary>
	public void UpdateHeroInfo()
	{
		if( PanelRoot.Contains<UIPanel_SkillDesc_Gacha_Popup>() )
		{
			PanelRoot.Hide<UIPanel_SkillDesc_Gacha_Popup>();
		}

		if( m_heroInfo == null )
		{
			PanelRoot.Hide( this );
			return;
		}

		if( m_heroInfo.lv == 0 )
		{
			PanelRoot.Hide( this );
			return;
		}

		// The avatar is set before the labels, skills and effect are filled.
		SceneState_SelectChar.instance.ChangeRenderTargetAvatar( m_heroInfo );
		updateIconAndProperty();
		updateSkill();
		updateFX();
	}


	/// <summary>
	/// Takes the touch lock, then starts the claim only if a package entry is selected.
	/// </summary>
	public void OnClick_Button_Get()
	{
		if( !UITouchBlocker.TryLock( string.Empty ) )
		{
			return;
		}

		if( null == PanelRoot.Get<UIPanel_SelectPackage>().CurrentSelect )
		{
			return;
		}



		StartCoroutine( Coroutine_GetMail() );
	}

	/// <summary>
	/// Tears down the visuals and then asks MailManager for the hero using the package panel's mail
	/// index and selected card index; it yields nothing, so the whole body runs when StartCoroutine
	/// is called.
	/// </summary>
	IEnumerator Coroutine_GetMail()
	{
		PanelRoot.Hide<UIPanel_SelectPackage>();

		if(null != Fx_UI)
		{
			DestroyImmediate(Fx_UI);
			Fx_UI = null;
		}

		SceneState_SelectChar.instance.DestroyRenderTargetAvatar();
		targetTexture.SetActive( false );

		if( PanelRoot.Contains<UIPanel_SkillDesc_Gacha_Popup>() )
		{
			PanelRoot.Hide<UIPanel_SkillDesc_Gacha_Popup>();
		}

		Debug.Log( "PanelRoot.Get<UIPanel_SelectHero>().CurrentSelect.Card_Index = " + PanelRoot.Get<UIPanel_SelectPackage>().CurrentSelect.Card_Index );
		MailManager.instance.GetHero( PanelRoot.Get<UIPanel_SelectPackage>().mail_Index, PanelRoot.Get<UIPanel_SelectPackage>().CurrentSelect.Card_Index );
		yield break;
	}

	/// <summary>
	/// Same teardown as the claim path, then hides this panel.
	/// </summary>
	public void OnClick_Button_Close()
	{
		if(null != Fx_UI)
		{
			DestroyImmediate(Fx_UI);
			Fx_UI = null;
		}

		SceneState_SelectChar.instance.DestroyRenderTargetAvatar();
		targetTexture.SetActive( false );

		if( PanelRoot.Contains<UIPanel_SkillDesc_Gacha_Popup>() )
		{
			PanelRoot.Hide<UIPanel_SkillDesc_Gacha_Popup>();
		}

		PanelRoot.Hide( this );
	}

	/// <summary>
	/// Works as a toggle: clicking the slot whose description is already shown hides it, and any
	/// other slot fills the popup from SkillPreviewList[index - 1].
	/// </summary>
	private void showSpriteSkill( int index )
	{
		if( PanelRoot.Contains<UIPanel_SkillDesc_Gacha_Popup>() )
		{
			if( index == PanelRoot.Show<UIPanel_SkillDesc_Gacha_Popup>().SkillNum )
			{
				PanelRoot.Hide<UIPanel_SkillDesc_Gacha_Popup>();
				return;
			}
		}

		UIPanel_SkillDesc_Gacha_Popup tempPanel = PanelRoot.Show<UIPanel_SkillDesc_Gacha_Popup>();
		tempPanel.label_Name.text = SkillPreviewList[index - 1].SkillName;
		tempPanel.label_Desc.text = SkillPreviewList[index - 1].SkillDesc;
		tempPanel.SkillNum = index;
	}

	private void OnClick_Sprite_Skill_1()
	{
		showSpriteSkill( 1 );
	}

	private void OnClick_Sprite_Skill_2()
	{
		showSpriteSkill( 2 );
	}

	private void OnClick_Sprite_Skill_3()
	{
		showSpriteSkill( 3 );
	}

	/// <summary>
	/// Looks up the enchant exp record by index and returns 0 when there is no record.
	/// </summary>
	private int GetEnchantLevelUpExp( int i_EnchantExpInfoIndex, int i_currentEnchant )
	{
		Record_Hero_EnchantExp_Info recordEnchantExpInfo = GameKernel.GameDatabase.FindRecord( "Table_Hero_Enchant_Exp_Info", i_EnchantExpInfoIndex ) as Record_Hero_EnchantExp_Info;
		if( recordEnchantExpInfo != null )
		{
			return recordEnchantExpInfo.GetEnchantLevelUpExp( i_currentEnchant );
		}

		return 0;
	}

	private void OnClick_Button_HeroDetailInfo()
	{
		if( m_heroInfo != null )
		{
			// Opens the detail panel in hero mode and passes it the current hero.
			PanelRoot.Show<UIPanel_Detail>().isHeroDetail = true;
			PanelRoot.Get<UIPanel_Detail>().heroInfo = m_heroInfo;
		}
	}

	/// <summary>
	/// Tween callback that clears the panel but keeps the render-target avatar, then hides the
	/// panel.
	/// </summary>
	private void OnFinished_NoDestroyRenderTarget( UITweener tween )
	{
		Refresh( false );
		PanelRoot.Hide( this );
	}

	/// <summary>
	/// Drops the hero reference, hides the icons, texture and skill popup, and blanks the labels
	/// and skill slots; the avatar is destroyed only when asked.
	/// </summary>
	private void Refresh( bool i_DestroyRenderTarget = true )
	{
		if( i_DestroyRenderTarget )
		{
			SceneState_SelectChar.instance.DestroyRenderTargetAvatar();
		}

		m_heroInfo = null;

		JobNType.SetActive( false );
		classIcon.Refresh();
		typeIcon.Refresh();
		jobIcon.Refresh();
		targetTexture.SetActive( false );

		PanelRoot.Hide<UIPanel_SkillDesc_Gacha_Popup>();

		label_LvnName.text = string.Empty;
		label_Type_Value.text = string.Empty;
		label_Hp_Value.text = string.Empty;
		label_Strength_Value.text = string.Empty;
		label_Defense_Value.text = string.Empty;

		foreach( SkillPreview tempSkillPreview in SkillPreviewList )
		{
			tempSkillPreview.sprite_Skill.spriteName = string.Empty;
			tempSkillPreview.sprite_Skill.gameObject.SetActive( false );
			tempSkillPreview.sprite_Skill_BG.gameObject.SetActive( false );
			tempSkillPreview.SkillName = string.Empty;
			tempSkillPreview.SkillDesc = string.Empty;
		}
	}
}
