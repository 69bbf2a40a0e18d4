/*
 * Lets the player spin a lobby avatar: a press raycasts from the main camera to find the Avatar
 * under the touch, a drag turns it about the vertical axis, and release forgets it. It also shows
 * name tags for party slots 0 to 2 of the player's own or a visited friend's party.
 */
using UnityEngine;
using System.Collections.Generic;


public class UIPanel_ShowWindowMain : MonoBehaviour 
{
	private Avatar	m_avatar;

	[SerializeField]
	private UINode_LobbyHeroName[]		heroNames;

	private void Awake()
	{
		PanelRoot.Register<UIPanel_ShowWindowMain>(this);
		
		// Slots 0 to 2 index heroNames directly, so exactly three entries are expected.
		if(heroNames == null || heroNames.Length != 3)
			Debug.LogError("NEED 3 LOBBY HERO NAMES");
	}

	private void OnPress(bool i_isPress)
	{
		if( i_isPress )
		{			
			if(UICamera.currentTouch == null)
				return;
		
			m_avatar	= FigureRaycastFacade.RaycastParent< Avatar >(
				Camera.main, 
				UICamera.currentTouch.pos);
		}
		else
		{
			m_avatar = null;
		}
	}

	private void OnDrag(Vector2 i_vDelta)
	{
		if( null != m_avatar )
		{
			float	fRotateRate = 1f;

			if(UICamera.currentTouch == null)
				return;
			// Clearing the click notification keeps the drag from also counting as a click on
			// release.
			UICamera.currentTouch.clickNotification	= UICamera.ClickNotification.None;

			// Turns by -0.5 degrees per pixel of horizontal drag: a delta of 20 rotates -10
			// degrees about Y.
			m_avatar.transform.localRotation = 
				Quaternion.Euler(0, -0.5f * i_vDelta.x * fRotateRate, 0) * m_avatar.transform.localRotation;
		}
	}

	public void HideAllNames()
	{
		foreach(UINode_LobbyHeroName obj in heroNames)
		{
			obj.gameObject.SetActive(false);
		}
	}

	private void setHeroName(Player_Info.ePartySlot eSlot, HeroInfo heroInfo)
	{
		int iSlot = (int)eSlot;
		
		heroNames[iSlot].Set(heroInfo, eSlot == Player_Info.ePartySlot.eLeader);
		heroNames[iSlot].gameObject.SetActive(true);
	}

	public void UpdateHeroName()
	{
		HideAllNames();

		// All tags are hidden first, so slots missing from the list stay hidden; keys above 2 have
		// no tag and are skipped.
		foreach(KeyValuePair<Player_Info.ePartySlot, HeroInfo> kv in Player_Info.instance.CurrentPartyList)
		{
			if( (int)kv.Key > 2)
				continue;

			setHeroName(kv.Key, kv.Value);
		}
	}

	public void UpdateVisitHeroName()
	{
		HideAllNames();

		foreach(KeyValuePair<Player_Info.ePartySlot, HeroInfo> kv in VisitFriendManager.instance.VisitPartyList)
		{
			if( (int)kv.Key > 2)
				continue;
			
			setHeroName(kv.Key, kv.Value);
		}
	}
}
