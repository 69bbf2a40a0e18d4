/*
 * A list entry for the rune convert panel that lets the player add copies of one rune to the
 * active tab's workspace: compose, evolution, convert or sell. UpdateInfo fills labels and picks
 * the small or big icon set, then refreshes the choice and new-badge states. OnClick_Select asks
 * the active tab's component on the convert panel to accept the rune. When it accepts, the entry
 * raises choicedCount on the shared RuneInfo, and Update_Item_ChoicedCheck turns that count into
 * the "selected" label and the enabled state of the select button.
 */
using UnityEngine;
using System;

public class UIItem_RuneConvert : cUIScrollListBase
{
	public GameObject		rune;
	public GameObject		rune_big;
	
	public UITextureFromAssetBundle		sprite_Rune;
	public UITextureFromAssetBundle		sprite_BigRune;
	public UIClassIcon_Rune				runeClass;
	public UIClassIcon_Rune				runeClass_big;			
	
	public UILabel 			label_Name;
	public UILabel 			label_Desc;
	public UILabel 			label_Count;
	public UILabel			label_WearLimit;
	public GameObject		select;
	public UILabel			label_SelectCount;
	public GameObject		sprite_Frame;
	public GameObject		sprite_Select;
	public GameObject		button_Select;
	public GameObject		sprite_new;
	
	RuneInfo				m_runeInfo;
	
    public RuneInfo runeInfo
    {
        get { return m_runeInfo; }
        set
        {
			m_runeInfo = value;
        }
    }
	
    void Awake()
	{	}
	
	void Start()
	{

	}
	
	void OnEnable()
	{
	}
	
	public void UpdateInfo()
	{
		// The empty case clears texts and the selection highlight but leaves the select button,
		// the wear-limit label and the icon roots unchanged.
		if (m_runeInfo == null)
        {
			sprite_Rune.gameObject.SetActive(false);
			sprite_BigRune.gameObject.SetActive(false);	
			label_Name.text	= string.Empty;
			label_Count.text = string.Empty;
			label_Desc.text = string.Empty;
			label_SelectCount.text = string.Empty;				
			
			sprite_Select.SetActive(false);
			sprite_new.SetActive(false);
			return;
        }
		
		label_Name.text = m_runeInfo.Name;
		label_Desc.text = m_runeInfo.recordRuneInfo.desc;
		label_Count.text = "x" + m_runeInfo.count.ToString();
		label_WearLimit.text = string.Format(LocaleString.Find("Lobby.rune.WearLimit"),m_runeInfo.recordRuneInfo.Class);
		
		// Gold runes use the big icon objects and other types use the small ones, so only one root
		// stays active.
		if(m_runeInfo.recordRuneInfo.Type == Record_Rune_Info.eType.gold)
		{
			if(rune.activeSelf == true)
				rune.SetActive(false);
			
			sprite_BigRune.spriteName	=	m_runeInfo.recordRuneInfo.SpriteName;
			runeClass_big.RuneClassMax	=	(int)	runeInfo.recordRuneInfo.ClassMax;
			runeClass_big.RuneClass		=	(int)	runeInfo.recordRuneInfo.Class;
			if(rune_big.activeSelf == false)
				rune_big.SetActive(true);
		}
		else
		{
			if(rune_big.activeSelf == true)
				rune_big.SetActive(false);
			
			sprite_Rune.spriteName		=	m_runeInfo.recordRuneInfo.SpriteName;
			runeClass.RuneClassMax		=	(int)	runeInfo.recordRuneInfo.ClassMax;
			runeClass.RuneClass			=	(int)	runeInfo.recordRuneInfo.Class;
			if(rune.activeSelf == false)
				rune.SetActive(true);
		}
		
		Update_Item_ChoicedCheck();		
		
		Update_Item_New();
	}
	
	void OnClick_Select()
	{
		if (m_runeInfo == null)
			return;
		
		if( UITouchBlocker.TryLock(string.Empty) == false )
		{
			return;
		}
		
		//choiced 상태에서 눌렀고 count 개수보다 많으면 리턴
		if(m_runeInfo.choiced)
		{
			// For example, with count 3 and choicedCount 3, the request is refused and the touch
			// lock is released here. Other paths return without calling Unlock in this method.
			if(m_runeInfo.choicedCount >= m_runeInfo.count)
			{
				PanelRoot.Show<UIPanel_Message_Confirm>().ShowLocaleString("Lobby.Rune.Shortage",null);
				UITouchBlocker.Unlock();
				return;
			}
		}
		
		switch(PanelRoot.Get<UIPanel_RuneConvert>().CurrentTabState)
		{
			//	합성,진화,환원,판매 (이때 은신석 개수에 따라 나머지 조건들을 변경해 줌)
			case UIPanel_RuneConvert.eTabState.eCompose:
			{
				// When the compose workspace is fully empty, the rune goes in through
				// FirstInsertRune and this entry does not change choiced or choicedCount itself.
				// Only an accepted AutoInsertRune updates them here.
				if(PanelRoot.Get<UIPanel_RuneConvert>().gameObject.GetComponent<UIRune_Compose>().IsAllEmpty())
				{
					PanelRoot.Get<UIPanel_RuneConvert>().gameObject.GetComponent<UIRune_Compose>().FirstInsertRune(m_runeInfo);
				}
				else
				{
					if(PanelRoot.Get<UIPanel_RuneConvert>().gameObject.GetComponent<UIRune_Compose>().AutoInsertRune(m_runeInfo))
					{					
						m_runeInfo.choiced = true;
						m_runeInfo.choicedCount += 1;
						Update_Item_ChoicedCheck();
					}
				}
				break;
			}
			case UIPanel_RuneConvert.eTabState.eEvolution:
			{
				// Evolution fills the target slot first; later picks go through AutoInsertRune,
				// and only a successful insert counts as a selection.
				if(PanelRoot.Get<UIPanel_RuneConvert>().gameObject.GetComponent<UIRune_Evolution>().IsTargetEmpty())
				{
					PanelRoot.Get<UIPanel_RuneConvert>().gameObject.GetComponent<UIRune_Evolution>().InsertTargetRune(m_runeInfo);
				}
				else
				{
					if(PanelRoot.Get<UIPanel_RuneConvert>().gameObject.GetComponent<UIRune_Evolution>().AutoInsertRune(m_runeInfo))
					{
						m_runeInfo.choiced = true;
						m_runeInfo.choicedCount += 1;
						Update_Item_ChoicedCheck();
					}
				}
				break;
			}
			case UIPanel_RuneConvert.eTabState.eConvert:
			{
				// Convert and sell have no first-slot special case; every pick goes through
				// AutoInsertRune.
				if(PanelRoot.Get<UIPanel_RuneConvert>().gameObject.GetComponent<UIRune_Convert>().AutoInsertRune(m_runeInfo))
				{
					m_runeInfo.choiced = true;
					m_runeInfo.choicedCount += 1;
					Update_Item_ChoicedCheck();
				}
				break;
			}
			case UIPanel_RuneConvert.eTabState.eSell:
			{
				if(PanelRoot.Get<UIPanel_RuneConvert>().gameObject.GetComponent<UIRune_Sell>().AutoInsertRune(m_runeInfo))
				{
					m_runeInfo.choiced = true;
					m_runeInfo.choicedCount += 1;
					Update_Item_ChoicedCheck();
				}
				break;
			}
		}
		
		// The new badge is cleared after any select attempt that passes the shortage check, even
		// if the tab refused the rune.
		m_runeInfo.newRune	=	false;
		Update_Item_New();
	}
	
	public void Update_Item_New()
	{
		if (m_runeInfo == null) 
		{	
			return;
		}
		
		if( m_runeInfo.newRune == true)
		{
			if(sprite_new.activeSelf == false)
				sprite_new.SetActive(true);
		}
		else
		{
			if(sprite_new.activeSelf == true)
				sprite_new.SetActive(false);
		}
	}
	
	//보유은신석 개수만큼의 일일이 리스트에서 선택했는지 체크
	public void Update_Item_ChoicedCheck()
	{
		if (m_runeInfo == null) 
		{	
			return;
		}
		
		// The button is disabled once every owned copy is chosen. For example, count 2 and
		// choicedCount 2 turns it off, while choicedCount 1 keeps it on. The label shows the
		// number followed by the localized "selected" suffix.
		if( m_runeInfo.choiced == true)
		{
			select.SetActive(true);
			label_SelectCount.text = m_runeInfo.choicedCount.ToString() + LocaleString.Find("Lobby.RuneConvert.selected");
			sprite_Frame.SetActive(false);
			sprite_Select.SetActive(true);
			
			if(m_runeInfo.choicedCount >= m_runeInfo.count)
			{
				button_Select.GetComponent<UIButton>().isEnabled = false;
			}
			else
			{
				button_Select.GetComponent<UIButton>().isEnabled = true;
			}
		}
		else
		{
			// An unchosen entry re-enables the button whatever its earlier count was.
			select.SetActive(false);
			label_SelectCount.text = string.Empty;			
			sprite_Select.SetActive(false);
			sprite_Frame.SetActive(true);
			button_Select.GetComponent<UIButton>().isEnabled = true;
		}
	}
}
