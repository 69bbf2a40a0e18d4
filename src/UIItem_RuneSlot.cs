/*
 * An equip slot on a hero's rune page. UpdateInfo applies a fixed priority: locked, then empty,
 * then the assigned rune. SetEquipEnable shows the empty-slot button and effect while a rune is
 * being placed. Clicks go to the visit info panel when the character screen is in the visit state,
 * and to the rune setting panel otherwise. Drops from a dragged inventory rune arrive as OnDroped
 * and count as a click on whichever button is visible.
 */
using UnityEngine;

public class UIItem_RuneSlot : MonoBehaviour
{
	public int					index;
	
	public GameObject			Button_Rune;
	public UITextureFromAssetBundle			Sprite_Rune;
	public GameObject			Button_RuneEmpty;
	public GameObject			RuneEmptyFx;
	
	
	bool						isEmpty		=	true;
	/// <summary>
	/// Starts true, so a new slot shows as locked until IsLock is set to false and the slot is
	/// redrawn.
	/// </summary>
	bool						isLock		=	true;
	
	public GameObject			RuneLock;
	
	public UIClassIcon_Rune			runeClass;

	
	RuneInfo					m_runeInfo;
	
	public	Record_Rune_Info.eType	eType = Record_Rune_Info.eType.red;
	
	/// <summary>
	/// The IsEmpty and IsLock setters do not redraw, so set them before assigning runeInfo, whose
	/// setter calls UpdateInfo.
	/// </summary>
	public	bool				IsEmpty
	{
		get
		{	return isEmpty;		}
		
		set	
		{	isEmpty = value;	}
	}
	
	public	bool				IsLock
	{
		get
		{	return isLock;		}
		
		set	
		{	isLock = value;	}
	}
	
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
		// Lock wins over everything else. A locked slot hides both buttons even if a rune is
		// assigned.
		if(isLock)
		{			
			Button_Rune.SetActive(false);
			Button_RuneEmpty.SetActive(false);
			RuneLock.SetActive(true);
			return;
		}
		
		if(isEmpty)
		{
			Button_Rune.SetActive(false);
			Button_RuneEmpty.SetActive(false);
			RuneLock.SetActive(false);
			return;
		}
		
		// A slot that is neither locked nor empty but has a null rune changes nothing here and
		// keeps its previous visuals.
		if(m_runeInfo != null)
		{
			runeClass.RuneClassMax		=	(int)	m_runeInfo.recordRuneInfo.ClassMax;
			runeClass.RuneClass			=	(int)	m_runeInfo.recordRuneInfo.Class;
			Sprite_Rune.spriteName		=	m_runeInfo.recordRuneInfo.SpriteName;
			Button_Rune.SetActive(true);
		}
	}
	
	public	void	SetEquipEnable(bool	i_flag)
	{
		if(i_flag)
		{
			// While equipping is enabled, the empty button appears only on empty slots. A filled
			// slot shows just the effect, and clicking its rune button lets the panel handle a
			// replacement.
			if(isEmpty)
				Button_RuneEmpty.SetActive(true);
			else
				Button_RuneEmpty.SetActive(false);
			RuneEmptyFx.gameObject.SetActive(true);
		}
		else
		{
			Button_RuneEmpty.SetActive(false);
			RuneEmptyFx.gameObject.SetActive(false);
		}
	}
	
	void OnClick_RuneSlot()
	{
		if( UITouchBlocker.TryLock(string.Empty) == false )
		{
			return;
		}
		
		if(RootScript.Get<UIEventReceiver_SelectCharState>().CurrentState == UIEventReceiver_SelectCharState.eState.eState_Visit)
		{
			PanelRoot.Get<UIPanel_VisitRuneInfo>().OnClick_RuneSlot(index,m_runeInfo);
		}
		else
		{
			PanelRoot.Get<UIPanel_RuneSetting>().OnClick_RuneSlot(index, m_runeInfo);
		}
	}
	
	void OnClick_RuneSlotEmpty()
	{
		if( UITouchBlocker.TryLock(string.Empty) == false )
		{
			return;
		}
		
		// In the visit state, empty slots do not react to clicks.
		if(RootScript.Get<UIEventReceiver_SelectCharState>().CurrentState != UIEventReceiver_SelectCharState.eState.eState_Visit)
			PanelRoot.Get<UIPanel_RuneSetting>().OnClick_RuneSlotEmpty(index);
	}
	
	void OnDroped(GameObject go)
	{
		// If neither button is active, as with a locked slot or an empty one outside equip mode,
		// the drop is ignored.
		if(Button_Rune.activeSelf)	{	OnClick_RuneSlot();	}
		else if(Button_RuneEmpty.activeSelf)	{	OnClick_RuneSlotEmpty();	}
	}
}
