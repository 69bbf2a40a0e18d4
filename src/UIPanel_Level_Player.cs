/*
 * Runs the in-level party HUD: a leader status panel, up to four hero buttons and one friend
 * button. Start waits until the level scene and the player avatar exist, then picks one Build_
 * method by level type and sets isStarted. In slot-based modes the Build_ method fills buttons
 * from the party slots; in arena-style modes it fills them from the level's avatar list. A tag
 * click spends Formula.TagMp, calls TagHero and swaps Formula_Status objects between
 * playHeroStatus and the clicked button, so the leader panel keeps showing the active hero.
 * Arena-style modes instead hand control to another avatar through OnClick_HeroChangeButton.
 * m_fAutoTagCoolTime, counted down in Update, holds back CheckAndTryTagHero's automatic tag.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class UIPanel_Level_Player : MonoBehaviour
{
	/// <summary>
	/// Panel whose alpha FadeInPartyPanel drives.
	/// </summary>
	public UIPanel partyPanel;
	/// <summary>
	/// Shows the hero currently in play; its formulaStatus is exchanged with a button's on every
	/// tag or hero change.
	/// </summary>
	public UIPlayHeroStatus playHeroStatus;

	/// <summary>
	/// Slot-based modes use indices 0 and 1 for Party_1 and Party_2 and hide indices 2 and 3, so
	/// they need at least four entries. Arena-style modes fill from index 0 upward.
	/// </summary>
	public UIButton_Level_Hero[] heroButtons;
	public UIButton_Level_Friend friendButton;

	public GameObject highlightMpFx;
	public GameObject highlightHpFx;

	/// <summary>
	/// Offset between buttons in slot-based layouts. After Party_2 the step is 1.3 times the gap,
	/// e.g. a gap of (0,-100,0) moves the friend button a further (0,-130,0).
	/// </summary>
	public Vector3 heroButtonGap = Vector3.zero;

	/// <summary>
	/// Written to every hero button's coolTime after a tag or hero change.
	/// </summary>
	public float tagIgnoreTime = 0.5f;
	/// <summary>
	/// Loaded into m_fAutoTagCoolTime by a manual tag, which keeps CheckAndTryTagHero idle until
	/// Update counts it down to zero.
	/// </summary>
	public float autoTagCoolTime = 3.0f;
	/// <summary>
	/// An auto tag is considered only while the current hero's hpRate is at or below this value.
	/// </summary>
	public float autoTagHpRate = 0.25f;
	/// <summary>
	/// An auto-tag candidate must have an hpRate of at least this value.
	/// </summary>
	public float autoTagTargetHpRate = 0.4f;

	/// <summary>
	/// Set only at the end of Start, after a Build_ method has run; Update does nothing before
	/// then.
	/// </summary>
	public bool isStarted
	{
		get;
		private set;
	}

	public bool highlightMp
	{
		set
		{
			highlightMpFx.SetActive(value);
		}
	}

	public bool highlightHp
	{
		set
		{
			highlightHpFx.SetActive(value);
		}
	}

	/// <summary>
	/// Writes to every hero button, hidden ones included.
	/// </summary>
	public bool highlightParty
	{
		set
		{
			foreach (UIButton_Level_Hero heroButton in heroButtons)
			{
				heroButton.highlight = value;
			}
		}
	}

	/// <summary>
	/// Appends to the caller's list without clearing it. It adds the hero of each active button
	/// that has a status; the leader panel and the friend button are not included.
	/// </summary>
	public void GetStandByHeros(List<Play_Hero_Info> heros)
	{
		UIButton_Level_Hero heroButton = null;
		for (int i = 0; i < heroButtons.Length; i++)
		{
			heroButton = heroButtons[i];
			if (!heroButton.gameObject.activeSelf)
				continue;

			if (heroButton.formulaStatus == null)
				continue;

			heros.Add(heroButton.formulaStatus.playHeroInfo);
		}
	}

	/// <summary>
	/// Runs as a coroutine and polls once per fixed update. The Build_ methods read party slots and
	/// avatar formulas from SceneState_Level and the player avatar, so those must exist first.
	/// </summary>
	IEnumerator Start()
	{
		highlightMp = false;
		highlightParty = false;

		while (true)
		{
			if (null != SceneState_Level.instance &&
				SceneState_Level.instance.isDone &&
				null != AvatarManager.instance.avatarPlayer)
			{
				break;
			}
			yield return new WaitForFixedUpdate();
		}

		// Any level type not named here falls through to Build_Hero_Annihilation.
		if (Level.instance.type == Level.eType.Arena)
		{
			Build_Hero_Arena();
		}
		else if(Level.instance.type == Level.eType.MonsterArena)
		{
            Build_Monster_Arena();
		}
		else if (Level.instance.type == Level.eType.FriendMatch)
		{
			Build_Hero_FriendMatch();
		}
		else if (Level.instance.type == Level.eType.ArenaNet)
		{
			Build_Hero_ArenaNet();
		}
		else
		{
			Build_Hero_Annihilation();
		}

		isStarted = true;
	}
	/// <summary>
	/// Fills the leader panel from the Leader slot, buttons 0 and 1 from Party_1 and Party_2, and
	/// the friend button from Friend_1. Layout starts at button 0's position, and only a filled
	/// slot takes a position and advances it. So if Party_1 is empty, Party_2 moves up to button
	/// 0's spot and no gap is left.
	/// </summary>
	void Build_Hero_Annihilation()
	{
		var slot = SceneState_Level.instance.playerPartyInfo.GetSlot(GameData_Party_Info.eSlot.Leader);
		if (!slot.isEmpty)
		{
			playHeroStatus.formulaStatus = AvatarManager.instance.avatarPlayer.formula.GetHeroStatus(slot.playHeroInfo);
		}

		Vector3 posCur = heroButtons[0].transform.localPosition;

		slot = SceneState_Level.instance.playerPartyInfo.GetSlot(GameData_Party_Info.eSlot.Party_1);
		if (!slot.isEmpty)
		{
			heroButtons[0].formulaStatus = AvatarManager.instance.avatarPlayer.formula.GetHeroStatus(slot.playHeroInfo);
			heroButtons[0].transform.localPosition = posCur;
			posCur += heroButtonGap;
		}
		else
		{
			heroButtons[0].gameObject.SetActive(false);
		}

		slot = SceneState_Level.instance.playerPartyInfo.GetSlot(GameData_Party_Info.eSlot.Party_2);
		if (!slot.isEmpty)
		{
			heroButtons[1].formulaStatus = AvatarManager.instance.avatarPlayer.formula.GetHeroStatus(slot.playHeroInfo);
			heroButtons[1].transform.localPosition = posCur;
			// The extra 0.3 of a gap sets the friend button apart from the party buttons.
			posCur += heroButtonGap + (heroButtonGap * 0.3f);
		}
		else
		{
			heroButtons[1].gameObject.SetActive(false);
		}

		slot = SceneState_Level.instance.playerPartyInfo.GetSlot(GameData_Party_Info.eSlot.Friend_1);
		if (!slot.isEmpty)
		{
			friendButton.playHeroInfo = slot.playHeroInfo;
			friendButton.transform.localPosition = posCur;
		}
		else
		{
			friendButton.gameObject.SetActive(false);
		}

		heroButtons[2].gameObject.SetActive(false);
		heroButtons[3].gameObject.SetActive(false);
	}
	/// <summary>
	/// Same layout as Build_Hero_Annihilation, but no friend entry is built; the friend button is
	/// always hidden.
	/// </summary>
	void Build_Hero_ArenaNet()
	{
		var slot = SceneState_Level.instance.playerPartyInfo.GetSlot(GameData_Party_Info.eSlot.Leader);
		if (!slot.isEmpty)
		{
			playHeroStatus.formulaStatus = AvatarManager.instance.avatarPlayer.formula.GetHeroStatus(slot.playHeroInfo);
		}

		Vector3 posCur = heroButtons[0].transform.localPosition;

		slot = SceneState_Level.instance.playerPartyInfo.GetSlot(GameData_Party_Info.eSlot.Party_1);
		if (!slot.isEmpty)
		{
			heroButtons[0].formulaStatus = AvatarManager.instance.avatarPlayer.formula.GetHeroStatus(slot.playHeroInfo);
			heroButtons[0].transform.localPosition = posCur;
			posCur += heroButtonGap;
		}
		else
		{
			heroButtons[0].gameObject.SetActive(false);
		}

		slot = SceneState_Level.instance.playerPartyInfo.GetSlot(GameData_Party_Info.eSlot.Party_2);
		if (!slot.isEmpty)
		{
			heroButtons[1].formulaStatus = AvatarManager.instance.avatarPlayer.formula.GetHeroStatus(slot.playHeroInfo);
			heroButtons[1].transform.localPosition = posCur;
			posCur += heroButtonGap + (heroButtonGap * 0.3f);
		}
		else
		{
			heroButtons[1].gameObject.SetActive(false);
		}
		friendButton.gameObject.SetActive(false);
		heroButtons[2].gameObject.SetActive(false);
		heroButtons[3].gameObject.SetActive(false);
	}
	/// <summary>
	/// Hides every button, then reactivates one per avatar in the level's partyHeroList, skipping
	/// the player avatar. Buttons are filled in list order and bound to each avatar's
	/// currentStatus, and each keeps its existing local position. partyHeroList must not hold more
	/// non-player avatars than heroButtons has entries.
	/// </summary>
	void Build_Hero_Arena()
	{
		friendButton.gameObject.SetActive(false);
		for (int i = 0; i < heroButtons.Length; i++)
		{
			var button = heroButtons[i];

			button.gameObject.SetActive(false);
		}
		var slot = SceneState_Level.instance.playerPartyInfo.GetSlot(GameData_Party_Info.eSlot.Leader);
		if (!slot.isEmpty)
		{
			playHeroStatus.formulaStatus = AvatarManager.instance.avatarPlayer.formula.GetHeroStatus(slot.playHeroInfo);
		}

		Level_Arena levelArena = Level.instance as Level_Arena;

		// When the level is not a Level_Arena, only the leader panel is set and every button stays
		// hidden.
		if (null == levelArena)
			return;

		int currentIndex = 0;
		for (int i = 0; i < levelArena.partyHeroList.Count; i++)
		{
			var avatar = levelArena.partyHeroList[i];
			if (avatar == AvatarManager.instance.avatarPlayer)
				continue;

			Vector3 posCur = heroButtons[currentIndex].transform.localPosition;

			heroButtons[currentIndex].gameObject.SetActive(true);
			heroButtons[currentIndex].formulaStatus = avatar.formula.currentStatus;
			heroButtons[currentIndex].transform.localPosition = posCur;
			posCur += heroButtonGap;
			currentIndex++;
		}
	}

    /// <summary>
    /// Follows the same pattern as Build_Hero_Arena. The leader comes from the monster Party_1
    /// slot, which may be null and is checked for it.
    /// </summary>
    void Build_Monster_Arena()
    {
		friendButton.gameObject.SetActive(false);
        foreach (var button in heroButtons)
        {
            button.gameObject.SetActive(false);
        }
		{
			Slot_Play_Hero_Info slot = SceneState_Level.instance.playerPartyInfo.GetMonsterSlot(GameData_Party_Info.eMonsterSlot.Party_1);
			   if (slot != null && !slot.isEmpty)
			   {
				   playHeroStatus.formulaStatus = AvatarManager.instance.avatarPlayer.formula.GetHeroStatus(slot.playHeroInfo);
			   }
		}

		Level_MonsterArena levelArena = Level.instance as Level_MonsterArena;

		if (null == levelArena)
			return;
		{
			int currentIndex = 0;
			for (int i = 0; i < levelArena.partyHeroList.Count; i++)
			{
				var avatar = levelArena.partyHeroList[i];
				if (avatar == AvatarManager.instance.avatarPlayer)
					continue;
				Vector3 posCur = heroButtons[currentIndex].transform.localPosition;
				heroButtons[currentIndex].gameObject.SetActive(true);
				heroButtons[currentIndex].formulaStatus = avatar.formula.currentStatus;
				heroButtons[currentIndex].transform.localPosition = posCur;
				posCur += heroButtonGap;
				currentIndex++;
			}
		}
    }

	/// <summary>
	/// Follows the same pattern as Build_Hero_Arena, with the Leader slot and Level_FriendMatch's
	/// avatar list.
	/// </summary>
	void Build_Hero_FriendMatch()
	{
		friendButton.gameObject.SetActive(false);
		foreach (var button in heroButtons)
		{
			button.gameObject.SetActive(false);
		}
		{
			Slot_Play_Hero_Info slot = SceneState_Level.instance.playerPartyInfo.GetSlot(GameData_Party_Info.eSlot.Leader);
			if (!slot.isEmpty)
			{
				playHeroStatus.formulaStatus = AvatarManager.instance.avatarPlayer.formula.GetHeroStatus(slot.playHeroInfo);
			}
		}

		Level_FriendMatch levelArena = Level.instance as Level_FriendMatch;

		if (null == levelArena)
			return;
		{
			int currentIndex = 0;
			for (int i = 0; i < levelArena.partyHeroList.Count; i++)
			{
				var avatar = levelArena.partyHeroList[i];
				if (avatar == AvatarManager.instance.avatarPlayer)
					continue;
				Vector3 posCur = heroButtons[currentIndex].transform.localPosition;
				heroButtons[currentIndex].gameObject.SetActive(true);
				heroButtons[currentIndex].formulaStatus = avatar.formula.currentStatus;
				heroButtons[currentIndex].transform.localPosition = posCur;
				posCur += heroButtonGap;
				currentIndex++;
			}
		}
	}
	/// <summary>
	/// Requires mp of at least TagMp and a living player. It deducts mp, tags in the clicked hero
	/// and swaps statuses, so the button now shows the hero that left. It then restarts the
	/// auto-tag cooldown. Unlike the int overload, it does not check either hero's liveness or
	/// whether the statuses are the same.
	/// </summary>
	public void OnClick_HeroButton(UIButton_Level_Hero i_heroButton)
	{
		if (AvatarManager.instance.avatarPlayer.formula.mp < Formula.TagMp)
			return;

        if (AvatarManager.instance.avatarPlayer.formula.isDead)
            return;

        AvatarManager.instance.avatarPlayer.formula.mp -= Formula.TagMp;
		AvatarManager.instance.avatarPlayer.TagHero(i_heroButton.formulaStatus.playHeroInfo, true);

		Formula_Status formulaStatus = playHeroStatus.formulaStatus;
		playHeroStatus.formulaStatus = i_heroButton.formulaStatus;
		i_heroButton.formulaStatus = formulaStatus;

		m_fAutoTagCoolTime = autoTagCoolTime;

		for (int i = 0; i < heroButtons.Length; i++)
		{
			heroButtons[i].coolTime = tagIgnoreTime;
		}
	}

	/// <summary>
	/// Skips the panel or any button that has no status bound yet, for example a button hidden at
	/// build time.
	/// </summary>
	public void Refresh_All()
	{
		if (playHeroStatus != null && playHeroStatus.formulaStatus != null)
		{
			playHeroStatus.Refresh();
		}

		for (int i = 0; i < heroButtons.Length; i++)
		{
			if (heroButtons[i] == null || heroButtons[i].formulaStatus == null)
				continue;

			heroButtons[i].Refresh();
		}
	}

	/// <summary>
	/// Adds guards to the button overload: the index must be below the array length, the button
	/// must be active in the hierarchy, its status must differ from the leader's, and both heroes
	/// must be alive. The mp and dead-player checks run before the index is looked at.
	/// </summary>
	public void OnClick_HeroButton(int buttonSlotIndex)
	{
		if (AvatarManager.instance.avatarPlayer.formula.mp < Formula.TagMp)
			return;

        if (AvatarManager.instance.avatarPlayer.formula.isDead)
            return;

		if (heroButtons.Length <= buttonSlotIndex)
			return;

		var heroButton = heroButtons[buttonSlotIndex];
		if (false == heroButton.gameObject.activeInHierarchy)
			return;

		if (playHeroStatus.formulaStatus == heroButton.formulaStatus)
			return;

		if (false == playHeroStatus.formulaStatus.isAlive || false == heroButton.formulaStatus.isAlive)
			return;

		AvatarManager.instance.avatarPlayer.formula.mp -= Formula.TagMp;
		AvatarManager.instance.avatarPlayer.TagHero(heroButton.formulaStatus.playHeroInfo, true);

		Formula_Status formulaStatus = playHeroStatus.formulaStatus;
		playHeroStatus.formulaStatus = heroButton.formulaStatus;
		heroButton.formulaStatus = formulaStatus;

		m_fAutoTagCoolTime = autoTagCoolTime;

		for (int i = 0; i < heroButtons.Length; i++)
		{
			heroButtons[i].coolTime = tagIgnoreTime;
		}
	}


	/// <summary>
	/// Works only in Arena, MonsterArena and FriendMatch levels. It finds the avatar whose current
	/// playHeroInfo matches the button, takes control of it, and points the camera and audio at it.
	/// It costs no mp and leaves the auto-tag cooldown alone.
	/// </summary>
	public void OnClick_HeroChangeButton(UIButton_Level_Hero i_heroButton)
	{
        List<Avatar> avatarParty = null;

        if (Level.instance is Level_Arena)
        {
            avatarParty = (Level.instance as Level_Arena).partyHeroList;
        }
        else if (Level.instance is Level_MonsterArena)
        {
            avatarParty = (Level.instance as Level_MonsterArena).partyHeroList;
        }
        else if (Level.instance is Level_FriendMatch)
        {
            avatarParty = (Level.instance as Level_FriendMatch).partyHeroList;
        }
        else
        {
            return;
        }

        Avatar currentAvatar = null;

		// The loop doesn't stop at a match, so the last matching avatar in the list wins.
		for (int i = 0; i < avatarParty.Count; i++)
		{
			var avatar = avatarParty[i];
			if (avatar.formula.currentStatus.playHeroInfo == i_heroButton.formulaStatus.playHeroInfo)
			{
				currentAvatar = avatar;
			}
		}

		// Statuses are swapped only once a matching avatar is found, so the panel and button stay
		// paired with real avatars.
		if (null == currentAvatar)
			return;

		Formula_Status formulaStatus = playHeroStatus.formulaStatus;
		playHeroStatus.formulaStatus = i_heroButton.formulaStatus;
		i_heroButton.formulaStatus = formulaStatus;

		if (AvatarManager.instance.avatarPlayer)
		{
            // The outgoing avatar gets an arena unit controller only while it is alive; a dead one
            // keeps its controller.
            if (!AvatarManager.instance.avatarPlayer.formula.isDead)
			    AvatarManager.instance.avatarPlayer.avatarController = new AvatarController_ArenaUnit();

			AvatarManager.instance.avatarPlayer.ShowPlayerMark(false);
		}

        // MonsterArena gives the new avatar an arena unit controller. Other modes give it a player
        // controller, automatic or manual according to GameOption.autoBattle.
        if (Level.instance is Level_MonsterArena)
        {
            currentAvatar.avatarController = new AvatarController_ArenaUnit();
        }
        else
        {
            if (GameOption.autoBattle)
            {
                currentAvatar.avatarController = new AvatarController_Player_AutoBattle();
            }
            else
            {
                currentAvatar.avatarController = new AvatarController_Player();
            }
        }

        AvatarManager.instance.PlayerChange(currentAvatar);
        SceneState_Level.instance.mainCameraController.targetAvatar = currentAvatar;
		currentAvatar.ShowPlayerMark(true);

		AudioManager.instance.targetObject = currentAvatar.gameObject;
		for (int i = 0; i < heroButtons.Length; i++)
		{
			var heroButton = heroButtons[i];
			heroButton.coolTime = tagIgnoreTime;
		}
	}

	/// <summary>
	/// Switches to the first button, in array order, whose hero maps to a living avatar in the
	/// party list. It does nothing when no such button exists.
	/// </summary>
	public void AutoHeroChange()
	{
		List<Avatar> avatarParty = null;

		if (Level.instance is Level_Arena)
		{
			avatarParty = (Level.instance as Level_Arena).partyHeroList;
		}
		else if (Level.instance is Level_MonsterArena)
		{
			avatarParty = (Level.instance as Level_MonsterArena).partyHeroList;
		}
		else if (Level.instance is Level_FriendMatch)
		{
			avatarParty = (Level.instance as Level_FriendMatch).partyHeroList;
		}
		else
		{
			return;
		}

		for (int i = 0; i < heroButtons.Length; i++)
		{
			UIButton_Level_Hero i_heroButton = heroButtons[i];
			if (i_heroButton.formulaStatus == null || i_heroButton.formulaStatus.playHeroInfo == null)
			{
				continue;
			}

			for (int j = 0; j < avatarParty.Count; j++)
			{
				Avatar currentAvatar = avatarParty[j];
				if (i_heroButton.formulaStatus.playHeroInfo == currentAvatar.formula.currentStatus.playHeroInfo && currentAvatar.formula.isDead == false)
				{
					this.OnClick_HeroChangeButton(i_heroButton);
					return;
				}
			}
		}
	}

	/// <summary>
	/// Counts the cooldown down by frame time and clamps it at zero. For example, 0.02 left with a
	/// deltaTime of 0.033 becomes 0 rather than negative.
	/// </summary>
	void Update()
	{
		if (!isStarted) return;

		if (0 < m_fAutoTagCoolTime)
		{
			m_fAutoTagCoolTime -= Time.deltaTime;

			if (0 > m_fAutoTagCoolTime)
			{
				m_fAutoTagCoolTime = 0;
			}
		}
	}

	/// <summary>
	/// Seconds left before CheckAndTryTagHero may act. It starts at 0, so the first auto tag is not
	/// delayed.
	/// </summary>
	float m_fAutoTagCoolTime = 0.0f;
	/// <summary>
	/// Returns early in arena-style modes, during the cooldown, above autoTagHpRate, unless
	/// autoBattle and autoTag are both on, and when the player is dead. Among active buttons with
	/// enough hpRate and a fillAmount of exactly 0, it picks the highest absolute hp and clicks it.
	/// With defaults and the current hero at 20%, candidates A (50%, hp 800) and B (90%, hp 600)
	/// give A.
	/// </summary>
	public void CheckAndTryTagHero()
	{
		if (Level.instance.type == Level.eType.Arena || Level.instance.type == Level.eType.FriendMatch || Level.instance.type == Level.eType.MonsterArena)
		{
			return;
		}

		if (0 < m_fAutoTagCoolTime)
			return;

		if (AvatarManager.instance.avatarPlayer.formula.currentStatus.hpRate > autoTagHpRate)
			return;

		if (false == GameOption.autoBattle || false == GameOption.autoTag)
			return;

        if (AvatarManager.instance.avatarPlayer.formula.isDead)
            return;

        UIButton_Level_Hero heroButton = null;
		for (int i = 0; i < heroButtons.Length; i++)
		{
			UIButton_Level_Hero button = heroButtons[i];
			if (false == button.gameObject.activeSelf ||
				button.formulaStatus == null)
				continue;

			if (autoTagTargetHpRate <= button.formulaStatus.hpRate && button.fillAmount == 0)
			{
				if (null != heroButton)
				{
					// The strict comparison keeps the earlier button when hp values tie.
					if (button.formulaStatus.hp > heroButton.formulaStatus.hp)
					{
						heroButton = button;
					}
				}
				else
				{
					heroButton = button;
				}
			}
		}

		if (null != heroButton)
		{
			heroButton.OnClick();
		}
	}
	/// <summary>
	/// Checks the leader panel first, then active hero buttons, then the active friend button. The
	/// first match gets the comment, and no match means the comment is dropped.
	/// </summary>
	public void HeroComment(Play_Hero_Info i_playHeroInfo, string i_stringCommentIndex)
	{
		if (playHeroStatus.formulaStatus.playHeroInfo == i_playHeroInfo)
		{
			playHeroStatus.comment = i_stringCommentIndex;
			return;
		}

		for (int i = 0; i < heroButtons.Length; i++)
		{
			UIButton_Level_Hero button = heroButtons[i];
			if (false == button.gameObject.activeSelf)
				continue;
			if (button.formulaStatus.playHeroInfo == i_playHeroInfo)
			{
				button.comment = i_stringCommentIndex;
				return;
			}
		}

		if (friendButton.gameObject.activeSelf &&
			friendButton.playHeroInfo == i_playHeroInfo)
		{
			friendButton.comment = i_stringCommentIndex;
			return;
		}
	}

	/// <summary>
	/// Matches by Formula_Status reference, so only an active hero button gets the effect, never
	/// the leader panel.
	/// </summary>
	public void OnLevelUp(Formula_Status i_formulaStatus)
	{
		for (int i = 0; i < heroButtons.Length; i++)
		{
			UIButton_Level_Hero button = heroButtons[i];
			if (false == button.gameObject.activeSelf)
				continue;

			if (button.formulaStatus == i_formulaStatus)
			{
				ResourceManager.instance.CreateObject<GameObject>("Fx._Prefabs/Fx/UI_Fx/LevelUp_UIFx01", button.transform, Vector3.zero);
				return;
			}
		}
	}
	/// <summary>
	/// Same lookup as OnLevelUp, spawning the notice effect under the matching button.
	/// </summary>
	public void OnSkillEffect(Formula_Status i_formulaStatus)
	{
		for (int i = 0; i < heroButtons.Length; i++)
		{
			UIButton_Level_Hero button = heroButtons[i];
			if (false == button.gameObject.activeSelf)
				continue;

			if (button.formulaStatus == i_formulaStatus)
			{
				ResourceManager.instance.CreateObject<GameObject>("Fx._Prefabs/Fx/UI_Fx/Notice_UIFx01", button.transform, Vector3.zero);
				return;
			}
		}
	}

	/// <summary>
	/// Same reference lookup; writes the text to the matching button's notice label.
	/// </summary>
	public void OnSkillEffectText(Formula_Status i_formulaStatus, string i_stringText)
	{
		for (int i = 0; i < heroButtons.Length; i++)
		{
			UIButton_Level_Hero button = heroButtons[i];
			if (false == button.gameObject.activeSelf)
				continue;

			if (button.formulaStatus == i_formulaStatus)
			{
				button.skillEffectNoticeText.text = i_stringText;
				return;
			}
		}
	}

	/// <summary>
	/// Sets the panel alpha to each factor from RealTimeLoops.LinearFactor over i_fTime, waiting
	/// for the end of each frame in between.
	/// </summary>
	public IEnumerator FadeInPartyPanel(float i_fTime)
	{
		foreach (float factor in RealTimeLoops.LinearFactor(i_fTime, 1))
		{
			partyPanel.alpha = factor;
			yield return new WaitForEndOfFrame();
		}
	}
}
