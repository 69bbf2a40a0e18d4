/*
 * Runs a rune sell panel in which runes fill a list of slots in order, a sale total is shown and a
 * sell button is offered. AutoInsertRune puts each rune in the first empty slot.
 * NextRuneSlotEnable then leaves only the next empty slot open, and CheckRuneSellCost adds up each
 * rune's sell price from the cost table. Selling sends the filled slots' indexes to the server,
 * removes those runes, and takes the new gold total from the reply, reporting the increase as
 * earnings. Touch is disabled while the sale runs.
 */
using System.Collections;
using System.Collections.Generic;

public class UIRune_Sell : UnityEngine.MonoBehaviour
{
	public UIButton button_Sell;
	public UILabel label_Cost;

	/// <summary>
	/// Total for the filled slots, rebuilt from zero on each CheckRuneSellCost.
	/// </summary>
	int sellCost = 0;
	/// <summary>
	/// Gold gained by the last sale. A value of 0 is read as a failed sale.
	/// </summary>
	int getCost = 0;
	[UnityEngine.SerializeField]
	private UITextureFromAssetBundle m_BgTexture;

	public System.Collections.Generic.List<UIItem_RuneConvertSlot> m_runeSlotList = new System.Collections.Generic.List<UIItem_RuneConvertSlot>();

	private void Start()
	{
		if (null != m_BgTexture)
		{
			m_BgTexture.spriteName = "rune_under_sale";
		}
	}

	private void Update()
	{
	}

	/// <summary>
	/// Same slot-release logic as the evolution panel: choicedCount drops by one and choiced clears
	/// only at zero. The total is then recomputed.
	/// </summary>
	public void OnClick_RuneSlot(int index)
	{
		foreach (var item in m_runeSlotList)
		{
			if (index == item.index)
			{
                if (0 < item.runeInfo.choicedCount)
                    --item.runeInfo.choicedCount;

                if((int)item.runeInfo.choicedCount == 0)
                    item.runeInfo.choiced = false;
                
                PanelRoot.Get<UIPanel_RuneConvertInventory>().UpdateChoicedRuneList();

				item.runeInfo = null;

				AudioManager.instance.PlayOneShot(2, "rune_release");

				break;
			}
		}

		NextRuneSlotEnable();
		CheckRuneSellCost();
	}

	void OnClick_SellReset()
	{
		if (false == UITouchBlocker.TryLock())
			return;

		AudioManager.instance.PlayOneShot(2, "rune_release");

		Reset();
	}

	void OnClick_Sell()
	{
		if (false == UITouchBlocker.TryLock())
			return;

		StartCoroutine(Coroutine_Sell_Event());
	}

	IEnumerator Coroutine_Sell_Event()
	{
		Player_Info.instance.useTouch(false);

		// Cleared so an earlier sale's gain cannot count as success.
		getCost = 0;

		yield return StartCoroutine(Coroutine_P_MEMBER_RUNE_D());

		// Stays zero on a server error, or when the reported gold equals the gold held before.
		if (0 == getCost)
		{
			Player_Info.instance.useTouch(true);

			// 판매 실패
			PanelRoot.Show<UIPanel_Message_Notice>().ShowMessage(LocaleString.Find("Lobby.RuneConvert.sell.Not"), null, false);

			yield break;
		}

        // The gain is formatted with digit grouping and placed before the localized text; for
        // example, 3000 shows as 3,000 under a culture that groups with commas.
        string szCost = string.Format("{0:#,0}", getCost);
		// 판매완료
        PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(szCost + LocaleString.Find("Lobby.RuneConvert.sell.GetGold"));

		AudioManager.instance.PlayOneShot(2, "get_gold");

		ReFresh();

		Player_Info.instance.useTouch(true);

		yield break;
	}

	public void initialize()
	{
		Reset();

		PanelRoot.Show<UIPanel_Message_Notice>().ShowMessage(LocaleString.Find("Lobby.RuneConvert.sell.select"), null, true);
	}

	/// <summary>
	/// Empties every slot but re-enables only the slot with index 0. All choiced runes are cleared
	/// through the inventory panel. ReFresh differs by reloading the inventory list instead.
	/// </summary>
	public void Reset()
	{
		label_Cost.text = "0";
		button_Sell.isEnabled = false;

		// 슬롯 리스트 Clear
		foreach (var item in m_runeSlotList)
		{
            item.runeInfo = null;

            if (item.index == 0)
                item.SetEquipEnable(true);
		}

		// 선택된 룬의 Info Clear
        PanelRoot.Get<UIPanel_RuneConvertInventory>().ClearAllChoicedRuneList();
	}

	public void ReFresh()
	{
		label_Cost.text = "0";
		button_Sell.isEnabled = false;

		// 슬롯 리스트 Clear
		foreach (var item in m_runeSlotList)
		{
            item.runeInfo = null;

            if (item.index == 0)
                item.SetEquipEnable(true);
		}

		PanelRoot.Get<UIPanel_RuneConvertInventory>().ReFreshRuneList();
	}

	/// <summary>
	/// Returns the Sell value of the first cost sub-entry whose type matches for the class, or 0.
	/// </summary>
	int GetSellCost(Record_Rune_Info.eType i_type, int i_class)
	{
		Record_Rune_Cost_Info recordCost = GameKernel.GameDatabase.FindRecord(Record_Rune_Cost_Info.StaticTableName, i_class) as Record_Rune_Cost_Info;
		if (null != recordCost)
		{
			foreach (Rune_Cost_SubInfo e in recordCost.RuneCostSubInfoList)
			{
				if (i_type == e.Type)
					return e.Sell;
			}
		}
		return 0;
	}

	void NextRuneSlotEnable()
	{
		foreach (var item in m_runeSlotList)
		{
			if (true == item.IsEmpty)
				item.SetEquipEnable(false);
		}
		foreach (var item in m_runeSlotList)
		{
			if (true == item.IsEmpty)
			{
				item.SetEquipEnable(true);
				break;
			}
		}
	}

	/// <summary>
	/// For example, runes priced 100 and 250 give 350, the label shows 350 and the button is
	/// enabled. All empty slots give 0 and a disabled button.
	/// </summary>
	void CheckRuneSellCost()
	{
		sellCost = 0;

		foreach (var item in m_runeSlotList)
		{
			if (null != item.runeInfo)
			{
				sellCost += GetSellCost(item.runeInfo.recordRuneInfo.Type, item.runeInfo.recordRuneInfo.Class);
			}
		}

		if (0 < sellCost)
			button_Sell.isEnabled = true;
		else
			button_Sell.isEnabled = false;

		label_Cost.text = string.Format("{0:#,0}", sellCost); 
	}


	/// <summary>
	/// No type or class check is made here; any rune goes into the first empty slot.
	/// </summary>
	public bool AutoInsertRune(RuneInfo i_runeInfo)
	{
		if (null == i_runeInfo)
			return false;

		bool isSended = false;

		foreach (var item in m_runeSlotList)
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
			PanelRoot.Show<UIPanel_Message_Confirm>().ShowLocaleString("Lobby.RuneConvert.sell.NoMoreSelect");
			return false;
		}

		AudioManager.instance.PlayOneShot(2, "rune_equip");

		NextRuneSlotEnable();

		CheckRuneSellCost();

		return true;
	}

	/// <summary>
	/// Collects the filled slots' indexes, sends them, and on success removes one of each from the
	/// inventory and updates gold. On a non-zero o_result it re-enables touch and runs the error
	/// handler, leaving getCost at 0.
	/// </summary>
	public IEnumerator Coroutine_P_MEMBER_RUNE_D()
	{
		List<int> runeIndexList = new List<int>();
		runeIndexList.Clear();

		foreach (var item in m_runeSlotList)
		{
			if (null == item.runeInfo)
				continue;

			runeIndexList.Add(item.runeInfo.Index);
		}

		WebServiceFacade<Shop> webFacade = new WebServiceFacade<Shop>();
		webFacade.Service.EShdValue = CryptoFacade._header;

		CoroutineExention.Coroutine<o_member_rune_d> asyncCall = CryptoFacade.EncryptCallServiceEx<o_member_rune_d, i_member_rune_d, Shop>(
			webFacade,
			webFacade.Service.P_MEMBER_RUNE_D,
			webFacade.Service.BeginSP_CALL_RAW,
			webFacade.Service.EndSP_CALL_RAW,
			new i_member_rune_d
			{
				i_user_no = Player_Info.instance.User_no,
				i_src_rune_index = runeIndexList.ToArray()
			}
			);

		yield return asyncCall.coroutine;

		o_member_rune_d result = asyncCall.Value;

		if (result.o_result != 0)
		{
			Player_Info.instance.useTouch(true);

			// 에러 출력
			yield return RootScript.HandleLogicErrorWebService<o_member_rune_d>(result);
			yield break;
		}

		foreach (int item in runeIndexList)
		{
			if (0 == item)
				continue;

			Player_Info.instance.RemoveRuneList(item, 1);
		}

		//increase gold
		getCost = (result.o_cur_money - (int)Player_Info.instance.Gold);
		Player_Info.instance.Gold = (uint)result.o_cur_money;
	}
}
