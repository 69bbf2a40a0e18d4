/*
 * Manages the in-level deck hero (supporter) buttons. Start waits until the level scene state is
 * done and the player avatar exists, and turns the panel off in arena-type levels. Otherwise it
 * activates one pooled button per entry in deckHeroList and slides them into a centered row. A
 * click, or the automatic check run from Update, creates that hero in front of the player, uses up
 * the button and starts a cool-time coroutine. That coroutine drains the remaining buttons' fill
 * and removes the hero when its time ends. Refresh destroys any active hero and rebuilds the
 * buttons from the list, and isCoolTime blocks new spawns while a hero is out.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class UIPanel_Level_HeroDeck : MonoBehaviour
{
	/// <summary>
	/// Fixed hero lifetime and cool time, in seconds, used in Annihilation levels in place of the
	/// player's deckHeroTime stat.
	/// </summary>
	public const float	annihilationDeckDurationTime	= 10f;
	/// <summary>
	/// Auto spawn triggers when the player's hpRate is at or below 0.7.
	/// </summary>
	public const float	supportersSpawnBaseHpRate		= 0.7f;
	/// <summary>
	/// SupportersSpawnProcess runs its checks once at least 0.1 seconds of frame time have built
	/// up.
	/// </summary>
	public const float	checkTerm						= 0.1f;

	/// <summary>
	/// Used in list order: the Nth hero in deckHeroList is shown on the Nth pooled button.
	/// </summary>
	public	UIButton_Level_DeckHero[]	deckHeroButtonPool;
	/// <summary>
	/// Stays null until Start or Refresh builds it from a non-empty list; SupportersSpawnProcess
	/// treats null and empty the same.
	/// </summary>
	public	List<UIButton_Level_DeckHero>	deckHeroButtons { get; protected set; }
	public	bool						isCoolTime { get; protected set; }
	protected float						checkTime = 0f;

	IEnumerator	Start()
	{
		// Polls once per fixed update until the scene state and player avatar are ready.
		while( true )
		{
			if ( null != SceneState_Level.instance && SceneState_Level.instance.isDone && null != AvatarManager.instance.avatarPlayer )
				break;

			yield return new WaitForFixedUpdate();
		}

		// 결투장에서는 사용할 수 없다.
		if	(
				Level.instance.type == Level.eType.Arena
			||	Level.instance.type == Level.eType.FriendMatch
			||	Level.instance.type == Level.eType.MonsterArena
     		||  Level.instance.type == Level.eType.ArenaNet
			)
		{
			gameObject.SetActive(false);
			yield break;
		}

		// 초기화
		foreach ( UIButton_Level_DeckHero button in deckHeroButtonPool )
			button.gameObject.SetActive(false);

		// With an empty list all buttons stay hidden and deckHeroButtons stays null.
		if	(
				0 >= SceneState_Level.instance.deckHeroList.Count
			)
		{
			yield break;
		}

		int	iCnt = 0;
		deckHeroButtons	=	new List<UIButton_Level_DeckHero>();
		foreach ( Play_Hero_Info playHeroInfo in SceneState_Level.instance.deckHeroList )
		{
			deckHeroButtonPool[iCnt].gameObject.SetActive(true);
			deckHeroButtonPool[iCnt].playHeroInfo	=	playHeroInfo;
			deckHeroButtons.Add(deckHeroButtonPool[iCnt]);
			iCnt++;
		}

		UpdateDeckHeroButtonPosition();
	}

	void	Update()
	{
		SupportersSpawnProcess();
	}

	void	UpdateDeckHeroButtonPosition()
	{
		int iCnt = 0;
		foreach ( UIButton_Level_DeckHero button in deckHeroButtons )
		{
			Vector3	vPos = button.transform.localPosition;
			// Centers the row at 100 units apart: three buttons go to x = -100, 0 and 100, two go
			// to -50 and 50, and one goes to 0.
			vPos.x	=	iCnt * 100f - (deckHeroButtons.Count - 1) * 100f * 0.5f;

			iTween.MoveTo(	button.gameObject, iTween.Hash("position", vPos, "time", 0.5f, "easetype", iTween.EaseType.easeOutQuint,
															"islocal", true));
			iCnt++;
		}
	}

	/// <summary>
	/// Same layout as UpdateDeckHeroButtonPosition, but each button is sent MoveComplete when its
	/// tween ends.
	/// </summary>
	void	UpdateDeckHeroButtonPosition_Refresh()
	{
		int iCnt = 0;
		foreach ( UIButton_Level_DeckHero button in deckHeroButtons )
		{
			Vector3	vPos = button.transform.localPosition;
			vPos.x	=	iCnt * 100f - (deckHeroButtons.Count - 1) * 100f * 0.5f;

			iTween.MoveTo(	button.gameObject, iTween.Hash("position", vPos, "time", 0.5f, "easetype", iTween.EaseType.easeOutQuint,
															"islocal", true,
															"oncompletetarget", button.gameObject,
															"oncomplete", "MoveComplete"));
			iCnt++;
		}
	}

	public	void	OnClick_DeckHeroButton(UIButton_Level_DeckHero i_deckHeroButton)
	{
		// Ignores clicks while a deck hero is out.
		if (isCoolTime) 
			return;

		AvatarManager.instance.avatarDeckHero = AvatarManager.instance.CreateArenaUnit(i_deckHeroButton.playHeroInfo, Avatar.eGroup.Party, new AvatarController_Friend(), Level.instance.levelObjectRoot.transform, true);
		// If creation fails, the button is kept and no cool time starts.
		if (null == AvatarManager.instance.avatarDeckHero) 
			return;
		// The hero appears one unit in front of the player, faces the same way, and casts its tag
		// skill at once.
		AvatarManager.instance.avatarDeckHero.transform.position = AvatarManager.instance.avatarPlayer.transform.position + AvatarManager.instance.avatarPlayer.transform.forward;
		AvatarManager.instance.avatarDeckHero.transform.rotation = AvatarManager.instance.avatarPlayer.transform.rotation;
		AvatarManager.instance.avatarDeckHero.CastSkill( Avatar.eSkillSlot.TagSkill );

		if ( Level.instance is Level_Annihilation ||
			 Level.instance is Level_DailyMission ||
			 Level.instance is Level_AttributeDungeon||
             Level.instance is Level_EventMission)
			AvatarManager.instance.avatarDeckHero.gameObject.AddComponent<AvatarFollowPlayerComponent>();

		// Each button is used once: it is hidden, removed from the list, and the rest are
		// re-centered.
		i_deckHeroButton.gameObject.SetActive(false);
		deckHeroButtons.Remove(i_deckHeroButton);
		UpdateDeckHeroButtonPosition();

		StartCoroutine(Coroutine_CoolTime());
	}

	IEnumerator	Coroutine_CoolTime()
	{
		isCoolTime	= true;
		// Lifetime and cool time start equal, so the fill runs from 1 to 0. With deckHeroTime 10,
		// the fill is 0.75 after 2.5 seconds.
		float	fLifeTime	= AvatarManager.instance.avatarPlayer.formula.currentStatus.deckHeroTime;
		float	fCoolTime	= 0;
		fCoolTime = AvatarManager.instance.avatarPlayer.formula.currentStatus.deckHeroTime;

		if(Level.instance.type == Level.eType.Annihilation)
		{
			fLifeTime	= annihilationDeckDurationTime;
			fCoolTime	= annihilationDeckDurationTime;
		}

		// Counts down by frame deltaTime and stops early if the hero dies.
		while ( 0f < fLifeTime && false == AvatarManager.instance.avatarDeckHero.formula.isDead )
		{
			fLifeTime	-=	Time.deltaTime;

			foreach ( UIButton_Level_DeckHero button in deckHeroButtons )
			{
				button.fillAmount	=	fLifeTime / fCoolTime;
			}
			yield return new WaitForEndOfFrame();
		}
		// Only a hero that is still alive gets the return effect and is destroyed here.
		if ( false == AvatarManager.instance.avatarDeckHero.formula.isDead )
		{
			ResourceManager.instance.CreateObject<GameObject>("Fx._Prefabs/Fx/Human_Common/Pc_Chg_Return_Fx01", null, AvatarManager.instance.avatarDeckHero.transform.position);
			AvatarManager.instance.DestroyAvatar(AvatarManager.instance.avatarDeckHero.gameObject);
		}
		// Clearing this lets SupportersSpawnProcess spawn again.
		AvatarManager.instance.avatarDeckHero	=	null;

		foreach ( UIButton_Level_DeckHero button in deckHeroButtons )
		{
			button.fillAmount	=	0f;
		}
		isCoolTime	= false;

		fLifeTime	= 0f;
	}

	public	void Refresh()
	{
		if	(
				Level.instance.type == Level.eType.Arena
			||	Level.instance.type == Level.eType.FriendMatch
			||	Level.instance.type == Level.eType.MonsterArena
			)
		{
			return;
		}

		if ( null == SceneState_Level.instance || null == AvatarManager.instance.avatarPlayer )
			return;

		if	(
				0 >= SceneState_Level.instance.deckHeroList.Count
			)
		{
			return;
		}

		// Stopping the cool-time coroutine skips its cleanup, so isCoolTime and the deck hero are
		// reset here instead.
		StopAllCoroutines();

		isCoolTime	=	false;
		if ( null != AvatarManager.instance.avatarDeckHero )
		{
			AvatarManager.instance.DestroyAvatar(AvatarManager.instance.avatarDeckHero.gameObject);
			AvatarManager.instance.avatarDeckHero = null;
		}

		// Every pooled button is hidden, used ones included, and the row is rebuilt from the full
		// deckHeroList.
		foreach ( UIButton_Level_DeckHero button in deckHeroButtonPool )
			button.gameObject.SetActive(false);

		if ( null != deckHeroButtons )
			deckHeroButtons.Clear();
		deckHeroButtons	=	null;

		{
			int	iCnt	=	0;
			deckHeroButtons	=	new List<UIButton_Level_DeckHero>();
			{
				foreach ( Play_Hero_Info playHeroInfo in SceneState_Level.instance.deckHeroList )
				{
					deckHeroButtonPool[iCnt].gameObject.SetActive(true);
					deckHeroButtonPool[iCnt].playHeroInfo	=	playHeroInfo;
					deckHeroButtons.Add(deckHeroButtonPool[iCnt]);
					iCnt++;
				}

				UpdateDeckHeroButtonPosition_Refresh();
			}
		}
	}

	protected	void	SupportersSpawnProcess()
	{
		checkTime	+=	Time.deltaTime;
		if ( checkTime < checkTerm )
			return;

		// The timer is reset to zero rather than reduced, so any time past 0.1 seconds is dropped.
		checkTime = 0f;

		// 슈퍼터 버튼이 없을 시. 즉 슈퍼터 상황이 아닐시
		if ( null == deckHeroButtons || 0 == deckHeroButtons.Count )
			return;

		// 슈퍼터 지원 중 일시
		if ( isCoolTime )
			return;

		// 결투장에서는 사용할 수 없다.
		if	(
				Level.instance.type == Level.eType.Arena
			||	Level.instance.type == Level.eType.FriendMatch
			||	Level.instance.type == Level.eType.MonsterArena
			)
		{
			return;
		}

		if ( null == SceneState_Level.instance || null == AvatarManager.instance.avatarPlayer )
			return;

		// 자동 전투가 아니다
		if ( null == AvatarManager.instance.avatarPlayer.targetAvatar )
			return;

		// Auto battle and auto supporter spawn must both be on.
		if ( false == GameOption.autoBattle || false == GameOption.autoSupportersSpawn )
			return;

		if ( null != AvatarManager.instance.avatarDeckHero )
			return;

		if ( null != AvatarManager.instance.avatarPlayer.formula && null != AvatarManager.instance.avatarPlayer.formula.currentStatus )
		{
			// 플레이어가 죽은 상태이다.
			if ( AvatarManager.instance.avatarPlayer.formula.isDead )
				return;

			// 지원 스폰 hp율 초과.
			if ( AvatarManager.instance.avatarPlayer.formula.currentStatus.hpRate <= supportersSpawnBaseHpRate )
				OnClick_DeckHeroButton(deckHeroButtons[0]);
		}
	}
}
