/*
 * A single workspace slot on the rune convert panel. It shows the rune placed in it, or hides its
 * icons when it holds none. Assigning runeInfo redraws at once and updates IsEmpty, which the tab
 * logic can read. A click is passed, with this slot's index, to whichever tab component is active
 * on the convert panel.
 */
using UnityEngine;
using System;

public class UIItem_RuneConvertSlot : MonoBehaviour
{
	/// <summary>
	/// The slot's position, passed to the tab component on click so it knows which slot was
	/// pressed.
	/// </summary>
	public int					index;
	
	public GameObject			Button_Rune;
	public UITextureFromAssetBundle			Sprite_Rune;
	public UIClassIcon_Rune			runeClass;
	
	public GameObject			Button_Rune_Big;
	public UITextureFromAssetBundle			Sprite_Rune_Big;
	public UIClassIcon_Rune			runeClass_Big;
	
	/// <summary>
	/// Sent only to the evolution and convert tabs, so they can tell the target slot from material
	/// slots.
	/// </summary>
	public bool					IsTagertRune = false;
	
	public GameObject			RuneEmptyFx;
	
	/// <summary>
	/// Starts true and changes only in UpdateInfo, so it tracks whether a rune was last assigned.
	/// </summary>
	bool						isEmpty		=	true;
	
	public bool IsEmpty
	{
		get
		{
			return	isEmpty;
		}
	}
	
	RuneInfo					m_runeInfo;
	
    public RuneInfo	runeInfo
    {
        get { return m_runeInfo; }
        set
        {
			m_runeInfo = value;
			UpdateInfo();
        }
    }
	
	void	Awake()
	{	}
	
	void	Start()
	{
		
	}
	
	void	OnEnable()
	{
		
	}
	
	public	void	UpdateInfo()
	{
		if(m_runeInfo == null)
		{
			// With no rune, the effect object is also hidden, so an empty slot shows nothing until
			// SetEquipEnable(true) turns the effect back on.
			Button_Rune.SetActive(false);
			Button_Rune_Big.SetActive(false);
			RuneEmptyFx.SetActive(false);
			isEmpty = true;
			return;
		}
		
		//	runeInfo 업데이트
		if(m_runeInfo != null)
		{
			RuneEmptyFx.gameObject.SetActive(false);
			
			isEmpty = false;
			
			// Gold runes switch to the big button and icons, and other types use the small set;
			// the inactive one is hidden.
			if(m_runeInfo.recordRuneInfo.Type == Record_Rune_Info.eType.gold)
			{
				if(Button_Rune.activeSelf == true)
					Button_Rune.SetActive(false);
				
				Sprite_Rune_Big.spriteName	=	m_runeInfo.recordRuneInfo.SpriteName;
				runeClass_Big.RuneClassMax	=	(int)	runeInfo.recordRuneInfo.ClassMax;
				runeClass_Big.RuneClass		=	(int)	runeInfo.recordRuneInfo.Class;
				if(Button_Rune_Big.activeSelf == false)
					Button_Rune_Big.SetActive(true);
			}
			else
			{
				if(Button_Rune_Big.activeSelf == true)
					Button_Rune_Big.SetActive(false);
				
				Sprite_Rune.spriteName		=	m_runeInfo.recordRuneInfo.SpriteName;
				runeClass.RuneClassMax		=	(int)	runeInfo.recordRuneInfo.ClassMax;
				runeClass.RuneClass			=	(int)	runeInfo.recordRuneInfo.Class;
				if(Button_Rune.activeSelf == false)
					Button_Rune.SetActive(true);
			}
		}
	}
	
	/// <summary>
	/// Only the empty-slot effect is toggled; the rune icons are not touched.
	/// </summary>
	public	void	SetEquipEnable(bool	i_flag)
	{
		if(i_flag)
		{
			RuneEmptyFx.gameObject.SetActive(true);
		}
		else
		{
			RuneEmptyFx.gameObject.SetActive(false);
		}
	}
	
	void OnClick_RuneSlot()
	{
		if( UITouchBlocker.TryLock(string.Empty) == false )
		{
			return;
		}
		
		// Compose and sell handlers take just the index, while evolution and convert also receive
		// the target flag.
		switch(PanelRoot.Get<UIPanel_RuneConvert>().CurrentTabState)
		{
			case UIPanel_RuneConvert.eTabState.eCompose:
			{
				PanelRoot.Get<UIPanel_RuneConvert>().gameObject.GetComponent<UIRune_Compose>().OnClick_RuneSlot(index);
				break;
			}
			case UIPanel_RuneConvert.eTabState.eEvolution:
			{
				PanelRoot.Get<UIPanel_RuneConvert>().gameObject.GetComponent<UIRune_Evolution>().OnClick_RuneSlot(index,IsTagertRune);
				break;
			}
			case UIPanel_RuneConvert.eTabState.eConvert:
			{
				PanelRoot.Get<UIPanel_RuneConvert>().gameObject.GetComponent<UIRune_Convert>().OnClick_RuneSlot(index,IsTagertRune);
				break;
			}
			case UIPanel_RuneConvert.eTabState.eSell:
			{
				PanelRoot.Get<UIPanel_RuneConvert>().gameObject.GetComponent<UIRune_Sell>().OnClick_RuneSlot(index);
				break;
			}
		}
	}
}
