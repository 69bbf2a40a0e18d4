/*
 * Shows the hero drawn from a soul-stone gacha and lets the player either keep a choice or pay
 * gems to draw again. Assigning heroInfo drives the refresh: it renders the avatar, fills the
 * labels, icons and skill slots, and swaps in an element effect. Keeping the hero runs a coroutine
 * that sends the chosen slot number to the game service, registers the returned hero locally and
 * then calls Close. Start and the two exit paths pair up: Start turns undo off and preview lights
 * on, and both Close and OnRetrySelectSoulStone turn them back. The popup reads retry cost and the
 * candidate list from the UIPanel_SoulStoneSelectGacha panel, so that panel must be registered
 * first.
 */
using GameKernel;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[UIPanelPrefab("Prefabs/UI/SoulStoneShop/Panel_SoulStone_Result_Select_Popup", "Anchor_Center")]
public class UIPanel_SoulStone_Result_Select_Popup : MonoBehaviour
{
	public UILabel label_LvnName;
	public UILabel label_HeroViewStrengthen;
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

	public UIClassIcon classIcon;
	public UITypeIcon typeIcon;
	public UIJobIcon jobIcon;

	public List<SkillPreview>		SkillPreviewList		= new List<SkillPreview>();



	public GameObject JobNType;
	public GameObject FxTrans;
	public GameObject FxPrefab;
	public GameObject FxTrans_2;
	public GameObject Button_ok;
	public GameObject Button_RetryByGem;
	public UILabel Label_Price;

	public List<GameObject> IceFXPreabs = new List<GameObject>();
	public List<GameObject> FireFXPreabs = new List<GameObject>();
	public List<GameObject> ElectricFXPreabs = new List<GameObject>();
	public List<GameObject> EarthFXPreabs = new List<GameObject>();
	/// <summary>
	/// Holds the element effect currently spawned by updateFX; every teardown path destroys it at
	/// once so effects never stack.
	/// </summary>
	GameObject Fx_UI;


	public GameObject			targetTexture;

	HeroInfo					m_heroInfo;
	/// <summary>
	/// Snapshot of choiceNum taken in UpdateSelectHeroList; onExit compares against it to tell
	/// whether the player changed the pick.
	/// </summary>
	int							saveChoiceNum;
	int							choiceNum;
	bool						noMoreReTrySoulStoneGachaHero;
	

	public HeroInfo heroInfo
	{
		get { return m_heroInfo; }

		// The setter refreshes the whole panel, so NoMoreReTrySoulStoneGachaHero must be set
		// before heroInfo for the retry button state to apply.
		set
		{
			m_heroInfo = value;
			UpdateHeroInfo();
		}
	}

	public int ChoiceNum
	{
		get { return choiceNum; }

		set { choiceNum = value; }
	}

	public bool NoMoreReTrySoulStoneGachaHero
	{
		get { return noMoreReTrySoulStoneGachaHero; }

		set { noMoreReTrySoulStoneGachaHero = value; }
	}

	void Awake()
	{
		PanelRoot.Register<UIPanel_SoulStone_Result_Select_Popup>(this);
	}

	/// <summary>
	/// Closes without a server call when the pick is unchanged; otherwise it submits the new
	/// choice, and the coroutine closes the panel on success.
	/// </summary>
	void onExit()
	{
		if (choiceNum == saveChoiceNum)
		{
			Close();
		}
		else
		{
			StartCoroutine(Coroutine_P_CHARACTER_SOUL_STONE_GACHA_CHOICE_U());
		}
	}
	// Use this for initialization
	void Start()
	{
		// Undo stays off while this popup is up; Close and OnRetrySelectSoulStone set it back to
		// true.
		UndoRoot.UndoEnable = false;

		// show lightmap-preview.
		RootScript.Get<LobbyBGRoot>().ShowPreviewLights(true);

		// This effect is not kept in Fx_UI, so the DestroyImmediate calls in updateFX, Close and
		// the retry path do not touch it.
		GameObject Fx_UI_2 = Instantiate(FxPrefab, FxTrans.transform.position, Quaternion.identity) as GameObject;
		Fx_UI_2.transform.parent = FxTrans.transform;

		AudioManager.instance.PlayOneShot(2, "enchant_success_good", true);
	}

	void UpdateHeroInfo()
	{
		// A null hero leaves every label, icon and effect as it was.
		if (m_heroInfo == null)
		{
			return;
		}

		// hide popup if visible.
		if (PanelRoot.Contains<UIPanel_SkillDesc_SoulStone_Select_Result_Popup>())
		{
			PanelRoot.Hide<UIPanel_SkillDesc_SoulStone_Select_Result_Popup>();
		}

		SceneState_SelectChar.instance.ChangeRenderTargetAvatar(m_heroInfo);
		targetTexture.SetActive(true);

		// The cost comes from the gacha panel's record and is cast to int, the same way
		// OnClick_Button_RetryByGem reads it.
		int OneMoreCost = (int) PanelRoot.Get<UIPanel_SoulStoneSelectGacha>().recordSoulStoneHeroList.ReTryGemStone;

		if (noMoreReTrySoulStoneGachaHero == true)
		{
			Button_RetryByGem.SetActive(false);
			// With the retry button hidden, the OK button is moved to x = 0 so it sits centered; y
			// and z keep their current values.
			Button_ok.transform.localPosition = new Vector3(0f, Button_ok.transform.localPosition.y, Button_ok.transform.localPosition.z);
		}
		else
		{
			Button_RetryByGem.SetActive(true);
			Label_Price.text = OneMoreCost.ToString();
		}

		updateIconAndProperty();
		updateSkill();
		updateFX();

	}

	void updateIconAndProperty()
	{
		JobNType.SetActive(true);
		targetTexture.SetActive(true);

		classIcon.SetHeroClass(m_heroInfo.recordHeroInfo, (byte)0);
		typeIcon.HeroType = m_heroInfo.recordHeroInfo.HeroFormulaInfo.Type;
		jobIcon.JobType = m_heroInfo.recordHeroInfo.HeroFormulaInfo.Job;

		label_Job_Value.text = m_heroInfo.recordHeroInfo.HeroFormulaInfo.JOB_ToString;
		// The bracketed hex tags are NGUI color markup, so only the "Lv.N" part is drawn in
		// yellow, e.g. "[ffff00]Lv.1[-] " followed by the name.
		label_LvnName.text = "[ffff00]Lv." + m_heroInfo.lv.ToString() + "[-] " + m_heroInfo.Name;
		label_Type_Value.text = m_heroInfo.recordHeroInfo.HeroFormulaInfo.TYPE_ToString;

		//set enchant lv //
		if (m_heroInfo.enchant_lv > 0)
		{
			label_HeroViewStrengthen.text = "+" + m_heroInfo.enchant_lv.ToString();
		}
		else
		{
			label_HeroViewStrengthen.text = string.Empty;
		}

		label_Hp_Value.text = m_heroInfo.HpMax.ToString();
		label_Strength_Value.text = m_heroInfo.AttackPower.ToString();
		label_Defense_Value.text = m_heroInfo.DefensivePower.ToString();
		label_MagicStrength_Value.text = m_heroInfo.MagicPower.ToString();
		label_MagicDefense_Value.text = m_heroInfo.MagicDefensivePower.ToString();
		MaxLV_Value.text = "Lv." + m_heroInfo.LvMax.ToString();
	}

	void updateFX()
	{
		if (null != Fx_UI)
		{
			UnityEngine.Object.DestroyImmediate(Fx_UI);
			Fx_UI = null;
		}

		// Picks the effect variant from the hero class: class 4 gives slot 1, 5 gives 2, 6 gives
		// 3, and any other class gives slot 0. For example, a class 5 Fire hero spawns
		// FireFXPreabs[2]. Each effect list therefore needs at least four entries.
		int index = 0;

		if (m_heroInfo.recordHeroInfo.HeroDescInfo.Class == 4)
			index = 1;
		else if (m_heroInfo.recordHeroInfo.HeroDescInfo.Class == 5)
			index = 2;
		else if (m_heroInfo.recordHeroInfo.HeroDescInfo.Class == 6)
			index = 3;

		switch (m_heroInfo.recordHeroInfo.HeroFormulaInfo.Type)
		{
			case Hero_Formula_Info.eType.Ice:
				Fx_UI = Instantiate(IceFXPreabs[index], FxTrans_2.transform.position, Quaternion.identity) as GameObject;
				break;
			case Hero_Formula_Info.eType.Fire:
				Fx_UI = Instantiate(FireFXPreabs[index], FxTrans_2.transform.position, Quaternion.identity) as GameObject;
				break;
			case Hero_Formula_Info.eType.Electric:
				Fx_UI = Instantiate(ElectricFXPreabs[index], FxTrans_2.transform.position, Quaternion.identity) as GameObject;
				break;
			case Hero_Formula_Info.eType.Earth:
				Fx_UI = Instantiate(EarthFXPreabs[index], FxTrans_2.transform.position, Quaternion.identity) as GameObject;
				break;
			// Types other than the four elements spawn no effect, so Fx_UI stays null and nothing
			// is parented.
			default:
				break;
		}

		if (Fx_UI != null)
		{
			Fx_UI.transform.parent = FxTrans_2.transform;
		}
	}

	void updateSkill()
	{

		if (m_heroInfo.recordHeroInfo.HeroLeaderSkill.recordSkillInfo != null)
		{
			label_LeaderSkillName_Value.text = m_heroInfo.recordHeroInfo.HeroLeaderSkill.recordSkillInfo.Name;
			label_LeaderSkillDesc_Value.text = m_heroInfo.recordHeroInfo.HeroLeaderSkill.recordSkillInfo.Description;
		}
		else
		{
			label_LeaderSkillName_Value.text = "[ff0000]" + LocaleString.Find("Common.NoHave") + "[-]";
			label_LeaderSkillDesc_Value.text = string.Empty;
		}

		// With no tag skill the labels show the same "none" text as the leader skill.
		if (m_heroInfo.recordHeroInfo.HeroTagSkill.recordSkillInfo != null)
		{
			label_TagSkillName_Value.text = m_heroInfo.recordHeroInfo.HeroTagSkill.recordSkillInfo.Name;
			label_TagSkillDesc_Value.text = m_heroInfo.recordHeroInfo.HeroTagSkill.recordSkillInfo.Description;
		}
		else
		{
			label_TagSkillName_Value.text = "[ff0000]" + LocaleString.Find("Common.NoHave") + "[-]";
			label_TagSkillDesc_Value.text = string.Empty;
		}

		// Every preview slot is cleared first, so slots left over from a previous hero with more
		// skills end up hidden.
		foreach (var iter in SkillPreviewList)
		{
			iter.sprite_Skill.spriteName = string.Empty;
			iter.sprite_Skill.gameObject.SetActive(false);
			iter.sprite_Skill_BG.gameObject.SetActive(false);
			iter.SkillName = string.Empty;
			iter.SkillDesc = string.Empty;
		}

		for (int i = 0; i < m_heroInfo.recordHeroInfo.HeroSkillList.Length; ++i)
		{
			// Skill i fills slot i; a skill without info leaves its slot hidden, and slots are not
			// compacted.
			if (m_heroInfo.recordHeroInfo.HeroSkillList[i].recordSkillInfo != null)
			{
				// Running out of slots stops the loop, so skills past SkillPreviewList.Count are
				// not shown.
				if (SkillPreviewList.Count <= i) return;

				SkillPreviewList[i].sprite_Skill.gameObject.SetActive(true);
				SkillPreviewList[i].sprite_Skill_BG.gameObject.SetActive(true);

				SkillPreviewList[i].sprite_Skill.spriteName = m_heroInfo.recordHeroInfo.HeroSkillList[i].recordSkillInfo.SpriteName;
				// The name gets the MP cost appended in parentheses, e.g. a skill needing 30 MP
				// reads as its name, then "(", the localized MP label, ":30)".
				SkillPreviewList[i].SkillName = m_heroInfo.recordHeroInfo.HeroSkillList[i].recordSkillInfo.Name + "(" + LocaleString.Find("Common.RequireMp") + ":" + m_heroInfo.recordHeroInfo.HeroSkillList[i].recordSkillInfo.RequireMp.ToString() + ")";
				SkillPreviewList[i].SkillDesc = m_heroInfo.recordHeroInfo.HeroSkillList[i].recordSkillInfo.Description;
			}
		}
	}

	void showSpriteSkill(int index)
	{

		// A second click on the same skill toggles the description popup off. The check reads
		// SkillNum from the panel returned by Show, so the comparison uses the number stored by
		// the previous click.
		if (PanelRoot.Contains<UIPanel_SkillDesc_SoulStone_Select_Result_Popup>() == true && index == PanelRoot.Show<UIPanel_SkillDesc_SoulStone_Select_Result_Popup>().SkillNum)
		{
			PanelRoot.Hide<UIPanel_SkillDesc_SoulStone_Select_Result_Popup>();
			return;
		}

		UIPanel_SkillDesc_SoulStone_Select_Result_Popup popup = PanelRoot.Show<UIPanel_SkillDesc_SoulStone_Select_Result_Popup>();
		// Click handlers pass 1-based numbers, so skill 1 reads SkillPreviewList[0].
		popup.label_Name.text = SkillPreviewList[(index - 1)].SkillName;
		popup.label_Desc.text = SkillPreviewList[(index - 1)].SkillDesc;
		popup.SkillNum = index;
	}

	void OnClick_Sprite_Skill_1()
	{
		showSpriteSkill(1);
	}

	void OnClick_Sprite_Skill_2()
	{
		showSpriteSkill(2);
	}

	void OnClick_Sprite_Skill_3()
	{
		showSpriteSkill(3);
	}

	void OnClick_Button_HeroDetailInfo()
	{
		//입력차단
		if (false == UITouchBlocker.TryLock(string.Empty))
			return;

		if (m_heroInfo != null)
		{
			// Show returns the detail panel to set its flag; the hero itself is then assigned
			// through Get on the same registered panel.
			PanelRoot.Show<UIPanel_Detail>().isHeroDetail = true;
			PanelRoot.Get<UIPanel_Detail>().heroInfo = m_heroInfo;
		}
	}

	bool bSelectHero = false;
	void OnClick_Button_Select()
	{
		//입력차단
		if (false == UITouchBlocker.TryLock(string.Empty))
			return;

		if (bSelectHero == true)
		{
			return;
		}

		// The coroutine runs on this component, so the panels stay until its Close hides them.
		StartCoroutine(Coroutine_P_CHARACTER_SOUL_STONE_GACHA_CHOICE_U());
	}

	/// <summary>
	/// Sends the player's pick to the server and, on success, adds the returned hero to the local
	/// roster before closing.
	/// </summary>
	public IEnumerator Coroutine_P_CHARACTER_SOUL_STONE_GACHA_CHOICE_U()
	{
		// touch block.
		Player_Info.instance.useTouch(false);

		if (heroInfo == null)
		{
			// reset.
			Player_Info.instance.useTouch(true);
			bSelectHero = false;

			yield break;
		}

		WebServiceFacade<Game> webFacade = new WebServiceFacade<Game>();
		// The service header is set before building the encrypted call.
		webFacade.Service.EShdValue = CryptoFacade._header;

		var encrypt = CryptoFacade.EncryptCallServiceEx<o_character_soulstone_gacha_choice_u, i_character_soulstone_gacha_choice_u, Game>
			(
			webFacade,
			webFacade.Service.P_CHARACTER_SOUL_STONE_GACHA_CHOICE_U,
			webFacade.Service.BeginSP_CALL_RAW_GAME,
			webFacade.Service.EndSP_CALL_RAW_GAME,
			new i_character_soulstone_gacha_choice_u
				{
					i_user_no = Player_Info.instance.User_no,
					i_char_index = (int)this.heroInfo.index,
					i_char_no = this.heroInfo.char_no,
					i_choice_no = (byte)choiceNum
				}
			);

		yield return encrypt.coroutine;

		o_character_soulstone_gacha_choice_u output = encrypt.Value;

		// A nonzero result means failure: touch is restored and the error handler runs, but the
		// popup stays open so the player can try again.
		if (output.o_result != 0)
		{
			// reset.
			Player_Info.instance.useTouch(true);
			bSelectHero = false;

			int ResultCode = output.o_result;
			
			yield return RootScript.HandleLogicErrorWebService(output);

			yield break;
		}
		CreateHeroDesc create_hero_desc = new CreateHeroDesc();
		create_hero_desc.Clear();
		create_hero_desc.char_no = output.o_char_no;
		create_hero_desc.char_index = output.o_char_index;
		// The new hero record is built from the server's char number and index and always starts
		// at level 1.
		create_hero_desc.char_level = 1;

		var newHeroInfo = Player_Info.instance.CreateUpdateHeroInfo(create_hero_desc);

		if (newHeroInfo != null)
		{
			newHeroInfo.new_hero = true;		//신규영웅이라는 것을 설정
			newHeroInfo.event_skill = (GameKernel.SecureInt)Player_Info.instance.Buff_UI_Mgr.GetEventHeroBuffSKill((int)newHeroInfo.index);	//스킬 버프시기에 이벤트 버프 여부가 판단되어 적용될수 있도록 하기위함
			int[] heroIndex = { output.o_char_index };
			// The illustration update is awaited before the CRM call and before Close.
			yield return StartCoroutine(Player_Info.instance.Coroutine_UpdateIllust(heroIndex));

			CRMManager.instance.SetCrmHero(CRMManager.E_CRM_TYPE.Evolution, newHeroInfo);
		}

		Player_Info.instance.useTouch(true);
		Close();
	}

	/// <summary>
	/// Undoes what Start and UpdateHeroInfo set up: effect, description popup, preview lights,
	/// render avatar and target texture. It also hides the parent gacha panel, so the whole gacha
	/// flow ends here.
	/// </summary>
	void Close()
	{
		if (null != Fx_UI)
		{
			UnityEngine.Object.DestroyImmediate(Fx_UI);
			Fx_UI = null;
		}

		// hide popup.
		if (PanelRoot.Contains<UIPanel_SkillDesc_SoulStone_Select_Result_Popup>())
		{
			PanelRoot.Hide<UIPanel_SkillDesc_SoulStone_Select_Result_Popup>();
		}

		// hide lightmap-preview.
		RootScript.Get<LobbyBGRoot>().ShowPreviewLights(false);

		SceneState_SelectChar.instance.DestroyRenderTargetAvatar();

		targetTexture.SetActive(false);

		bSelectHero = false;

		if (PanelRoot.Contains<UIPanel_SoulStoneSelectGacha>() == true)
		{
			PanelRoot.Hide<UIPanel_SoulStoneSelectGacha>();
		}

		UndoRoot.UndoEnable = true;

		PanelRoot.Hide(this);
	}

	void OnClick_Button_RetryByGem()
	{
		//입력차단
		if (false == UITouchBlocker.TryLock(string.Empty))
			return;

		int OneMoreCost = (int) PanelRoot.Get<UIPanel_SoulStoneSelectGacha>().recordSoulStoneHeroList.ReTryGemStone;

		// With too few gems, a yes/no prompt offers the gem shop instead of the retry.
		if ((long)Player_Info.instance.Gem < OneMoreCost)
		{
			PanelRoot.Show<UIPanel_Message_YesNo>().ShowMessage(LocaleString.Find("Shop.GemShortageBuyGem"),
																new UIPanel_Message_YesNo.on_Callback(OnOpenGemShop),
																null,
																LocaleString.Find("Common.Yes"),
																LocaleString.Find("Common.No"));

			return;
		}

		// The localized warning has the cost formatted into its {0} placeholder.
		string msg = string.Format(LocaleString.Find("Lobby.SoulStoneShop.GachaHero.ReTryWanning"),
								   OneMoreCost);

		PanelRoot.Show<UIPanel_Message_YesNo_UseGem>().ShowMessage(msg,
																   OneMoreCost,
																   new UIPanel_Message_YesNo_UseGem.on_Callback(OnRetrySelectSoulStone),
																   null,
																   string.Empty,
																   string.Empty);
	}

	/// <summary>
	/// Runs when the gem retry is confirmed. It tears down like Close but leaves
	/// UIPanel_SoulStoneSelectGacha open and asks it to run the extra draw.
	/// </summary>
	void OnRetrySelectSoulStone()
	{
		if (null != Fx_UI)
		{
			UnityEngine.Object.DestroyImmediate(Fx_UI);
			Fx_UI = null;
		}

		// hide popup.
		if (PanelRoot.Contains<UIPanel_SkillDesc_SoulStone_Select_Result_Popup>())
		{
			PanelRoot.Hide<UIPanel_SkillDesc_SoulStone_Select_Result_Popup>();
		}

		// hide lightmap-preview.
		RootScript.Get<LobbyBGRoot>().ShowPreviewLights(false);

		SceneState_SelectChar.instance.DestroyRenderTargetAvatar();

		targetTexture.SetActive(false);

		// processing GEM-retry!!!
		PanelRoot.Get<UIPanel_SoulStoneSelectGacha>().OnGacha_RETRY_OneMore();

		UndoRoot.UndoEnable = true;

		PanelRoot.Hide(this);
	}

	void OnOpenGemShop()
	{
		PanelRoot.Show<UIPanel_GemShop>();
	}

	/// <summary>
	/// Fills one book slot per new gacha hero and hides the slots it does not need. If there are
	/// more heroes than slots, the extras are dropped.
	/// </summary>
	public void UpdateSelectHeroList()
	{
		// clear.
		foreach (var iter in evolutionHeroList)
			iter.gameObject.SetActive(false);

		int index = 0;

		foreach (var iter in PanelRoot.Get<UIPanel_SoulStoneSelectGacha>().SoulStoneNewHeroList)
		{
			if (index >= evolutionHeroList.Count)
				break;

			evolutionHeroList[index].gameObject.SetActive(true);
			iter.choiced = false;
			evolutionHeroList[index].herobookInfo = iter;
			evolutionHeroList[index].UpdateInfo();

			index++;
		}

		// The default pick is the last hero, e.g. three candidates give choiceNum 2. Both fields
		// get this value, so onExit sees no change until the player picks another.
		saveChoiceNum = choiceNum = PanelRoot.Get<UIPanel_SoulStoneSelectGacha>().SoulStoneNewHeroList.Count - 1;
		evolutionHeroList[choiceNum].herobookInfo.choiced = true;
		evolutionHeroList[choiceNum].Update_Item_Selection();
	}
	public void ClearAllChoicedEvolutionNewHeroList()
	{
		foreach (var hero_info in evolutionHeroList)
		{
			// Only visible slots are cleared, because hidden slots may still hold a herobookInfo
			// from an earlier fill.
			if (hero_info.gameObject.activeSelf == true)
			{
				hero_info.herobookInfo.choiced = false;
				hero_info.Update_Item_Selection();
			}
		}
	}

	[SerializeField]
	List<UIItem_Book> evolutionHeroList = new List<UIItem_Book>();
}
