/*
 * Plays the arena intro before a battle. It fades in the party side, casts the player leader's
 * intro, leader and team-deck skills, and shows VS. It then splits the screen between two cameras
 * for the enemy side and merges them back. Last it shows GO and cross-fades this panel into the
 * game UI. Each step waits either fixed seconds or until the avatar leaves its casting state.
 * isDone turns true when GO finishes, before the final fade, and the panel hides itself at the
 * end.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[UIPanelPrefab("Prefabs/UI/Level/LevelArenaIntroPanel", "Anchor_Center")]
public class UIPanel_Level_ArenaIntro : MonoBehaviour
{
	public bool isDone { get; private set; }
	public	UISprite	backgorundSprite;
	public	UISprite	vsSprite;
	public	UISprite	goSprite;
	
	public	UILabel		partyNameLabel;
	public	UILabel		enemyNameLabel;
	
	public	UISprite	partyBackground;
	public	UISprite	enemyBackground;

	public	bool	isArenaNet		{ get; set; }

	[SerializeField]
	private	float	waitAfterPartyName = 0.3f;
	[SerializeField]
	private	float	waitAfterVS = 0.3f;
	[SerializeField]
	private	float	waitAfterEnemyName = 1.0f;
	[SerializeField]
	private	float	waitAfterGO = 1.0f;
	
	/// <summary>
	/// These store the labels' layout positions from Awake, so that the centring done in the intro
	/// starts from the layout and not from an already shifted position.
	/// </summary>
	private	Vector3	partyNameLeft = new Vector3();
	private	Vector3	enemyNameRight = new Vector3();
	
	// Use this for initialization
	void Awake()
	{
		PanelRoot.Register<UIPanel_Level_ArenaIntro>(this);
		
		partyNameLeft  = partyNameLabel.transform.localPosition;
		enemyNameRight = enemyNameLabel.transform.localPosition;
	}
	
	// Use this for initialization
	void Start()
	{
		StartCoroutine( Coroutine_LevelArenaIntro() );
	}
	
	IEnumerator Coroutine_LevelArenaIntro()
	{
		isDone = false;
		
		SceneState_Level.instance.mainPanel.SetAlpha_GameUI(0.0f);
		
		UIPanel panel = GetComponent<UIPanel>();
		panel.alpha = 1.0f;

		// The collider stays enabled for the whole intro and is turned off once isDone is set.
		collider.enabled = true;

		partyNameLabel.gameObject.SetActive(false);
		enemyNameLabel.gameObject.SetActive(false);
		
		backgorundSprite.gameObject.SetActive(false);
		vsSprite.gameObject.SetActive(false);
		goSprite.gameObject.SetActive(false);
		
		partyNameLabel.text = StartLevel_Info.playerNickName;
		enemyNameLabel.text = StartLevel_Info.enemyNickName;
		
		// Width is relativeSize.x times the font size. With a centre pivot, moving the label by
		// half its width keeps an edge in place: a 200-wide party name gets its centre at
		// left+100, so its left edge stays at the stored position. The enemy name keeps its right
		// edge instead.
		float partyNameWidth = partyNameLabel.relativeSize.x * partyNameLabel.font.size;
		float enemyNameWidth = enemyNameLabel.relativeSize.x * enemyNameLabel.font.size;

		partyNameLabel.pivot = UIWidget.Pivot.Center;
		partyNameLabel.transform.localPosition = new Vector3(partyNameLeft.x + partyNameWidth * 0.5f, partyNameLeft.y, partyNameLeft.z);
		
		enemyNameLabel.pivot = UIWidget.Pivot.Center;
		enemyNameLabel.transform.localPosition = new Vector3(enemyNameRight.x - enemyNameWidth * 0.5f, enemyNameRight.y, enemyNameRight.z);
		
		partyBackground.alpha = 0.0f;
		enemyBackground.alpha = 0.0f;
		
		// The sequence starts only after the main panel's player panel reports it has started.
		while( ! SceneState_Level.instance.mainPanel.playerPanel.isStarted )
		{
			yield return new WaitForEndOfFrame();
		}
		
		// 파티 배경 연출
		foreach( float factor in Loops.SinFactor(0.3f, 1.0f) )
		{
			partyBackground.alpha = factor;
			yield return new WaitForEndOfFrame();
		}

		// 파티 이름 표시
		AudioManager.instance.PlayOneShot(2, "partyname");
		partyNameLabel.gameObject.SetActive(true);
		iTween.ScaleFrom(partyNameLabel.gameObject, iTween.Hash("time", 0.5f, "scale", new Vector3(partyNameLabel.transform.localScale.x + 80f, partyNameLabel.transform.localScale.y + 80f, partyNameLabel.transform.localScale.z), "easetype", iTween.EaseType.easeOutBounce));
		
		yield return new WaitForSeconds(0.2f);
		
		// 파티 대사 연출
		if( isArenaNet )
		{
			(AvatarManager.instance.avatarPlayer as Avatar_NetPlayer).LocalCastSkill(2000, AvatarManager.instance.avatarPlayer);
		}
		else
		{
			AvatarManager.instance.avatarPlayer.CastSkill(2000, AvatarManager.instance.avatarPlayer);
		}
		
		// Skill 2000 is cast on the player avatar itself, and the intro then waits each frame
		// until its state name reads Idle again.
		while( AvatarManager.instance.avatarPlayer.stateCurrent.ToString() != "Idle" )
		{
			yield return new WaitForEndOfFrame();
		}
		
		// 파티 리더의 시전효과
		AvatarManager.instance.avatarPlayer.CastSkill(Avatar.eSkillSlot.LeaderSkill);
		while( AvatarManager.instance.avatarPlayer.stateCurrent.ToString() != "Idle" )
		{
			yield return new WaitForEndOfFrame();
		}
		
		
		List<int> listStartSkill = new List<int>();
		// The start skill IDs are copied into a plain int list for CreateSpawnSkillEffect.
		foreach( GameKernel.SecureInt index in StartLevel_Info.startSkillList )
		{
			listStartSkill.Add( index );
		}
		AvatarManager.instance.avatarPlayer.formula.CreateSpawnSkillEffect( listStartSkill );
		
		// A null team-deck list skips this step. Otherwise each skill is cast in turn, and the
		// next one waits until the avatar's state is no longer Skill.
		if( null != AvatarManager.instance.avatarPlayer.formula.currentStatus.playHeroInfo.teamDeckSkills )
		{
			foreach (GameKernel.SecureInt teamDeckSkill in AvatarManager.instance.avatarPlayer.formula.currentStatus.playHeroInfo.teamDeckSkills)
			{
				if( isArenaNet )
				{	
					(AvatarManager.instance.avatarPlayer as Avatar_NetPlayer).LocalCastSkill(teamDeckSkill.Value, AvatarManager.instance.avatarPlayer);
				}
				else
				{
					AvatarManager.instance.avatarPlayer.CastSkill(teamDeckSkill.Value, AvatarManager.instance.avatarPlayer);
					Debug.Log("====================== +  : " + teamDeckSkill.Value);
				}
				while( AvatarManager.instance.avatarPlayer.stateCurrent.ToString() == "Skill" )
				{
					yield return new WaitForEndOfFrame();
				}
			}
		}
		
		yield return new WaitForSeconds(waitAfterPartyName);
		
		// 대결 연출
		backgorundSprite.gameObject.SetActive(true);
		Vector3 backgroundScale = backgorundSprite.transform.localScale;
		// Only the background's X scale changes, tweened to 1280 over 0.2 seconds.
		backgroundScale.x = 1280;
		iTween.ScaleTo(backgorundSprite.gameObject, iTween.Hash("scale", backgroundScale, "time", 0.2f));
		
		AudioManager.instance.PlayOneShot(2, "vs");
		vsSprite.gameObject.SetActive(true);
		iTween.PunchScale(vsSprite.gameObject, vsSprite.transform.localScale * 0.05f, 0.3f);
		
		yield return new WaitForSeconds(waitAfterVS);
		
		// 리치 연출
		SceneState_Level.instance.subCameraController.gameObject.SetActive(true);
		
		// At factor 1 the main camera covers 0 to 0.5 of the screen width and the sub camera 0.49
		// to 1, so the two views overlap slightly.
		foreach( float factor in Loops.SinFactor(0.5f, 1.0f) )
		{
			SceneState_Level.instance.mainCameraController.SetViewPortRect(Rect.MinMaxRect(0.0f, 0.0f, 1.0f - 0.5f * factor, 1.0f) );
			SceneState_Level.instance.subCameraController.SetViewPortRect(Rect.MinMaxRect(0.99f - 0.5f * factor, 0.0f, 1.0f, 1.0f) );
			yield return new WaitForEndOfFrame();
		}
		
		// 적 배경 연출
		foreach( float factor in Loops.SinFactor(0.3f, 1.0f) )
		{
			enemyBackground.alpha = factor;
			yield return new WaitForEndOfFrame();
		}
		
		// 적 이름 표시
		AudioManager.instance.PlayOneShot(2, "enemyname");
		enemyNameLabel.gameObject.SetActive(true);
		iTween.ScaleFrom(enemyNameLabel.gameObject, iTween.Hash("time", 0.5f, "scale", new Vector3(enemyNameLabel.transform.localScale.x + 80f, enemyNameLabel.transform.localScale.y + 80f, enemyNameLabel.transform.localScale.z), "easetype", iTween.EaseType.easeOutBounce));
		
		yield return new WaitForSeconds(0.2f);
		
		// 적 대사 연출
		if( isArenaNet )
		{
			(AvatarManager.instance.avatarEnemyLeader as Avatar_NetUnit).LocalCastSkill(2000, AvatarManager.instance.avatarEnemyLeader);
		}
		else
		{
			AvatarManager.instance.avatarEnemyLeader.CastSkill(2000, AvatarManager.instance.avatarEnemyLeader);
		}
		
		while( AvatarManager.instance.avatarEnemyLeader.stateCurrent.ToString() != "Idle" )
		{
			yield return new WaitForEndOfFrame();
		}
		
		// 적 리더의 시전효과
		AvatarManager.instance.avatarEnemyLeader.CastSkill(Avatar.eSkillSlot.LeaderSkill);
		while( AvatarManager.instance.avatarEnemyLeader.stateCurrent.ToString() != "Idle" )
		{
			yield return new WaitForEndOfFrame();
		}
		
		// The enemy leader runs the same team-deck loop as the player, without the debug log.
		if( null != AvatarManager.instance.avatarEnemyLeader.formula.currentStatus.playHeroInfo.teamDeckSkills )
		{
			foreach (GameKernel.SecureInt teamDeckSkill in AvatarManager.instance.avatarEnemyLeader.formula.currentStatus.playHeroInfo.teamDeckSkills)
			{
				if( isArenaNet )
				{	
					(AvatarManager.instance.avatarEnemyLeader as Avatar_NetUnit).LocalCastSkill(teamDeckSkill.Value, AvatarManager.instance.avatarEnemyLeader);
				}
				else
				{
					AvatarManager.instance.avatarEnemyLeader.CastSkill(teamDeckSkill.Value, AvatarManager.instance.avatarEnemyLeader);
				}
				while( AvatarManager.instance.avatarEnemyLeader.stateCurrent.ToString() == "Skill" )
				{
					yield return new WaitForEndOfFrame();
				}
			}
		}
		
		yield return new WaitForSeconds(waitAfterEnemyName);
		
		// 리치 복귀 연출
		foreach( float factor in Loops.SinFactor(0.3f, 1.0f) )
		{
			// At factor 1 the main camera is back to full width and the sub camera covers only
			// 0.99 to 1. The sub camera is then disabled.
			SceneState_Level.instance.mainCameraController.SetViewPortRect(Rect.MinMaxRect(0.0f, 0.0f, 0.5f + 0.5f * factor, 1.0f) );
			SceneState_Level.instance.subCameraController.SetViewPortRect(Rect.MinMaxRect(0.49f + 0.5f * factor, 0.0f, 1.0f, 1.0f) );
			yield return new WaitForEndOfFrame();
		}
		
		SceneState_Level.instance.subCameraController.gameObject.SetActive(false);
		
		// GO 연출
		AudioManager.instance.PlayOneShot(2, "go");
		
		vsSprite.gameObject.SetActive(false);
		goSprite.gameObject.SetActive(true);
		iTween.ShakePosition(goSprite.gameObject, new Vector3(0.05f, 0.05f, 0.0f), 0.5f);
		
		yield return new WaitForSeconds(waitAfterGO);
		
		// 전투 시작
		isDone = true;
		collider.enabled = false;
		
		foreach( float factor in Loops.SinFactor(0.5f, 1.0f) )
		{
			// The intro panel's alpha and the game UI's alpha move in opposite directions, so the
			// two always sum to 1.
			panel.alpha = 1.0f - factor;
			SceneState_Level.instance.mainPanel.SetAlpha_GameUI(factor);
			yield return new WaitForEndOfFrame();
		}
		
		PanelRoot.Hide<UIPanel_Level_ArenaIntro>();
	}
}
