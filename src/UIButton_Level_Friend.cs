/*
 * Drives the friend-call button in a level. The playHeroInfo setter fills the portrait, icons and
 * labels and sets isStarted, and the comment setter shows localized text and plays a sound keyed
 * by the same string. A click spawns the friend avatar beside the player and starts
 * Coroutine_CallFriend. That coroutine fills the life-time overlay over the player's friendTime,
 * removes a still-living friend, fades the button and deactivates it. Nothing in this class clears
 * isCallFriend, so each button instance calls its friend at most once.
 */
using UnityEngine;
using System.Collections;

public class UIButton_Level_Friend : MonoBehaviour {
	public UIPanel_Level_Player				playerPanel;
	public UITextureFromAssetBundle			backgroundTexture;
	public UITextureFromAssetBundle			heroTexture;
	public UISprite							heroTypeSprite;
	public UISprite							heroJobSprite;
	public UISprite							lifeTimeSprite;
	public UINoticeText						commentNoticeText;

	public UILabel							levelLabel;
	public UILabel							upgradeLevelLabel;

	protected Play_Hero_Info		m_playHeroInfo;
	
	public bool isStarted { get; private set; }
	public bool isCallFriend { get; private set; }
	
	public Play_Hero_Info playHeroInfo
	{
		get {
			return m_playHeroInfo;
		}
		set {
			m_playHeroInfo = value;
			
			heroTexture.spriteName		= m_playHeroInfo.recordHeroInfo.HeroDescInfo.SpriteName;
			heroTypeSprite.spriteName	= m_playHeroInfo.recordHeroInfo.HeroFormulaInfo.SpriteTypeIconName;
			heroJobSprite.spriteName	= m_playHeroInfo.recordHeroInfo.HeroFormulaInfo.SpriteJobIconName;

			lifeTimeSprite.spriteName	= m_playHeroInfo.recordHeroInfo.HeroDescInfo.SpriteName;
			lifeTimeSprite.fillAmount	= 0.0f;
			lifeTimeSprite.enabled		= false;
			
			// level
			int LvMax = (int)m_playHeroInfo.recordHeroInfo.LvMax + m_playHeroInfo.transcendLevelMax;
			if( 0 < m_playHeroInfo.transcendStep )
			{
				levelLabel.color = Player_Info.color_pupple;
			}
			else
			{
				levelLabel.color = Player_Info.color_yellow;
			}
			if( LvMax != m_playHeroInfo.level )
			{
				levelLabel.text = "Lv." + m_playHeroInfo.level;
			}
			else
			{
				levelLabel.text = "Lv." + "MAX";
			}

			if( 0 != m_playHeroInfo.upgradeLevel )
			{
				upgradeLevelLabel.text = "[00FF95]"+ "+" + m_playHeroInfo.upgradeLevel + "[-]";
			}
			else
			{
				upgradeLevelLabel.text = string.Empty;
			}

			isStarted = true;
		}
	}
	public string comment {
		set {
			// The label gets the localized string, while AudioManager.Play receives the raw key.
			commentNoticeText.text	= LocaleString.Find(value);
			// sound
			AudioManager.instance.Play(2, value, false);
		}
	}
	
	private void OnClick()
	{
		// Coroutine_CallFriend sets isCallFriend before its first yield, and that part runs inside
		// StartCoroutine, so the flag is already set when the click that started it returns.
		if( true == isCallFriend )
			return ;
		
		if( Level.instance.state != Level.eState.InLevel )
			return;

		// friend create
		AvatarManager.instance.avatarFriend = AvatarManager.instance.CreateArenaUnit(	m_playHeroInfo, 
																						Avatar.eGroup.Party, 
																						(AvatarController) new AvatarController_Friend(), 
																						Level.instance.levelObjectRoot.transform, 
																						true
																						);
		// If the avatar cannot be created, the click ends before the coroutine starts, which
		// leaves the button usable.
		if( null == AvatarManager.instance.avatarFriend )
			return ;
			
		// The friend appears one unit ahead of the player along its forward vector and takes the
		// player's facing.
		AvatarManager.instance.avatarFriend.transform.position = AvatarManager.instance.avatarPlayer.transform.position + AvatarManager.instance.avatarPlayer.transform.forward;
		AvatarManager.instance.avatarFriend.transform.rotation = AvatarManager.instance.avatarPlayer.transform.rotation;
		AvatarManager.instance.avatarFriend.CastSkill(Avatar.eSkillSlot.TagSkill);

		// Only these two level types attach the follow component.
		if (Level.instance is Level_Annihilation || Level.instance is Level_DailyMission)
		{
			AvatarManager.instance.avatarFriend.gameObject.AddComponent<AvatarFollowPlayerComponent>();
		}

		// friend comment
		SceneState_Level.instance.commentManagerLevel.OnCallFriend();
		
		StartCoroutine( Coroutine_CallFriend() );
	}
		

	private IEnumerator Coroutine_CallFriend()
	{
		isCallFriend = true;
		
		float lifeTime = AvatarManager.instance.avatarPlayer.formula.currentStatus.friendTime;
		
		// cooltime enable
		if( false == lifeTimeSprite.enabled )
		{
			lifeTimeSprite.enabled = true;
		}
					
		// lifeTime
		float fTotalTime = 0.0f;
		// Elapsed time over lifeTime gives the fill, e.g. 5 of 20 seconds shows 0.25; the loop
		// also stops early when the friend dies.
		while( fTotalTime <= lifeTime && false == AvatarManager.instance.avatarFriend.formula.isDead )
		{
			lifeTimeSprite.fillAmount = fTotalTime / lifeTime;
			
			fTotalTime += Time.deltaTime;
						
			yield return new WaitForEndOfFrame();
		}
		lifeTimeSprite.fillAmount = 1.0f;

		// A dead friend skips the leave comment, the return effect and destruction; only a living
		// one is removed here.
		if( false == AvatarManager.instance.avatarFriend.formula.isDead )
		{
			// friend comment
			SceneState_Level.instance.commentManagerLevel.OnLeaveFriend();
			
			// destroy avatar
			ResourceManager.instance.CreateObject<GameObject>("Fx._Prefabs/Fx/Human_Common/Pc_Chg_Return_Fx01", null, AvatarManager.instance.avatarFriend.transform.position);
			AvatarManager.instance.DestroyAvatar( AvatarManager.instance.avatarFriend.gameObject );
		}

		// disable
		foreach(float factor in Loops.LinearFactor(1.0f, 1.0f) )
		{
			// Each frame the three visuals take alpha 1 - factor from the LinearFactor sequence.
			backgroundTexture.alpha		= 1.0f - factor;
			heroTexture.alpha			= 1.0f - factor;
			lifeTimeSprite.alpha		= 1.0f - factor;
			
			yield return new WaitForEndOfFrame();
		}
		
		// avatarFriend still holds the friend reference during the fade and is cleared only
		// afterwards.
		AvatarManager.instance.avatarFriend = null;
		
		// deactive
		gameObject.SetActive(false);
	}

}
