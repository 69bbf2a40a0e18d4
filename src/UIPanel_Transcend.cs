/*
 * Runs hero transcendence, in which a target hero consumes a material hero for gold or gems.
 * Callers set TargetHeroInfo and MaterialHeroInfo, and the two Update methods refresh the slots,
 * cost label and button. OnClick_Transcend checks gold. On a shortage it offers the gem path
 * through OnTranscend_Gem, which in turn offers the gem shop if gems are short. Both paths ask for
 * confirmation when the material carries runes, then call the server coroutine with currency type
 * 0 for gold or 1 for gems. On success it updates the currencies and the target's step, plays the
 * effect, shows the result popup, removes the material hero and resets the panel.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;

[UIPanelPrefab("Prefabs/UI/TeamSetting/Panel_Transcend", "Anchor_Center")]
public class UIPanel_Transcend : MonoBehaviour
{
	public UIButton Button_Transcend;

	public GameObject FxTrans;
	public GameObject Transcend_UIFxPrefab;
	public GameObject FX;

	public UIItem_PartySlot targetHeroSlot;
    public UILabel Label_targetHeroName;
    public UIItem_PartySlot MateriaHeroSlot;
    public UILabel Label_MateriaHeroName;
	public GameObject MateriaSlotEmpty;
	public UILabel Label_Transcend_Msg;
	public UILabel Label_Transcend_Gold;

    HeroInfo m_TargetHeroInfo;
    HeroInfo m_MaterialHeroInfo;
    /// <summary>
    /// The setter dereferences value, so it must not be null.
    /// </summary>
    public HeroInfo TargetHeroInfo { get { return m_TargetHeroInfo; } set { m_TargetHeroInfo = value; m_TargetHeroInfo.targeted = true; } }
    public HeroInfo MaterialHeroInfo { get { return m_MaterialHeroInfo; } set { m_MaterialHeroInfo = value; } }


    void Awake()
    {
        PanelRoot.Register<UIPanel_Transcend>(this);

		// onExit is registered with UndoRoot against this panel; it stops the effect and notifies
		// the selection-state receiver.
		UndoRoot.StackCommand(this, onExit);

		// The effect is only active between show finishing and hide beginning.
		GetComponent<ShowHidePanel>().onShowFinished = onShowFinished;
		GetComponent<ShowHidePanel>().onHideBegin = onHideBegin;

    }

	void onShowFinished()
	{
		FX.SetActive(true);
	}

	void onHideBegin()
	{
		FX.SetActive(false);
	}


	void onExit()
	{
		FX.SetActive(false);
		RootScript.Get<UIEventReceiver_SelectCharState>().OnCloseTranscend();
	}


	void Start()
	{

		// Fills the target view only if TargetHeroInfo was assigned before Start; otherwise
		// nothing changes.
		UpdateTargetHeroInfo();
	}

	public int GetTranscend_AddLV_Max(int i_TranscendInfoIndex, int i_TranscendLevel)
	{
		// Both lookups read a TranscendenceConfiguration record by index and return 0 when no
		// matching record is found.
		Record_Hero_Transcend_Info record = GameKernel.GameDatabase.FindRecord("TranscendenceConfiguration", i_TranscendInfoIndex) as Record_Hero_Transcend_Info;
		if (record != null)
		{
			return record.GetTranscend_AddLV_Max(i_TranscendLevel);
		}
		

		return 0;
	}

	public int GetTranscendCost(int i_TranscendInfoIndex, int i_TranscendLevel)
	{
		Record_Hero_Transcend_Info record = GameKernel.GameDatabase.FindRecord("TranscendenceConfiguration", i_TranscendInfoIndex) as Record_Hero_Transcend_Info;
		if (record != null)
		{
			return record.GetTranscendMoney(i_TranscendLevel);
		}


		return 0;
	}

    public void UpdateTargetHeroInfo()
    {
        if (m_TargetHeroInfo != null)
        {
            targetHeroSlot.heroInfo = m_TargetHeroInfo;
            targetHeroSlot.IsEmpty = false;
            targetHeroSlot.UpdateInfo();
            Label_targetHeroName.text = m_TargetHeroInfo.Name;
            Label_MateriaHeroName.text = string.Empty;
            Label_Transcend_Gold.text = "0";
            // The button is disabled only when there is no material; otherwise its state is left
            // unchanged.
            if (m_MaterialHeroInfo == null)
            {
                Button_Transcend.isEnabled = false;
            }

            // The message shows two console values cast to int, which drops any fraction.
            int targetLv = (int)ConsoleValue.Find("HeroTranscendEnableLevel");
            int LvLimit = (int)ConsoleValue.Find("HeroTranscendEnableAddLvMAX");
            Label_Transcend_Msg.text = string.Format(LocaleString.Find("Lobby.Transcend.Msg"), targetLv, LvLimit);

        }
    }

    public void UpdateMaterialHeroInfo()
    {
        if (m_MaterialHeroInfo != null)
        {
            MateriaHeroSlot.gameObject.SetActive(true);
            MateriaSlotEmpty.SetActive(false);
            MateriaHeroSlot.heroInfo = m_MaterialHeroInfo;
            MateriaHeroSlot.IsEmpty = false;
            Label_MateriaHeroName.text = m_MaterialHeroInfo.Name;
            MateriaHeroSlot.UpdateInfo();
			

			// Cost is keyed by the target's ExpInfoIndex and its current transcend step. "{0:#,0}"
			// groups thousands, e.g. 12500 becomes "12,500" with a comma separator.
			int materialCost = GetTranscendCost((int)m_TargetHeroInfo.recordHeroInfo.HeroDescInfo.ExpInfoIndex, m_TargetHeroInfo.transcend_Step);
			Label_Transcend_Gold.text = string.Format("{0:#,0}", materialCost);

            Button_Transcend.isEnabled = true;
        }
        else
        {
            Button_Transcend.isEnabled = false;
            MateriaHeroSlot.heroInfo = null;
            MateriaHeroSlot.IsEmpty = true;
            MateriaHeroSlot.gameObject.SetActive(false);
			MateriaSlotEmpty.SetActive(true);
			Label_Transcend_Gold.text = "0";
        }
    }

    public void OnClick_MaterialSlot()
    {
        if (m_MaterialHeroInfo != null)
        {
            m_MaterialHeroInfo.selected = false;
            m_MaterialHeroInfo.choiced = false;
            m_MaterialHeroInfo = null;
            // The flags are cleared before the inventory refreshes, so the hero shows as
            // selectable again.
            PanelRoot.Get<UIPanel_MaterialInventory>().UpdateStateHeroList();
            UpdateMaterialHeroInfo();
        }
    }

    public void Reset_Transcend()
    {
        UpdateTargetHeroInfo();
        UpdateMaterialHeroInfo();
    }

    public void Remove_MaterialSlot()
    {
        m_MaterialHeroInfo = null;
        UpdateMaterialHeroInfo();
    }

    public void OnClick_Transcend()
    {
        if (!UITouchBlocker.TryLock())
        {
            return;
        }
        if (m_MaterialHeroInfo == null)
        {
            return;
        }
		
		int materialCost = GetTranscendCost((int)m_TargetHeroInfo.recordHeroInfo.HeroDescInfo.ExpInfoIndex, m_TargetHeroInfo.transcend_Step);
		// Gold is cast to long for the comparison. When it is short, the cost is converted to gems
		// and a shortage popup offers OnTranscend_Gem as its confirm action.
		if ((long)Player_Info.instance.Gold < materialCost)
		{
			int translatedGemClac = ShopManager.instance.ClacGoldToGemCost(materialCost);

			PanelRoot.Show<UIPanel_Store_GoldShortageUseGem>().UpdateInfo(translatedGemClac, OnTranscend_Gem);

			return;
		}

        CheckRuneHero();
    }

    void CheckRuneHero()
    {
        // A material hero holding runes needs an extra yes/no. "No" passes a null callback, so
        // nothing happens.
        if(0 < m_MaterialHeroInfo.RuneCount())
        {
            PanelRoot.Show<UIPanel_Message_YesNo_Sub>().ShowMessage(LocaleString.Find("Lobby.Transcend.RuneMaterialHero"), OnTranscend, null, LocaleString.Find("Common.Yes"), LocaleString.Find("Common.No"));
        }
        else
        {
            OnTranscend();
        }
    }

	void OnTranscend_Gem()
	{
		// Cost is recomputed from the target's current step rather than cached.
		int materialCost = GetTranscendCost((int)m_TargetHeroInfo.recordHeroInfo.HeroDescInfo.ExpInfoIndex, m_TargetHeroInfo.transcend_Step);
		int translatedGemClac = ShopManager.instance.ClacGoldToGemCost(materialCost);

		// If gems are also short, the gem shop is offered instead.
		if (Player_Info.instance.Gem < translatedGemClac)
		{
           PanelRoot.Show<UIPanel_Message_YesNo>().ShowMessage(LocaleString.Find("Shop.GemShortageBuyGem"), OnOpenGemShop, null, LocaleString.Find("Common.Yes"), LocaleString.Find("Common.No"));
			return;
		}

        CheckRuneHero_Gem();
    }

    void CheckRuneHero_Gem()
    {
        if (0 < m_MaterialHeroInfo.RuneCount())
        {
            PanelRoot.Show<UIPanel_Message_YesNo_Sub>().ShowMessage(LocaleString.Find("Lobby.Transcend.RuneMaterialHero"), OnTranscend_Gem_Next, null, LocaleString.Find("Common.Yes"), LocaleString.Find("Common.No"));
        }
        else
        {
            OnTranscend_Gem_Next();
        }
    }

	void OnTranscend_Gem_Next()
	{
		StartCoroutine(Coroutine_P_CHARACTER_TRANSCENDENCE_UD(true));
	}


	void OnOpenGemShop()
	{
		PanelRoot.Show<UIPanel_GemShop>();
	}

	void OnTranscend()
	{
		StartCoroutine(Coroutine_P_CHARACTER_TRANSCENDENCE_UD(false));
	}
	
	IEnumerator Coroutine_Transcend_Event()
	{
		Player_Info.instance.useTouch(false);
		AudioManager.instance.PlayOneShot(AudioManager.ChannelName.SFX, "soulstone_explosion");

		// The effect is parented under FxTrans after it is spawned at that position.
		GameObject fx = Instantiate(Transcend_UIFxPrefab, FxTrans.transform.position, Quaternion.identity) as GameObject;
		fx.transform.parent = FxTrans.transform;

		// After 1.5 seconds the white fade starts and the result popup opens.
		yield return new WaitForSeconds(1.5f);
		StartCoroutine(SceneState_SelectChar.instance.Coroutine_WhiteFadein());

		UIPanel_Transcend_Result_Popup panelTranscendResultPopup = PanelRoot.Show<UIPanel_Transcend_Result_Popup>();
		// Assigning heroInfo makes the popup fill its view right away.
		panelTranscendResultPopup.GetComponent<UIPanel_Transcend_Result_Popup>().heroInfo = m_TargetHeroInfo;

		if(m_MaterialHeroInfo != null)
		{
			m_MaterialHeroInfo.selected = false;
			m_MaterialHeroInfo.choiced = false;

			// The material is removed from the player's hero list by char_no. The field is cleared
			// in either case.
			Player_Info.instance.RemoveHeroList(m_MaterialHeroInfo.char_no);

		}
		m_MaterialHeroInfo = null;

		// Waits for the inventory to rebuild before Reset_Transcend, so both panels match the new
		// hero list.
		yield return StartCoroutine(PanelRoot.Get<UIPanel_MaterialInventory>().Coroutine_ReFreshHeroList());

		Reset_Transcend();
		Player_Info.instance.useTouch(true);
	}

	public IEnumerator Coroutine_P_CHARACTER_TRANSCENDENCE_UD(bool i_useGem)
	{
		Player_Info.instance.useTouch(false);

		// The server takes currency_type 0 for gold and 1 for gems.
		byte currencyType = 0;
		if(i_useGem)
		{
			currencyType = 1;
		}

		WebServiceFacade<Game> webFacade = new WebServiceFacade<Game>();
		// The crypto header is set on the service before the encrypted call is built.
		webFacade.Service.EShdValue = CryptoFacade._header;
		var arEncrypt = CryptoFacade.EncryptCallServiceEx(webFacade, webFacade.Service.P_CHARACTER_TRANSCENDENCE_UD,
			webFacade.Service.BeginSP_CALL_RAW_GAME, webFacade.Service.EndSP_CALL_RAW_GAME,
			 new i_character_transcendence_ud
			 {
				 i_user_no = Player_Info.instance.User_no,
				 i_dest_char_no = m_TargetHeroInfo.char_no,
				 i_dest_char_index = m_TargetHeroInfo.index,
				 i_dest_char_level = (byte)m_TargetHeroInfo.lv,
				 i_enchant_level2_s = (byte)m_TargetHeroInfo.transcend_Step,
				 i_src_char_no = m_MaterialHeroInfo.char_no,
				 i_src_char_index = m_MaterialHeroInfo.index,
				 currency_type = currencyType,
			 });

		yield return arEncrypt.coroutine;
		o_character_transcendence_ud output = arEncrypt.Value;
		// A nonzero o_result is an error: touch is re-enabled first, then the error handler runs
		// and the coroutine stops.
		if (output.o_result != 0)
		{
			Player_Info.instance.useTouch(true);
			yield return RootScript.HandleLogicErrorWebService(output);
			yield break;
		}
		else
		{
			// Currency totals are taken from the server response, not deducted locally.
			Player_Info.instance.Gem = (uint)output.o_cur_gemstone;
			Player_Info.instance.Gold = (uint)output.o_current_money;

			m_TargetHeroInfo.targeted = true;
			// The step is replaced by the server's end level, then UpdateTranscend is called so
			// the hero reflects it.
			m_TargetHeroInfo.transcend_Step = output.o_enchant_level2_e;
            m_TargetHeroInfo.UpdateTranscend();

            yield return StartCoroutine(Coroutine_Transcend_Event());

			// Recorded only after the effect sequence has finished.
			CRMManager.instance.SetCrmDay(CRMManager.E_CRM_TYPE.Transcend);


		}

		Player_Info.instance.useTouch(true);
	}

}
