/*
 * Fills a scrollable grid with selectable cards for the contents of a mail attachment package,
 * either heroes or runes. ShowCard looks up the package by index, clears the grid and rebuilds it,
 * then starts a coroutine that waits one second, opens the cards in child order 0.15 seconds apart
 * and finally enables each card's box collider. Selecting a card records it, highlights it and
 * grays the others. Adding and removing children clears the panel's widgetsAreStatic flag for the
 * duration and restores the previous setting afterwards.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[UIPanelPrefab("Prefabs/UI/Mail/Panel_SelectPackage", "Anchor_Center")]
public class UIPanel_SelectPackage : MonoBehaviour
{
	/// <summary>
	/// 卡片群
	/// </summary>
	public GameObject Grid = null;

	/// <summary>
	/// 卡片原型
	/// </summary>
	public GameObject Prefab = null;

	/// <summary>
	/// 當前監視PANEL
	/// </summary>
	public UIPanel Panel = null;

	/// <summary>
	/// 當前信件屬性
	/// </summary>
	public UIItem_PackageSelectCard CurrentSelect = null;

	/// <summary>
	/// 當前信件ID
	/// </summary>
	public long mail_Index = 0;

	private Package_HeroGroup heroPackage;
	private Package_RuneGroup runePackage;

	#region initial

	private void Awake()
	{
		// Registers with PanelRoot and pushes onto the UndoRoot stack in Awake, before any Start
		// runs.
		PanelRoot.Register<UIPanel_SelectPackage>(this);
		UndoRoot.StackPanel<UIPanel_SelectPackage>(this, false);
	}
	private void OnEnable()
	{

	}

	void Start ()
	{

	}

	#endregion initial

	/// <summary>
	/// 加入卡牌包裹
	/// </summary>
	public void AddHeroList()
	{
		bool widgetsAreStatic = Panel.widgetsAreStatic;
		Panel.widgetsAreStatic = false;
		// Card_Index is 1-based in package order: the first entry gets 1, the third gets 3.
		int index = 1;
		foreach (Package_HeroInfo info in heroPackage.PackageInfo)
		{
			GameObject NewAdd = NGUITools.AddChild(this.Grid, this.Prefab);
			NewAdd.transform.localRotation = Prefab.transform.localRotation;
			UIItem_PackageSelectCard mailUI = NewAdd.GetComponent<UIItem_PackageSelectCard>();
			// heroPackage must already be set by ShowCard; each hero is built from the entry's
			// HeroIndex.
			HeroInfo temp = Player_Info.instance.CreateHero_ByIndex((int)info.HeroIndex);
			mailUI.HeroInfo = temp;
			mailUI.Card_Index = index;
			index += 1;
			NewAdd.SetActive(true);
		}
		// Once all cards exist, the scroll position is reset, the grid lays out its children and
		// the panel refreshes, in that order.
		Panel.GetComponent<UIDraggablePanel>().ResetPosition();
		this.Grid.GetComponent<UIGrid>().Reposition();
		this.Panel.Refresh();
		this.Panel.widgetsAreStatic = widgetsAreStatic;
	}

	/// <summary>
	/// 加入盧恩包裹
	/// </summary>
	public void AddRuneList()
	{
		bool widgetsAreStatic = Panel.widgetsAreStatic;
		Panel.widgetsAreStatic = false;
		int index = 1;
		foreach (Package_RuneInfo info in runePackage.PackageInfo)
		{
			GameObject NewAdd = NGUITools.AddChild(this.Grid, this.Prefab);
			NewAdd.transform.localRotation = Prefab.transform.localRotation;
			UIItem_PackageSelectCard mailUI = NewAdd.GetComponent<UIItem_PackageSelectCard>();
			// The rune record is looked up in Table_Rune_Info by the entry's RuneIndex; each card
			// shows a single rune with count 1.
			Record_Rune_Info record = GameKernel.GameDatabase.FindRecord("Table_Rune_Info", info.RuneIndex) as Record_Rune_Info;
			RuneInfo runeInfo = null;
			runeInfo = new RuneInfo();
			runeInfo.Clear();
			runeInfo.recordRuneInfo = record;
			runeInfo.count = 1;
			mailUI.runeInfo = runeInfo;
			mailUI.Card_Index = index;
			index += 1;
			NewAdd.SetActive(true);
		}
		Panel.GetComponent<UIDraggablePanel>().ResetPosition();
		this.Grid.GetComponent<UIGrid>().Reposition();
		this.Panel.Refresh();
		this.Panel.widgetsAreStatic = widgetsAreStatic;
	}

	/// <summary>
	/// 刪除所有物件
	/// </summary>
	public void DeleteAllList()
	{
		int count = this.Grid.transform.childCount;
		// An empty grid returns early without touching the panel flag.
		if (count <= 0)
		{
			return;
		}

		bool widgetsAreStatic = this.Panel.widgetsAreStatic;
		this.Panel.widgetsAreStatic = false;
		// Walks from the last child down, so destroying one never shifts the indices still to be
		// visited.
		for (int i = count - 1; i >= 0; i--)
		{
			Transform child = this.Grid.transform.GetChild(i);
			if (child == null)
			{
				continue;
			}
			GameObject go = child.gameObject;
			if (go == null)
			{
				continue;
			}
			NGUITools.DestroyImmediate(go);
		}
		// Unparents anything still left under the grid after the destroy pass.
		this.Grid.transform.DetachChildren();
		this.Panel.widgetsAreStatic = widgetsAreStatic;
	}

	/// <summary>
	/// 週邊信件資訊列
	/// </summary>
	public void ShowCard(AttachedItemJson.E_Type i_Type, long i_PakegeIndex, long i_MailIndex)
	{
		// The mail index is stored even if the package lookup fails.
		this.mail_Index = i_MailIndex;
		switch (i_Type)
		{
			case AttachedItemJson.E_Type.HeroPackage:
				this.heroPackage = MailManager.instance.FindHeroPackage(i_PakegeIndex);
				if (this.heroPackage == null)
				{
					// A missing package leaves the previous cards in place; the coroutine below
					// still starts and opens whatever is there.
					break;
				}
				this.DeleteAllList();
				this.AddHeroList();
				break;
			case AttachedItemJson.E_Type.RunePackage:
				this.runePackage = MailManager.instance.FindRunePackage(i_PakegeIndex);
				if (this.runePackage == null)
				{
					break;
				}
				this.DeleteAllList();
				this.AddRuneList();
				break;
		}
		// Starts for every type, including ones the switch does not handle.
		StartCoroutine(Coroutine_ShowCard());
	}

	/// <summary>
	/// 關閉郵件視窗
	/// </summary>
	private void OnClick_Button_Close()
	{
		// The close proceeds only if the touch blocker lock can be taken; otherwise the click is
		// ignored.
		if (UITouchBlocker.TryLock(string.Empty) == false)
			return;

		PanelRoot.Hide<UIPanel_SelectPackage>();
	}

	IEnumerator Coroutine_ShowCard()
	{
		yield return new WaitForSeconds(1.0f);
		// The child count is read after the one-second wait, not when the coroutine starts.
		int count = this.Grid.transform.childCount;
		if (count <= 0)
		{
			yield break;
		}
		
		for (int i = 0; i < count; i++)
		{
			Transform childTransform = this.Grid.transform.GetChild(i);
			if (childTransform == null)
			{
				continue;
			}
			GameObject child = childTransform.gameObject;
			if (child == null)
			{
				continue;
			}
			child.GetComponent<UIItem_PackageSelectCard>().OpenCard(true);
			// With n cards the last one opens about 1.0 + 0.15 × (n − 1) seconds after the start;
			// for 4 cards that is 1.45 s, and colliders follow one more 0.15 s later.
			yield return new WaitForSeconds(0.15f);
		}
		EnableCollider();
	}

	public void OnSelectedItem(UIItem_PackageSelectCard selected)
	{
		this.CurrentSelect = selected;
		// Colliders are re-enabled on every card, not only the selected one, before the highlight
		// pass.
		EnableCollider();
		int count = this.Grid.transform.childCount;
		for (int i = 0; i < count; i++)
		{
			UIItem_PackageSelectCard mailCard = (UIItem_PackageSelectCard)this.Grid.transform.GetChild(i).GetComponent<UIItem_PackageSelectCard>();
			if (mailCard == null)
			{
				continue;
			}
			if (mailCard == selected)
			{
				mailCard.ShowSelected();
			}
			else
			{
				mailCard.ShowGray();
			}
		}
	}

	public void EnableCollider() 
	{
		int count = this.Grid.transform.childCount;
		for (int i = 0; i < count; i++)
		{
			Transform childTransform = this.Grid.transform.GetChild(i);
			if (childTransform == null)
			{
				continue;
			}
			GameObject child = childTransform.gameObject;
			if (child == null)
			{
				continue;
			}

			// Each grid child is expected to carry a BoxCollider.
			child.GetComponent<BoxCollider>().enabled = true;
		}
	}   // EnableCollider( ) end
}
