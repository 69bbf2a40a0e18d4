/*
 * A scrolling list entry that shows one rune from the inventory and lets the player pick it for
 * equipping, by button or by drag. UpdateInfo fills the labels and picks the small or big rune
 * visuals from the rune's record. It then calls the two Update_Item helpers, which turn the
 * choiced and newRune flags into frame, button and badge states. Equipping goes through the rune
 * setting panel: selection mode is switched off, the inventory's choices are cleared, slot space
 * is checked, and then this rune becomes the panel's target and selection mode is switched back
 * on. A hold-drag shows the panel's drag slot and starts the same equip flow. A drop forwards
 * OnDroped to the target object.
 */
using UnityEngine;
using System;

public class UIItem_Rune : cUIScrollListBase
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
	public GameObject		sprite_Frame;
	public GameObject		sprite_Select;
	public GameObject		button_Equip;
	public GameObject		button_Cancel;
	public GameObject		sprite_new;
	
	/// <summary>
	/// Entry state shared by every handler; when null, UpdateInfo blanks the view and the click and
	/// update handlers return early.
	/// </summary>
	RuneInfo				m_runeInfo;
	
	/// <summary>
	/// Stays null unless a rune setting panel exists when Start runs, and while null the hold-drag
	/// and drop handlers do nothing.
	/// </summary>
	UIPanel_DragSlot_Rune	DragSlot;
	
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
		if( PanelRoot.Contains<UIPanel_RuneSetting>() == true)
		{
			DragSlot	=	PanelRoot.Get<UIPanel_RuneSetting>().DragSlot_Rune;
		}
	}
	
	void OnEnable()
	{
	}
	
	public void UpdateInfo()
	{
		// The empty case clears the texts and hides both sprites, but leaves label_WearLimit and
		// the rune/rune_big roots as they were.
		if (m_runeInfo == null)
        {   
			sprite_Rune.gameObject.SetActive(false);
			sprite_BigRune.gameObject.SetActive(false);
			label_Name.text	= string.Empty;
			label_Count.text = string.Empty;
			label_Desc.text = string.Empty;
			
			button_Cancel.SetActive(false);
			sprite_Select.SetActive(false);
			sprite_new.SetActive(false);
			return;
        }
		
		label_Name.text = m_runeInfo.Name;
		label_Desc.text = m_runeInfo.recordRuneInfo.desc;
		label_Count.text = "x" + m_runeInfo.count.ToString();
		label_WearLimit.text = string.Format(LocaleString.Find("Lobby.rune.WearLimit"),m_runeInfo.recordRuneInfo.Class);	
		
		UIPanel_RuneSetting	pRuneSetting = PanelRoot.Get<UIPanel_RuneSetting>();
		// The limit turns red when the target hero's class is below the rune's class, for example
		// hero 3 and rune 4; class 4 or higher gives green. With no target hero the previous color
		// stays.
		if( pRuneSetting.targetHeroInfo != null )
		{
			if( pRuneSetting.targetHeroInfo.Class < (int)m_runeInfo.recordRuneInfo.Class )
			{
				label_WearLimit.color = Color.red;
			}
			else
			{
				label_WearLimit.color = Color.green;
			}
		}
		
		// Gold runes use the big icon set and every other type uses the small one, so exactly one
		// of the two roots is left active.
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
	
	void OnClick_Equip()
	{
		if (m_runeInfo == null)
			return;
		
		// Input is ignored while the touch blocker is held elsewhere. Of the paths below, only the
		// class-too-low one calls Unlock here.
		if( UITouchBlocker.TryLock(string.Empty) == false )
		{
			return;
		}
		
		UIPanel_RuneSetting	pRuneSetting = PanelRoot.Get<UIPanel_RuneSetting>();
		
		if( pRuneSetting.targetHeroInfo != null )
		{
			if( pRuneSetting.targetHeroInfo.Class < (int)m_runeInfo.recordRuneInfo.Class )
			{
				PanelRoot.Show<UIPanel_Message_Confirm>().ShowLocaleString("Lobby.Rune.NotWear",null);
				UITouchBlocker.Unlock();
				return;
			}
		}
		
		// Selection mode is turned off and every choice is cleared first, so only one rune is
		// marked choiced after a successful equip.
		pRuneSetting.SetSelectMode(false);
		
		UIPanel_RuneInventory	pRuneInventory = PanelRoot.Get<UIPanel_RuneInventory>();
		
		pRuneInventory.ClearAllChoicedRuneList();
		
		bool	flag = pRuneSetting.IsEquipEnable(m_runeInfo);
		
		// When no slot is free, the message key matches the rune's type. Types other than the four
		// listed keep the generic shortage text.
		if(flag == false)
		{
			string	strValue = 	LocaleString.Find("Lobby.Rune.ShortageSlot");

			switch(m_runeInfo.recordRuneInfo.Type)
			{
				case Record_Rune_Info.eType.red:
					strValue = 	LocaleString.Find("Lobby.Rune.ShortageSlot.red");
					break;
				
				case Record_Rune_Info.eType.green:
					strValue = 	LocaleString.Find("Lobby.Rune.ShortageSlot.green");
					break;
				
				case Record_Rune_Info.eType.blue:
					strValue = 	LocaleString.Find("Lobby.Rune.ShortageSlot.blue");
					break;
				
				case Record_Rune_Info.eType.gold:
					strValue = 	LocaleString.Find("Lobby.Rune.ShortageSlot.gold");
					break;
			}
			
			PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(strValue, null);
			return;
		}
		
		m_runeInfo.choiced	=	true;
		m_runeInfo.newRune	=	false;
		Update_Item_ChoicedCheck();
		Update_Item_New();
		
		// The target is set through Show, so the setting panel is shown before selection mode is
		// turned back on.
		PanelRoot.Show<UIPanel_RuneSetting>().targetRuneInfo = m_runeInfo;
		pRuneSetting.SetSelectMode(true);		
	}
	
	void OnClick_Cancel()
	{
		if (m_runeInfo == null) 
		{
			return;
		}
		
		if( UITouchBlocker.TryLock(string.Empty) == false )
		{
			return;
		}
		
		PanelRoot.Get<UIPanel_RuneInventory>().ClearAllChoicedRuneList();
		PanelRoot.Get<UIPanel_RuneSetting>().SetSelectMode(false);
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
	
	public void Update_Item_ChoicedCheck()
	{
		if (m_runeInfo == null) 
		{	
			return;
		}
		
		if( m_runeInfo.choiced == true)
		{
			sprite_Frame.SetActive(false);
			button_Equip.SetActive(false);
			sprite_Select.SetActive(true);
			button_Cancel.SetActive(true);			
		}
		else
		{
			button_Cancel.SetActive(false);
			sprite_Select.SetActive(false);
			button_Equip.SetActive(true);			
			sprite_Frame.SetActive(true);
		}
	}

	void OnHoldDrag(Vector2 delta)
	{
		if (DragSlot != null && enabled && m_runeInfo != null)
		{
			// The first drag event, when the drag slot is still hidden, creates the drag image at
			// the rune's position, 0.3 closer on z so it draws in front, and selects this rune for
			// equipping. Later events move the image by the delta.
			if (DragSlot.gameObject.activeSelf == false)
			{
				DragSlot.ShowDragImage( m_runeInfo );
				
				Vector3	vDragPos = new Vector3 (		sprite_Rune.transform.position.x, 
														sprite_Rune.transform.position.y, 
														sprite_Rune.transform.position.z-0.3f );
				DragSlot.gameObject.transform.position = vDragPos;
				OnClick_Equip();
			}
			else
			{
				DragSlot.gameObject.transform.localPosition += (Vector3)delta;
			}
		}
	}

	void OnHoldDrop(GameObject go)
	{
		if (DragSlot != null)
		{
			if (DragSlot.gameObject.activeSelf == true)
			{
				DragSlot.gameObject.SetActive(false);
			}
			
			// The drop target gets OnDroped only if it has a UIButtonMessage; DontRequireReceiver
			// keeps Unity from logging an error when nothing handles the message.
			UIButtonMessage message = go.GetComponent<UIButtonMessage>();
			if (message)
			{
				message.SendMessage("OnDroped", gameObject, SendMessageOptions.DontRequireReceiver);
			}
		}
	}
	
	void OnDroped(GameObject go)
	{	
	}
}
