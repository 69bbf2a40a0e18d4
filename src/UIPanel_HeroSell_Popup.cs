/*
 * Confirms and carries out the sale of one hero. Assigning heroInfo renders the avatar and fills
 * the name, enhancement and sell price, which is read from the price table. Selling a hero that
 * holds runes first asks yes/no, and either path runs the same delete coroutine. That coroutine
 * sends an encrypted delete request. On success it updates gold and quest progress, shows the gold
 * received, and removes the hero from the player and inventory lists before closing through the
 * cancel path.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[UIPanelPrefab("Prefabs/UI/TeamSetting/Panel_HeroSell_Popup", "Anchor_Center")]
public class UIPanel_HeroSell_Popup : MonoBehaviour
{
	public UILabel label_LvnName;
	public UILabel label_HeroViewStrengthen;
	public UILabel label_HeroSellPrice;
	public UIClassIcon classIcon;

	public GameObject targetTexture;

	private HeroInfo m_heroInfo;
	public HeroInfo heroInfo
	{
		get { return m_heroInfo; }
		set
		{
			m_heroInfo = value;
			UpdateHeroInfo();
		}
	}

	private void Awake()
	{
		PanelRoot.Register(this);
		UndoRoot.StackPanel(this);
	}

	private void Start()
	{
	}

	private void Update()
	{
	}

	private void OnEnable()
	{
	}

	private int GetSellPrice(int i_Index)
	{
		// Returns 0 if the price table has no record for the index.
		Record_Hero_Price_Info record_Hero_Price_Info = GameKernel.GameDatabase.FindRecord("Table_Hero_Price_Info", i_Index) as Record_Hero_Price_Info;
		if (record_Hero_Price_Info != null)
		{
			return (int)record_Hero_Price_Info.SellPrice;
		}
		return 0;
	}

	private void UpdateHeroInfo()
	{
		// A null hero leaves the panel unchanged.
		if (m_heroInfo == null)
		{
			return;
		}
		SceneState_SelectChar.instance.ChangeRenderTargetAvatar(m_heroInfo);
		targetTexture.SetActive(true);
		classIcon.SetHeroClass(m_heroInfo.recordHeroInfo, (byte)m_heroInfo.EssenceStemp_Step);
		label_LvnName.text = "[ffff00]Lv." + m_heroInfo.lv.ToString() + "[-] " + m_heroInfo.Name;
		if ((int)m_heroInfo.enchant_lv == 0)
		{
			label_HeroViewStrengthen.text = string.Empty;
		}
		else
		{
			label_HeroViewStrengthen.text = "+" + m_heroInfo.enchant_lv.ToString();
		}
		label_HeroSellPrice.text = GetSellPrice((int)m_heroInfo.recordHeroInfo.HeroDescInfo.SellPriceIndex).ToString();
	}

	private void OnClick_Button_Cancel()
	{
		SceneState_SelectChar.instance.DestroyRenderTargetAvatar();
		targetTexture.SetActive(false);
		PanelRoot.Hide(this);
	}

	private void OnClick_Button_Sell()
	{
		if (!UITouchBlocker.TryLock())
		{
			return;
		}
		// Runes trigger a confirmation. Yes runs OnSell; No passes a null callback, so nothing
		// happens.
		if (0 < m_heroInfo.RuneCount())
		{
			PanelRoot.Show<UIPanel_Message_YesNo>().ShowMessage(LocaleString.Find("Lobby.Sell.RuneMaterialHero"), OnSell, null, LocaleString.Find("Common.Yes"), LocaleString.Find("Common.No"));
		}
		else
		{
			StartCoroutine(Coroutine_P_CHARACTER_DELETE());
		}
	}

	private void OnSell()
	{
		StartCoroutine(Coroutine_P_CHARACTER_DELETE());
	}

	private void HeroSellOK()
	{
		if (m_heroInfo == null)
		{
			return;
		}
		// The selection flags are cleared on the hero object before it is removed from the player
		// list and the inventory panel.
		m_heroInfo.selected = false;
		m_heroInfo.choiced = false;
		Player_Info.instance.RemoveHeroList(m_heroInfo.char_no);
		PanelRoot.Get<UIPanel_Inventory>().RemovedHero(m_heroInfo);
		// Reuses the cancel path to destroy the avatar and hide the panel.
		OnClick_Button_Cancel();
	}

	public IEnumerator Coroutine_P_CHARACTER_DELETE()
	{
		WebServiceFacade<Game> webFacade = new WebServiceFacade<Game>();
		webFacade.Service.EShdValue = CryptoFacade._header;
		// The request carries exactly one hero, identified by number, index and grade.
		List<del_char_req> list_del_char = new List<del_char_req>
		{
			new del_char_req
			{
				char_no = m_heroInfo.char_no,
				char_index = (int)m_heroInfo.index,
				char_grade = (byte)m_heroInfo.Class
			}
		};
		CoroutineExention.Coroutine<o_character_delete> arEncrypt = CryptoFacade.EncryptCallServiceEx<o_character_delete, i_character_delete, Game>(webFacade, webFacade.Service.P_CHARACTER_DELETE, webFacade.Service.BeginSP_CALL_RAW_GAME, webFacade.Service.EndSP_CALL_RAW_GAME, new i_character_delete
		{
			i_user_no = Player_Info.instance.User_no,
			del_char = list_del_char.ToArray()
		});
		yield return arEncrypt.coroutine;
		o_character_delete output = arEncrypt.Value;
		// A nonzero result goes to the shared error handler; gold, quests and the hero list stay
		// untouched.
		if (output.o_result != 0)
		{
			yield return RootScript.HandleLogicErrorWebService(output);
		}
		else
		{
			// The gain is taken before gold is overwritten. With 1000 gold and o_current_money
			// 1250, the notice shows 250.
			int num = output.o_current_money - (int)Player_Info.instance.Gold;
			Player_Info.instance.Gold = (uint)output.o_current_money;
			// Quest and daily-quest progress are recorded and flushed before the notice appears
			// and the hero is removed.
			yield return StartCoroutine(QuestManager.instance.Coroutine_UpdateQuestProgress(Quest_Task.eType.hero_sell, 1, 0));
			yield return StartCoroutine(QuestManager.instance.Coroutine_UpdateDailyQuestProgress(Quest_Task.eType.hero_sell, 1, 0));
			yield return RootScript.StartRootCoroutine(QuestManager.instance.Coroutine_FlushQuestCreateAndUpdate());
			string msg = string.Format(LocaleString.Find("Lobby.Format.Received.Gold"), num);
			PanelRoot.Show<UIPanel_Message_Notice>().ShowMessage(msg, null);
			HeroSellOK();
		}
	}
}
