/*
 * Fills the my-guild tab of the guild info panel from GuildManager data. It shows the guild header
 * labels, one buff slot per filled guild buff, the guild dungeon floor and giant boss status, and
 * a board text built from notices and board items. Refresh runs these steps and checks the first
 * board radio box; the radio handlers then rebuild the board through Coroutine_RefreshGuildBoard.
 * The last rebuilt category is kept in currentBoardIndex so that Update can rebuild the same
 * category whenever GuildManager reports IsAddGuildBoardItem.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Text;

public class UIGuild_MyGuild_Renewal : UIPanel_Guild_Info.GuildTabFunction
{
	/// <summary>
	/// One inspector-assigned buff slot; assigning BuffInfo redraws the slot.
	/// </summary>
	[System.Serializable]
	public class GUILD_BUFF_INFO
	{
		public GameObject m_Btn;
		public UISprite m_Icon;
		public UILabel m_Lv;

		private BuffInfo m_BuffInfo;
		public BuffInfo BuffInfo
		{
			get { return m_BuffInfo; }
			// A non-null buff shows the button with its sprite and a level looked up from
			// buff_type and buff_value_1; null only hides the button and leaves the icon and level
			// text as they were.
			set
			{
				m_BuffInfo = value;

				if (m_BuffInfo != null)
				{
					m_Btn.SetActive(true);
					m_Icon.spriteName = m_BuffInfo.sprite;
					m_Lv.text = "Lv." + GuildManager.instance.FindGuildBuffLevel(m_BuffInfo.buff_type, m_BuffInfo.buff_value_1);
				}
				else
					m_Btn.SetActive(false);
			}
		}
	}

	public enum eBOARD_INDEX
	{
		All,
		UserBoard,
		GuildActivity,
	}

	/// <summary>
	/// Set in Awake, so it refers to the instance that woke last.
	/// </summary>
	public static UIGuild_MyGuild_Renewal current;

	[SerializeField] private UICheckbox[] m_Radio_GuildBoards;
	[SerializeField] private UIDraggablePanel2 m_DragPanel_GuildBoard;
	[SerializeField] private UIPanel m_Panel_GuildBoard;
	[SerializeField] private UIGrid m_Grid_GuildBoard;
	[SerializeField] private UILabel m_Label_Notice;
	[SerializeField] private UITextureFromAssetBundle m_GuildMark;
	[SerializeField] private UITextureFromAssetBundle m_GuildMarkBack;
	[SerializeField] private UILabel m_GuildLevel;
	[SerializeField] private UILabel m_GuildName;
	[SerializeField] private UILabel m_GuildPoint;
	[SerializeField] private UILabel m_LoyaltyPoint;

	[SerializeField] private GUILD_BUFF_INFO[] m_GuildBuffInfo;
	[SerializeField] private UIPanel_GuildSkill_Desc m_Panel_GuildBuffDesc;

	[SerializeField] private UILabel m_Label_GuildBoard;
	[SerializeField] private UILabel _Label_GuildDungeonFloor;
	[SerializeField] private UILabel m_Label_GuildGiantBoss;

	/// <summary>
	/// Category of the last board rebuild, reused by Update; it starts as All, the enum's default
	/// value.
	/// </summary>
	private eBOARD_INDEX currentBoardIndex;

	void Awake()
	{
		current = this;
	}

	public override void Refresh()
	{
		RefreshGuildInfo();
		// Box 0 stands for eBOARD_INDEX.All, so the radio array must follow the enum order, as
		// SetRadio also assumes.
		m_Radio_GuildBoards[0].isChecked = true;

		RefreshGuildBuffInfo();
		Refresh_GuildContentInfo();
	}

	public override void SetActive (bool isActive)
	{
		this.gameObject.SetActive(isActive);	
	}

	/// <summary>
	/// Polls every frame and rebuilds the board for the last category whenever GuildManager sets
	/// IsAddGuildBoardItem.
	/// </summary>
	void Update()
	{
		if (GuildManager.instance.IsAddGuildBoardItem)
			StartCoroutine(Coroutine_RefreshGuildBoard(currentBoardIndex));
	}

	/// <summary>
	/// Clears each slot first, then gives slot i the i-th guild buff; for example, 4 slots and 2
	/// buffs leave slots 2 and 3 hidden.
	/// </summary>
	public void RefreshGuildBuffInfo()
	{
		for (int i = 0; i < m_GuildBuffInfo.Length; ++i)
		{
			m_GuildBuffInfo[i].BuffInfo = null;

			if (i < GuildManager.instance.MyGuildInfo.guild_BuffList.Count) {
				m_GuildBuffInfo [i].BuffInfo = GuildManager.instance.MyGuildInfo.guild_BuffList [i];
			}
		}
	}

	public void Refresh_GuildContentInfo()
	{
		// Starts from the first mission index and keeps the largest cleared mission_index across
		// all clear entries.
		int floor = Record_GuildDungeonReward_Info.MissionIndexBegin;
		foreach(var cleardata in GuildManager.instance.GuildDunseonClearinfo) {

			if (floor < cleardata.Value.mission_index) {
				floor = cleardata.Value.mission_index;
			}
		}

		// The label shows the floor after the highest cleared one, so if FloorNumber returns 5 it
		// shows floor 6; past MaxFloor it shows the all-clear text instead.
		int num = Record_GuildDungeonReward_Info.FloorNumber (floor) + 1;

		if (num > Record_GuildDungeonReward_Info.MaxFloor) {
			_Label_GuildDungeonFloor.text = string.Format (LocaleString.Find("Lobby.Guild.Tower.FloorClear"));
		} else {
			num = Mathf.Min (num, Record_GuildDungeonReward_Info.MaxFloor);
			_Label_GuildDungeonFloor.text = string.Format (LocaleString.Find("Lobby.Guild.Tower.Floor"), num);
		}

		// The boss label only distinguishes between cleared and not yet cleared.
		if (false == GuildManager.instance.GuildGiantBossInfo.IsClear) {
			m_Label_GuildGiantBoss.text = LocaleString.Find ("Lobby.Guild.GuildGiantBoss.Appear");
		} else {
			m_Label_GuildGiantBoss.text = LocaleString.Find ("Lobby.Guild.GuildGiantBoss.Clear");
		}
	}

	public void SetRadio(eBOARD_INDEX index)
	{
		// The enum is cast straight to an array index, so m_Radio_GuildBoards must be ordered All,
		// UserBoard, GuildActivity.
		int idx = (int)index;
		m_Radio_GuildBoards[idx].isChecked = true;
	}
	public void OnRadio(eBOARD_INDEX eBoardIndex, bool isActive)
	{
		// Each category starts the same rebuild coroutine with its own index; isActive plays no
		// part here.
		switch(eBoardIndex)
		{
		case eBOARD_INDEX.All:
			// 기본 모두 보기
			StartCoroutine(Coroutine_RefreshGuildBoard(eBOARD_INDEX.All));
			break;

		case eBOARD_INDEX.GuildActivity :
			// 길드 활동소식 
			StartCoroutine(Coroutine_RefreshGuildBoard(eBOARD_INDEX.GuildActivity));
			break;

		case eBOARD_INDEX.UserBoard :
			// 유저 게시물
			StartCoroutine(Coroutine_RefreshGuildBoard(eBOARD_INDEX.UserBoard));
			break;

		}
	}
	public void OnRadio_All(bool isActive)
	{
		// Returns on false, so only a check starts a rebuild and an uncheck does not.
		if(false == isActive) return;
		OnRadio(eBOARD_INDEX.All, isActive);
	}
	public void OnRadio_UserBoard(bool isActive)
	{
		if(false == isActive) return;
		OnRadio(eBOARD_INDEX.UserBoard, isActive);
	}
	public void OnRadio_GuildActivity(bool isActive)
	{
		if(false == isActive) return;
		OnRadio(eBOARD_INDEX.GuildActivity, isActive);
	}

	/// <summary>
	/// Nothing is yielded before the yield break, so the whole rebuild finishes inside
	/// StartCoroutine.
	/// </summary>
	IEnumerator Coroutine_RefreshGuildBoard(eBOARD_INDEX boardIndex)
	{
		// Recorded first so that Update later rebuilds this same category.
		currentBoardIndex = boardIndex;

		// The text is built in order: the master-dormancy notice, then the guild notice if it is
		// not empty, then the parsed board items.
		var sb = new StringBuilder();

		if (GuildManager.instance.IsMasterDormancy())
			sb.Append(LocaleString.Find("Lobby.Guild.Comment.MasterDormancy"));
		
		if (string.IsNullOrEmpty (GuildManager.instance.MyGuildInfo.notice_msg) == false) {
			sb.Append (string.Format (LocaleString.Find("Lobby.Guild.Comment.GuildNoticeFormat"), GuildManager.instance.MyGuildInfo.notice_msg));
		}

		sb.Append(GuildManager.instance.Parse_GuildBoardItem(boardIndex));

		m_Label_GuildBoard.text = sb.ToString();

		yield break;
	}

	public void RefreshGuildInfo ()
	{
		GuildInfo guildInfo = GuildManager.instance.MyGuildInfo;

		// With no guild, or with the player not found among its members, the method returns before
		// any label changes, so the old text stays.
		if(guildInfo == null)
			return;

		GuildUserinfo myguild = GuildManager.instance.FindGuildUser (Player_Info.instance.User_no) as GuildUserinfo;

		if(myguild == null)
			return;

		m_GuildLevel.text = guildInfo.Lv.ToString();
		m_GuildName.text = guildInfo.guild_name;
		// The format uses group separators, so 12345 and 50000 become 12,345/50,000 in a culture
		// that uses commas.
		m_GuildPoint.text = string.Format ( "{0:#,0}",guildInfo.guild_Point) + "/" + string.Format ( "{0:#,0}",guildInfo.guild_Point_Max);
		m_LoyaltyPoint.text = string.Format ( "{0:#,0}",myguild.loyalty);
		m_GuildMark.spriteName = guildInfo.mark_icon_index.ToString();
		m_GuildMarkBack.spriteName = guildInfo.markBack_icon_index.ToString();
	}

	void OnBtnClick_GuildDetailInfo()
	{
		PanelRoot.Show<UIPanel_Guild_AttendanceReward>().GuildInfo = GuildManager.instance.MyGuildInfo;
	}

	void OnBtnClick_BigBoss()
	{
		// When TryLock returns false the click does nothing; otherwise the guild info panel is
		// hidden before the giant boss panel opens.
		if(UITouchBlocker.TryLock(string.Empty) == false) {
			return;
		}
		
		PanelRoot.Hide<UIPanel_Guild_Info>();
		PanelRoot.Show<UIPanel_GuildGiantBoss>();
	}

	void OnBtnClick_GuildTower()
	{
		SceneState_SelectChar.instance.GetComponent<UIEventReceiver_SelectCharState> ().OnOpenGuildDungeon ();
		PanelRoot.Hide<UIPanel_Guild_Info>();
	}

	void OnBtnClick_Contents3()
	{
	}

	void OnClick_GuildSkill(int index)
	{
		// Indices outside the slot array are ignored; a slot with no buff passes null to the
		// description panel.
		if(index < 0 || index >= m_GuildBuffInfo.Length)
			return;

		m_Panel_GuildBuffDesc.gameObject.SetActive(true);
		m_Panel_GuildBuffDesc.Index = index;
		m_Panel_GuildBuffDesc.buffInfo = m_GuildBuffInfo[index].BuffInfo;
	}
	/// <summary>
	/// Fixed wrappers for slots 0 to 3, for button callbacks that take no argument.
	/// </summary>
	void OnClick_GuildSkill_1()
	{
		OnClick_GuildSkill(0);
	}
	void OnClick_GuildSkill_2()
	{
		OnClick_GuildSkill(1);
	}
	void OnClick_GuildSkill_3()
	{
		OnClick_GuildSkill(2);
	}
	void OnClick_GuildSkill_4()
	{
		OnClick_GuildSkill(3);
	}
}
