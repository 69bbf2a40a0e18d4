/*
 * Decides, once per frame, the player's next auto battle action while idle. Auto skill gets first
 * chance once the controller's skill timer reaches 1. Otherwise an enemy within 1000 units leads
 * either to a combo attack or to tracking it. With no enemy, a level object that can be hit
 * switches to "acs_hitlevelobject", and while the level is in play the avatar wanders toward a
 * random reachable point near a level object.
 */
using UnityEngine;
using System.Collections.Generic;

//====================================================================================
//	Class		: ACS_Player_AutoBattle_Idle
//	Update		: 2012.06.12
//	Description	: player가 오토배틀 상태일 때..
//====================================================================================
public class ACS_Player_AutoBattle_Idle : AvatarControllerState
{
	//--------------------------------------------------------------------------
	//	생성자
	//--------------------------------------------------------------------------
	public ACS_Player_AutoBattle_Idle( AvatarController i_avatarController, int i_priority = 0, bool i_isOverrideSameState = false):base( i_avatarController, i_priority, i_isOverrideSameState )
	{
	}
	//--------------------------------------------------------------------------
	//	스트링.
	//--------------------------------------------------------------------------
	public override string ToString()
	{
		// Shares the key "acs_idle" with ACS_Unit_Idle and ACS_TutorialUnit_Idle, so whichever is
		// registered last wins in a state dictionary.
		return "acs_idle";
	}
	//--------------------------------------------------------------------------
	//	Update.
	//--------------------------------------------------------------------------
	public override void Update()
	{
		// 스킬캐스팅
		if( GameOption.autoSkill )
		{
			// The timer is reset whenever it passes 1, even if no skill is chosen, so a skill is
			// tried at most about once a second.
			if( m_avatarController.skillCastTimeAI >= 1f )
			{
				m_avatarController.skillCastTimeAI = 0f;
				Avatar.eSkillSlot eSkillSlot = m_avatarController.avatar.SelectHeroSkill( 90 );
				if( eSkillSlot != Avatar.eSkillSlot.HeroSkill_Max )
				{
					m_avatarController.CastSkill( eSkillSlot );
					return;
				}
			}
		}

	//  target질
		Avatar 	selectedAvatar = m_avatarController.avatar.SelectTargetAvatar( 1000f, Action_Info.eGroup.enemy );
		
		// When auto selection is off, the avatar keeps its own target, and the combo check below
		// uses targetAvatar rather than selectedAvatar.
		if( null != selectedAvatar )
		{
			// target 설정 ..
			if( m_avatarController.avatar.isAutoSelectTarget )
				m_avatarController.avatar.SetTargetAvatar( selectedAvatar, true );
			
			// combo 어텍으로..
			if( true == m_avatarController.avatar.Check_ComboAttack( 0, m_avatarController.avatar.targetAvatar ) )
			{
				// Index 0 asks whether the first hit of a chain can start against the current
				// target.
				m_avatarController.StartComboAttack();
				return;
			}
			
			// target 설정 ..
			if( m_avatarController.avatar.isAutoSelectTarget )
			{
				// When combo is not yet possible, a second search with SelectAvatar may pick a
				// different enemy to follow.
				selectedAvatar = m_avatarController.avatar.SelectAvatar( 1000f, Action_Info.eGroup.enemy );
				m_avatarController.avatar.SetTargetAvatar( selectedAvatar, true );
			}
			
			// 추척으로 들어감..
			m_avatarController.Tracking_Target( m_avatarController.avatar.targetAvatar );
			
			// Returning skips the level object logic whenever an enemy was found.
			return;
		}
		else // 레벨 오브젝트 질
		{
			// A selectable level object takes priority over wandering.
			if( null != m_avatarController.avatar.SelectLevelObject() )
				m_avatarController.ChangeState( "acs_hitlevelobject" );
			else if( Level.instance.state == Level.eState.InLevel )
			{
				// Objects are tried in list order; the first reachable random point wins and the
				// rest are skipped.
				List<LevelObject> listLevelObjects = m_avatarController.avatar.CollectLevelObject();
				
				LevelObject levelObject = null;
				for( int i=0; i<listLevelObjects.Count; ++i )
				{
					levelObject = listLevelObjects[i];
					
					Vector3 v3 = levelObject.transform.position;
					// Random offset on x and z within the object's radius: with radius 2 the point
					// lies in a 4 by 4 square centered on it.
					v3.z += Random.Range( -levelObject.radius, levelObject.radius );
					v3.x += Random.Range( -levelObject.radius, levelObject.radius );
					// Raises the point by half a unit before the reachability test.
					v3.y += 0.5f;
					
					if( m_avatarController.avatar.IsGoThere( v3 ) )
					{
						m_avatarController.avatar.Move( v3 );
						return;
					}
				}
			}
		}
	}
}
