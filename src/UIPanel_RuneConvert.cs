/*
 * Rune management panel with compose, evolution, convert and sell tabs. Start checks the radio
 * that matches CurrentTabState. Each radio's checked callback shows its tab object, sets the
 * notice text, initializes that tab's component and resets the shared rune inventory panel. The
 * back action runs exitRuneConvert, which clears inventory choices and asks the select-character
 * state to close rune conversion.
 */
using UnityEngine;

[UIPanelPrefab("Prefabs/UI/RuneSetting/Panel_RuneConvert", "Anchor_Center")]
public class UIPanel_RuneConvert : MonoBehaviour 
{
	public enum eTabState
	{
		eCompose,			// 합성
		eEvolution,			// 진화
		eConvert,			// 변환
		eSell,				// 판매 
		
	}
	
	public UICheckbox Radio_Compose;
	public UICheckbox Radio_Evolution;
	public UICheckbox Radio_Convert ;
	public UICheckbox Radio_Sell;
	
	public GameObject Compose;
	public GameObject Evolution;
	public GameObject Convert;
	public GameObject Sell;
	
	public UILabel label_notice;

	private eTabState m_CurrentTabState;
	
	/// <summary>
	/// Can be set before Start to pick the opening tab; it defaults to eCompose, the first enum
	/// value.
	/// </summary>
	public eTabState CurrentTabState
	{
		get { return m_CurrentTabState; }
		set { m_CurrentTabState = value; }
	}
	
	void Awake()
	{
		PanelRoot.Register< UIPanel_RuneConvert >( this );
		
		UndoRoot.StackCommand( this, exitRuneConvert );
	}
	
	
	/// <summary>
	/// Inventory choices are reset before the select state closes rune conversion; this method does
	/// not hide the panel itself.
	/// </summary>
	void exitRuneConvert()
	{
		//아이템 선택한것들 초기화하고
		PanelRoot.Get<UIPanel_RuneConvertInventory>().ResetChoice();
		SceneState_SelectChar.instance.GetComponent<UIEventReceiver_SelectCharState>().OnCloseRuneConvert();
	}
	
	// Use this for initialization
	void Start () 
	{
		// Selects the radio for the stored tab; the tab contents change only in the radio
		// callbacks.
		UpdateTabState();
	}
	
	void showTab(eTabState tabState)
	{
	
		// Exactly one tab object stays active after this, and the stored state follows the shown
		// tab.
		Compose.SetActive(tabState == eTabState.eCompose);
		Evolution.SetActive(tabState == eTabState.eEvolution);
		Convert.SetActive(tabState == eTabState.eConvert);
		Sell.SetActive(tabState == eTabState.eSell);
		m_CurrentTabState = tabState;
	}
	
	void UpdateTabState()
	{
		switch(m_CurrentTabState)
		{
		case eTabState.eCompose:
			Radio_Compose.isChecked = true;
			break;
		case eTabState.eEvolution:
			Radio_Evolution.isChecked = true;
			break;
		case eTabState.eConvert:
			Radio_Convert.isChecked = true;
			break;
		case eTabState.eSell:
			Radio_Sell.isChecked = true;
			break;
		}
		
	}
	
	void OnClick_Radio_Compose(bool isActive)
	{
		// The call is ignored when isActive is false, so only a checked radio switches the tab.
		if ( !isActive ) return;
		label_notice.text = LocaleString.Find("Lobby.RuneConvert.Notice.Compose");
		showTab(eTabState.eCompose);
		//초기 선택 아이템 리셋과 인벤 리셋을 합친 함수
		GetComponent<UIRune_Compose>().initialize();
		// On every tab switch, the tab's own initialize runs first and the inventory reset
		// follows.
		PanelRoot.Get<UIPanel_RuneConvertInventory>().ResetRuneConvertInventory();
	}
	
	void OnClick_Radio_Evolution(bool isActive)
	{
		if ( !isActive ) return;
		label_notice.text = LocaleString.Find("Lobby.RuneConvert.Notice.Evolution");
		
		showTab(eTabState.eEvolution);
		//초기 선택 아이템 리셋과 인벤 리셋을 합친 함수
		GetComponent<UIRune_Evolution>().initialize();
		PanelRoot.Get<UIPanel_RuneConvertInventory>().ResetRuneConvertInventory();
	}
	
	void OnClick_Radio_Convert(bool isActive)
	{
		if ( !isActive ) return;
		label_notice.text = LocaleString.Find("Lobby.RuneConvert.Notice.Convert");
		
		showTab(eTabState.eConvert);
		//초기 선택 아이템 리셋과 인벤 리셋을 합친 함수
		GetComponent<UIRune_Convert>().initialize();
		PanelRoot.Get<UIPanel_RuneConvertInventory>().ResetRuneConvertInventory();
		
	}
	
	void OnClick_Radio_Sell(bool isActive)
	{
		if ( !isActive ) return;
		label_notice.text = LocaleString.Find("Lobby.RuneConvert.Notice.Sell");
		
		showTab(eTabState.eSell);
		//초기 선택 아이템 리셋과 인벤 리셋을 합친 함수
		GetComponent<UIRune_Sell>().initialize();
		PanelRoot.Get<UIPanel_RuneConvertInventory>().ResetRuneConvertInventory();
	}
}
