/*
 * Guild entry panel with join and create tabs, switched by two radio checkboxes. Awake registers
 * the panel with PanelRoot and pushes an undo command that hides it. Start checks the radio that
 * matches CurrentTabState, so a value assigned before Start selects the opening tab. The radio
 * callbacks show the chosen tab and initialize UIGuild_Join or UIGuild_Foundation on this object.
 */
using UnityEngine;

//길드 > 가입 or 생성
[UIPanelPrefab("Prefabs/UI/Guild/Panel_Guild", "Anchor_Center")]
public class UIPanel_Guild : MonoBehaviour 
{
	// 가입버튼
	public UICheckbox Radio_Guild_Join;
	// 생성버튼
	public UICheckbox Radio_Guild_Foundation;
	// 가입창
	public GameObject Guild_Join;
	// 생성창
	public GameObject Guild_Foundation;

	// 탭 상태
	private eTabState m_CurrentTabState;
	public eTabState CurrentTabState
	{
		get
		{
			return m_CurrentTabState;
		}

		set
		{
			m_CurrentTabState = value;
		}
	}
	public enum eTabState
	{
		eGuildJoin,
		eGuildFoundation,
	};

	void Awake()
	{
		PanelRoot.Register<UIPanel_Guild>(this);

		UndoRoot.StackCommand(this, onExit, false);
	}

	void onExit()
	{
		PanelRoot.Hide(this);
	}

	void Start()
	{
		UpdateTabState();
	}

	private void showTab(eTabState tabState)
	{
		Guild_Join.SetActive(tabState == eTabState.eGuildJoin);
		Guild_Foundation.SetActive(tabState == eTabState.eGuildFoundation);
		m_CurrentTabState = tabState;
	}

	private void UpdateTabState()
	{
		switch (m_CurrentTabState)
		{
			case eTabState.eGuildJoin:
				Radio_Guild_Join.isChecked = true;
				break;
			case eTabState.eGuildFoundation:
				Radio_Guild_Foundation.isChecked = true;
				break;
		}
	}

	/// <summary> '길드가입' 눌렀을 때 </summary>
	private void OnClick_Radio_Guild_Join(bool isActive)
	{
		// Unchecked events from the radio pair are ignored, so each switch runs the tab setup only
		// once.
		if (!isActive)
		{
			return;
		}

		showTab(eTabState.eGuildJoin);
		GetComponent<UIGuild_Join>().initialize();
	}

	/// <summary> '길드생성' 눌렀을 때 </summary>
	private void OnClick_Radio_Guild_Foundation(bool isActive)
	{
		if (!isActive)
		{
			return;
		}

		// 가입신청한 유저 예외처리
		if (GuildManager.instance.guildBaseInfo != null && GuildManager.instance.guildBaseInfo.submmitted_Guild == true)
		{
			// A player with a pending application cannot create a guild; the join radio is checked
			// again instead of the panel switching to the create tab.
			PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Lobby.Guild.Foundation.Error"));
			Radio_Guild_Join.isChecked = true;
			return;
		}

		showTab(eTabState.eGuildFoundation);
		GetComponent<UIGuild_Foundation>().initialize();
	}

	void OnClick_Button_Close()
	{
		PanelRoot.Hide(this);
	}
}
