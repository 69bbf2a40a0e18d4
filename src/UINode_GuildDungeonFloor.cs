/*
 * Draws one floor node of the guild dungeon floor list and handles clicks on it. SetFloorInfo
 * looks up the floor's reward record, sets the draw depth and floor label, then uses the state
 * string to choose the back sprite, the current/selected markers and the lock flag. A click on a
 * locked floor only shows a message. Otherwise, if the floors panel allows clicks, the node asks
 * that panel to clear every selection, sends its floor number to the info panel and marks itself.
 * ClearSelected turns the markers off again.
 */
using System;
using UnityEngine;

/// <summary>
/// 길드던전 층 표시 노드 하나의 기능을 처리합니다.
/// </summary>
class UINode_GuildDungeonFloor : MonoBehaviour
{
	[SerializeField]
	private UILabel labelFloorName;
	[SerializeField]
	private UISprite spriteBack;
	[SerializeField]
	private UISprite spriteSlected;
	[SerializeField]
	private string openSpriteName = String.Empty;
	[SerializeField]
	private string closedSpriteName = String.Empty;
	[SerializeField]
	private string activeSpriteName = String.Empty;
	[SerializeField]
	private GameObject nodeTop; // 최 상층의 노드
	[SerializeField]
	private GameObject nodeCurrent;
	
	/// <summary>
	/// Reward record found for this floor; if the lookup returns nothing, SetFloorInfo hides the
	/// whole node and stops.
	/// </summary>
	private Record_GuildDungeonReward_Info recordReward;

	public int FloorNumber
	{
		get;
		private set;
	}

	public bool isLocked
	{
		get;
		private set;
	}

	/// <summary>
	/// The top-floor marker starts hidden, so SetTopFloor has to be called after Awake for the
	/// marker to stay visible.
	/// </summary>
	private void Awake()
	{
		if( nodeTop != null ){
			nodeTop.SetActive(false);
		}
	}

	public void SetTopFloor()
	{
		if (nodeTop != null)
		{
			nodeTop.SetActive(true);
		}
	}

	/// <summary>
	/// 층수에 따른 그리기
	/// </summary>
	/// <param name="floorNumber">층 숫자.</param>
	public void SetFloorInfo(int floorNumber, string i_Type)
	{
		var missionindex = Record_GuildDungeonReward_Info.MissionIndex(floorNumber);
		recordReward = GameKernel.GameDatabase.FindRecord("Table_GuildDungeonReward", missionindex ) as Record_GuildDungeonReward_Info;
		if (recordReward == null)
		{
			Debug.LogError("null record floor " + floorNumber + " " + missionindex);
			NGUITools.SetActive(gameObject, false);
			return;
		}

		// Each higher floor gets a lower depth, e.g. floor 10 gives 280 and floor 11 gives 279, so
		// a lower floor's back draws over the one above it.
		spriteBack.depth = 290 - floorNumber; // 깊이 설정

		// Starts out locked, so an i_Type other than "try", "cleared" or "lock" leaves the floor
		// locked with its sprite and markers unchanged.
		this.isLocked = true;
		this.FloorNumber = floorNumber;
		this.labelFloorName.text = String.Format(LocaleString.Find("Tower.Floor.Format"), floorNumber);
		switch (i_Type)
		{
			case "try":
				spriteBack.spriteName = activeSpriteName;
				nodeCurrent.SetActive(true);
				spriteSlected.gameObject.SetActive(true);
				isLocked = false;
				break;
			case "cleared":
				spriteBack.spriteName = openSpriteName;
				nodeCurrent.SetActive(false);
				spriteSlected.gameObject.SetActive(false);
				isLocked = false;
				break;
			case "lock":
				spriteBack.spriteName = closedSpriteName;
				nodeCurrent.SetActive(false);
				spriteSlected.gameObject.SetActive(false);
				isLocked = true;
				break;
		}
	}
	void OnButtonClick()
	{
		// The lock check comes before the CanClickFloor check, so a locked floor still shows its
		// message while the panel is blocking clicks.
		if (isLocked)
		{
            PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Lobby.Guild.Mission.ClearStep"), null);
			return;
		}
		if (PanelRoot.Get<UIPanel_GuildDungeonFloors>().CanClickFloor == false)
		{
			return;
		}
		// All selections are cleared before this node sets its own markers, so the markers set
		// below are not turned off by that call.
		PanelRoot.Get<UIPanel_GuildDungeonFloors>().AllClearSelectd();

		PanelRoot.Get<UIPanel_GuildDungeonInfo>().SetFloorInfo(this.FloorNumber);
		nodeCurrent.SetActive(true);
		spriteSlected.gameObject.SetActive(true);
	}
	public void ClearSelected()
	{
		nodeCurrent.SetActive(false);
		spriteSlected.gameObject.SetActive(false);
	}
}
