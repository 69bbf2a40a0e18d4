/*
 * Runs a rune evolution panel built from one target slot, a list of material slots, a preview of
 * the evolved rune and an evolve button priced in honor points. Runes come in through
 * InsertTargetRune or AutoInsertRune. The first rune fills the target after a class-limit check.
 * Later runes must be exactly one class higher, agree with the target on being gold or not, and
 * fill the first empty material slot. NextRuneSlotEnable keeps only the first empty material slot
 * open, and CheckRuneSlot enables the button only when the target and every material slot are
 * filled. Evolving calls the server, updates the inventory and honor points, plays an effect,
 * shows the made rune and clears the panel through ReFresh.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class UIRune_Evolution : UnityEngine.MonoBehaviour
{
	public UIButton button_Evolution;
	public UILabel label_Cost;

	public UnityEngine.GameObject FxTrans;
	public UnityEngine.GameObject UIFxPrefab;

	public UIItem_RuneConvertSlot runeTarget;
	public UIItem_RuneConvertSlot_Resurt runeResult;

	/// <summary>
	/// Evolved rune returned by the server call. Coroutine_Evolution_Event clears it before each
	/// request and treats null afterwards as failure.
	/// </summary>
	private RuneInfo newRune;
	/// <summary>
	/// Material slots in fill order. The first empty entry is the one kept equip-enabled, and the
	/// server receives the indexes in this order.
	/// </summary>
	public System.Collections.Generic.List<UIItem_RuneConvertSlot> m_runeSlotList = new System.Collections.Generic.List<UIItem_RuneConvertSlot>();
	[UnityEngine.SerializeField]
	private UITextureFromAssetBundle m_BgTexture;

	private void Start()
	{
		if (null != m_BgTexture)
		{
			m_BgTexture.spriteName = "rune_under_reinforce";
		}
	}

	private void Update()
	{
	}

	/// <summary>
	/// A target click clears the whole panel. A material click lowers that rune's choicedCount and
	/// clears choiced only when the count reaches zero, so a rune placed in several slots stays
	/// marked until its last copy is removed.
	/// </summary>
	public void OnClick_RuneSlot(int index, bool i_isTarget)
	{
		if (true == i_isTarget)
		{
			AudioManager.instance.PlayOneShot(2, "rune_release");

			ReFresh();
		}
		else
		{
			foreach (UIItem_RuneConvertSlot item in m_runeSlotList)
			{
				if (index == item.index)
				{
					// Guards the count so it never goes below zero.
					if (0 < item.runeInfo.choicedCount)
						--item.runeInfo.choicedCount;

					if ((int)item.runeInfo.choicedCount == 0)
						item.runeInfo.choiced = false;

					PanelRoot.Get<UIPanel_RuneConvertInventory>().UpdateChoicedRuneList();

					item.runeInfo = null;

					AudioManager.instance.PlayOneShot(2, "rune_release");

					break;
				}
			}

			// Removal always leaves an empty slot, so CheckRuneSlot will disable the button here.
			NextRuneSlotEnable();
			CheckRuneSlot();
		}
	}

	void OnClick_EvolutionReset()
	{
		if (false == UITouchBlocker.TryLock())
			return;

		AudioManager.instance.PlayOneShot(2, "rune_release");

		ReFresh();
	}

	void OnClick_Evolution()
	{
		// A false return from TryLock means the click is ignored.
		if (false == UITouchBlocker.TryLock())
			return;

		// 유저 정보 체크
		if (Player_Info.instance.Honor_point < GetCost(runeTarget.runeInfo.recordRuneInfo.Type, runeTarget.runeInfo.recordRuneInfo.Class))
		{
			// 명예포인트 부족
			PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Shop.HonorPTShortage"));
			// With too few honor points the request is never started; the cost comes from the
			// target's type and class through GetCost.
			return;
		}

		StartCoroutine(Coroutine_Evolution_Event());
	}

	/// <summary>
	/// Disables touch, runs the server call, and either reports failure or plays the effect, shows
	/// the new rune and refreshes the panel. Touch is re-enabled on both paths.
	/// </summary>
	IEnumerator Coroutine_Evolution_Event()
	{
		Player_Info.instance.useTouch(false);

		// Cleared so a rune from an earlier run cannot be taken as this run's success.
		newRune = null;

		yield return StartCoroutine(Coroutine_P_MEMBER_RUNE_EVOLUTION());


		// newRune stays null when the server returns an error, and also when InsertRuneList
		// returns null.
		if (null == newRune)
		{
			Player_Info.instance.useTouch(true);

			// 진화룬 생성 실패 했습니다.
			PanelRoot.Show<UIPanel_Message_Notice>().ShowMessage(LocaleString.Find("Lobby.RuneConvert.Evolution.notEvolution"), null, false);
			yield break;
		}

		AudioManager.instance.PlayOneShot(2, "soulstone_explosion");

		GameObject fx = Instantiate(UIFxPrefab, FxTrans.transform.position, Quaternion.identity) as GameObject;
		fx.transform.parent = FxTrans.transform;

		// Holds the popup back for 1.5 seconds so the effect plays first.
		yield return new WaitForSeconds(1.5f);

		PanelRoot.Show<UIPanel_Rooting_Item_Popup>().runeInfo = newRune;

		ReFresh();

		Player_Info.instance.useTouch(true);
	}

	public void initialize()
	{
		Reset();

		PanelRoot.Show<UIPanel_Message_Notice>().ShowMessage(LocaleString.Find("Lobby.RuneConvert.Evolution.selectEvolutionRune"), null, true);
	}

	/// <summary>
	/// Returns the target and material runes' choiced flags to zero and false, empties all slots,
	/// hides the preview and zeroes the cost. Only the target slot is re-enabled here.
	/// </summary>
	public void Reset()
	{
		label_Cost.text = "0";
		button_Evolution.isEnabled = false;

		if (null != runeTarget.runeInfo)
		{
			runeTarget.runeInfo.choicedCount = 0;
			runeTarget.runeInfo.choiced = false;
		}
		runeTarget.runeInfo = null;
		runeTarget.SetEquipEnable(true);

		// 슬롯 리스트 Clear
		foreach (UIItem_RuneConvertSlot item in m_runeSlotList)
		{
			if (null != item.runeInfo)
			{
				item.runeInfo.choicedCount = 0;
				item.runeInfo.choiced = false;
			}
			item.runeInfo = null;
		}

		// 진화된 룬
		runeResult.gameObject.SetActive(false);
	}

	/// <summary>
	/// Does the same as Reset and also resets the inventory panel, so it fits after a completed or
	/// cancelled evolution.
	/// </summary>
	public void ReFresh()
	{
		label_Cost.text = "0";
		button_Evolution.isEnabled = false;

		if (null != runeTarget.runeInfo)
		{
			runeTarget.runeInfo.choicedCount = 0;
			runeTarget.runeInfo.choiced = false;
		}
		runeTarget.runeInfo = null;
		runeTarget.SetEquipEnable(true);

		// 슬롯 리스트 Clear
		foreach (UIItem_RuneConvertSlot item in m_runeSlotList)
		{
			if (null != item.runeInfo)
			{
				item.runeInfo.choicedCount = 0;
				item.runeInfo.choiced = false;
			}
			item.runeInfo = null;
		}

		// 진화된 룬
		runeResult.gameObject.SetActive(false);

		PanelRoot.Get<UIPanel_RuneConvertInventory>().ResetRuneConvertInventory();
	}

	/// <summary>
	/// Returns early if the preview is already shown, if there is no target, or if the target's
	/// EvolutionIndex is 0. Otherwise it creates a preview rune with count 1 and writes the cost.
	/// For example, a cost of 12500 shows as 12,500 under a culture that groups with commas.
	/// </summary>
	void ShowRuneResult()
	{
		if (true == runeResult.gameObject.activeSelf)
			return;
		
		if (null == runeTarget.runeInfo)
			return;

		if (0 == runeTarget.runeInfo.recordRuneInfo.EvolutionIndex)
			return;

		RuneInfo runeInfo = Player_Info.instance.CreateRune(runeTarget.runeInfo.recordRuneInfo.EvolutionIndex, 1);

		if (null == runeInfo)
			return;

		runeResult.runeInfo = runeInfo;
		runeResult.gameObject.SetActive(true);

		// 강화 비용 설정
		label_Cost.text = string.Format("{0:#,0}", GetCost(runeTarget.runeInfo.recordRuneInfo.Type, runeTarget.runeInfo.recordRuneInfo.Class));
		
	}

	/// <summary>
	/// Finds the cost record by class and returns the Evolution value of the first sub-entry whose
	/// type matches. It returns 0 when no record or type matches.
	/// </summary>
	int GetCost(Record_Rune_Info.eType i_type, int i_class)
	{
		Record_Rune_Cost_Info recordCost = GameKernel.GameDatabase.FindRecord(Record_Rune_Cost_Info.StaticTableName, i_class) as Record_Rune_Cost_Info;
		if (null != recordCost)
		{
			foreach (Rune_Cost_SubInfo e in recordCost.RuneCostSubInfoList)
			{
				if (i_type == e.Type)
					return e.Evolution;
			}
		}

		return 0;
	}

	void HideRuneResult()
	{
		if (false == runeResult.gameObject.activeSelf)
			return;
		
		if (null != runeTarget.runeInfo)
			return;

		label_Cost.text = "0";
		runeResult.gameObject.SetActive(false);
	}

	/// <summary>
	/// Works in two passes: the first disables every empty slot and the second re-enables the first
	/// empty one. For slots [filled, empty, empty], only the second slot ends up enabled. Filled
	/// slots are never touched.
	/// </summary>
	void NextRuneSlotEnable()
	{
		foreach (UIItem_RuneConvertSlot item in m_runeSlotList)
		{
			if (true == item.IsEmpty)
				item.SetEquipEnable(false);
		}

		foreach (UIItem_RuneConvertSlot item in m_runeSlotList)
		{
			if (true == item.IsEmpty)
			{
			    item.SetEquipEnable(true);
				break;
			}
		}
	}

	/// <summary>
	/// With a target set and an empty slot list, the loop finds nothing empty and the button is
	/// enabled.
	/// </summary>
	void CheckRuneSlot()
	{
		bool isEnable = true;

		if (null == runeTarget.runeInfo)
		{
			button_Evolution.isEnabled = false;
			return;
		}

		foreach (UIItem_RuneConvertSlot item in m_runeSlotList)
		{
			if (true == item.IsEmpty)
			{
				isEnable = false;
				break;
			}
		}

		button_Evolution.isEnabled = isEnable;
	}

	public bool IsTargetEmpty()
	{
		return runeTarget.IsEmpty;
	}

	/// <summary>
	/// Acts only when the target is empty. A class at or above the RuneClassOpen console value is
	/// refused; for example, with a limit of 5, class 5 is rejected and class 4 is accepted. The
	/// rune is then marked as chosen, the preview is shown, the first material slot opens, and the
	/// inventory is filtered by the rune's type and class.
	/// </summary>
	public void InsertTargetRune(RuneInfo i_runeInfo)
	{
		if (null == i_runeInfo)
			return;

		if (null == runeTarget.runeInfo)
		{
			// 클래스 제한 체크
			int iClassOpen = (int)ConsoleValue.Find("RuneClassOpen");

			if (iClassOpen <= i_runeInfo.recordRuneInfo.Class)
			{
				PanelRoot.Show<UIPanel_Message_Confirm>().ShowLocaleString("Lobby.RuneConvert.Evolution.NoMore");
				return;
			}

			runeTarget.runeInfo = i_runeInfo;
			runeTarget.runeInfo.choiced = true;
			++runeTarget.runeInfo.choicedCount;

			ShowRuneResult();

			NextRuneSlotEnable();

			// 리스트 필터 처리
			PanelRoot.Get<UIPanel_RuneConvertInventory>().ReFreshRuneList_EvolutionClass(i_runeInfo.recordRuneInfo.Type, i_runeInfo.recordRuneInfo.Class);
		}
	}

	/// <summary>
	/// Returns true only when the rune was placed. The first rune becomes the target under the same
	/// class limit as InsertTargetRune. Each later rune must be exactly one class above the target;
	/// for example, a class-2 target accepts only class 3.
	/// </summary>
	public bool AutoInsertRune(RuneInfo i_runeInfo)
	{
		if (null == i_runeInfo)
			return false;

		if (null == runeTarget.runeInfo)
		{
			// 클래스 제한 체크
			int iClassOpen = (int)ConsoleValue.Find("RuneClassOpen");

			if (iClassOpen <= i_runeInfo.recordRuneInfo.Class)
			{
				PanelRoot.Show<UIPanel_Message_Confirm>().ShowLocaleString("Lobby.RuneConvert.Evolution.NoMore");
				return false;
			}

			runeTarget.runeInfo = i_runeInfo;

			ShowRuneResult();

			NextRuneSlotEnable();

			return true;
		}

		if ((int)runeTarget.runeInfo.recordRuneInfo.Class + 1 != (int)i_runeInfo.recordRuneInfo.Class)
		{
			PanelRoot.Show<UIPanel_Message_Confirm>().ShowLocaleString("Lobby.RuneConvert.Evolution.NeedNextClass");
			return false;
		}

		// 타입 확인
		if (Record_Rune_Info.eType.gold == runeTarget.runeInfo.recordRuneInfo.Type)
		{
			if( Record_Rune_Info.eType.gold != i_runeInfo.recordRuneInfo.Type )
			{
				PanelRoot.Show<UIPanel_Message_Confirm>().ShowLocaleString("Lobby.RuneConvert.Evolution.NeedGoldRune");
				return false;
			}
		}
		else
		{
			if( Record_Rune_Info.eType.gold  == i_runeInfo.recordRuneInfo.Type)
			{
				PanelRoot.Show<UIPanel_Message_Confirm>().ShowLocaleString("Lobby.RuneConvert.Evolution.EanbleEqualRune");
				return false;
			}
		}
		

		bool isSended = false;

		// Puts the rune into the first empty slot in list order.
		foreach (UIItem_RuneConvertSlot item in m_runeSlotList)
		{
			if (true == item.IsEmpty)
			{
				item.runeInfo = i_runeInfo;
				isSended = true;
				break;
			}
		}

		// 빈슬롯이 없다.
		if (false == isSended)
		{
			PanelRoot.Show<UIPanel_Message_Confirm>().ShowLocaleString("Lobby.RuneConvert.Evolution.NoMoreSelect");
			return false;
		}

		AudioManager.instance.PlayOneShot(2, "rune_equip");

		NextRuneSlotEnable();
		CheckRuneSlot();

		return true;
	}


	/// <summary>
	/// Sends the user number, the target index and the indexes of the filled material slots, with
	/// empty slots skipped. On a non-zero o_result it re-enables touch, runs the error handler and
	/// leaves newRune null. On success it removes one target rune and one of each material from the
	/// inventory, then adds the made rune.
	/// </summary>
	public IEnumerator Coroutine_P_MEMBER_RUNE_EVOLUTION()
	{
		List<int> runeIndexList = new List<int>();
		runeIndexList.Clear();

		foreach (UIItem_RuneConvertSlot item in m_runeSlotList)
		{
			if (null == item.runeInfo)
				continue;

			runeIndexList.Add(item.runeInfo.Index);
		}
		
		WebServiceFacade<Shop> webFacade = new WebServiceFacade<Shop>();
		webFacade.Service.EShdValue = CryptoFacade._header;

		CoroutineExention.Coroutine<o_member_rune_evolution> asyncCall = CryptoFacade.EncryptCallServiceEx<o_member_rune_evolution, i_member_rune_evolution, Shop>(
			webFacade,
			webFacade.Service.P_MEMBER_RUNE_EVOLUTION,
			webFacade.Service.BeginSP_CALL_RAW,
			webFacade.Service.EndSP_CALL_RAW,
			new i_member_rune_evolution
			{
				i_user_no = Player_Info.instance.User_no,
				i_dest_rune_index = runeTarget.runeInfo.Index,
				i_src_rune_index = runeIndexList.ToArray()
			}
			);

		yield return asyncCall.coroutine;

		o_member_rune_evolution result = asyncCall.Value;

		if (result.o_result != 0)
		{
			Player_Info.instance.useTouch(true);

			// 에러 출력
			yield return RootScript.HandleLogicErrorWebService<o_member_rune_evolution>(result);
			yield break;
		}

		// 룬 강화에 쓰인 룬을 인벤에서 제외
		Player_Info.instance.RemoveRuneList(runeTarget.runeInfo.Index, 1);

		foreach (int item in runeIndexList)
		{
			// Indexes of 0 are skipped when removing runes from the inventory.
			if (0 == item)
				continue;

			Player_Info.instance.RemoveRuneList(item, 1);
		}

		// User 명예 포인트
		Player_Info.instance.Honor_point = result.o_cur_honor_point;

		// 만들어진 룬 Info 설정
		newRune = Player_Info.instance.InsertRuneList(result.o_made_rune_index, result.o_made_rune_cnt);

		if (null != newRune)
		{
			newRune.newRune = true;
		}
	}
}
