/*
 * Runs the level-failure screen: Start plays the failure music and starts one coroutine that fades
 * in the background sprites, plays the fail sound, shows the guild giant-boss result panel and
 * close button in GiantBoss levels, and then fades in the fail sprite. isDone reports when the
 * screen has finished. It becomes true after delayLeaveLevel seconds if the close button is
 * hidden, or when OnButtonClick runs. The giant-boss properties push each value to its label as
 * soon as they are set.
 */
using UnityEngine;
using System.Collections;

[UIPanelPrefab("Prefabs/UI/Level/LevelFailPanel", Anchor.Center)]
public class UIPanel_Level_Fail : MonoBehaviour {
	public float backgroundFadeInTime = 0.5f;
	public float levelFailFadeInTime = 0.5f;
	public float delayLeaveLevel = 2f;

	public UISprite graySprite;
	public UISprite backgroundSprite;
    public UISprite backgroundSprite_L;
    public UISprite backgroundSprite_R;
    public UISprite levelFailSprite;

	public UIPanel Panel_GuildGiantBossResult;
	public UILabel Label_GuildGiantBossScore;
	public UILabel Label_GuildGiantBossGuildPoint;
	public UILabel Label_GuildGiantBossLoyaltyPoint;
	public UILabel Label_GuildGiantBossLastDamage;
	public UILabel Label_GuildGiantBossDamage;

	ulong guildGiantBoss_score = 0;
	/// <summary>
	/// Each giant-boss setter stores the value and writes it straight to its label, so the label
	/// must be assigned before the property is set.
	/// </summary>
	public ulong GuildGiantBossScore
	{
		get {	return guildGiantBoss_score;	}
		set {
			guildGiantBoss_score = value;
			Label_GuildGiantBossScore.text = guildGiantBoss_score.ToString();
		}
	}

	ulong guildGiantBossGuild_point = 0;
	public ulong GuildGiantBossGuildPoint
	{
		get {	return guildGiantBossGuild_point;	}
		set {
			guildGiantBossGuild_point = value;
			Label_GuildGiantBossGuildPoint.text = guildGiantBossGuild_point.ToString();
		}
	}

	uint guildGiantBossLoyalty_point = 0;
	public uint GuildGiantBossLoyaltyPoint
	{
		get {	return guildGiantBossLoyalty_point;	}
		set {
			guildGiantBossLoyalty_point = value;
			Label_GuildGiantBossLoyaltyPoint.text = guildGiantBossLoyalty_point.ToString();
		}
	}

	string guildGiantBossLast_damage = string.Empty;
	public string GuildGiantBossLastDamage
	{
		get {	return guildGiantBossLast_damage;	}
		set {
			guildGiantBossLast_damage = value;
			Label_GuildGiantBossLastDamage.text = guildGiantBossLast_damage;
		}
	}

	int guildGiantBoss_damage = 0;
	public int GuildGiantBossDamage
	{
		get {	return guildGiantBoss_damage;	}
		set {
			guildGiantBoss_damage = value;
			Label_GuildGiantBossDamage.text = guildGiantBoss_damage.ToString();
		}
	}

	public bool isDone	{	get;protected set; }

	[SerializeField]
	GameObject nodeButtonClose;

	public PlaySoundOneShot levelFailSound;
	void Awake()
	{
		PanelRoot.Register(this);
		// The close button starts hidden. Only the coroutine's GiantBoss branch or ShowButtonClose
		// reveals it.
		nodeButtonClose.SetActive(false);
	}

	void Start()
	{
		isDone = false;
        AudioManager.instance.Play(0, "BGM_MissionFail", true);
        
		StartCoroutine(Coroutine_LevelFail());
	}

	public void ShowButtonClose()
	{
		nodeButtonClose.SetActive(true);
	}

	protected virtual IEnumerator Coroutine_LevelFail()
	{
		if ( Level.instance.type == Level.eType.GiantBoss )
			nodeButtonClose.SetActive(false);

		graySprite.alpha = 0.6f;
		// The chained assignment zeroes all four sprites, so each fade starts from fully
		// transparent.
		backgroundSprite.alpha = levelFailSprite.alpha = backgroundSprite_L.alpha = backgroundSprite_R.alpha = 0f;
		Panel_GuildGiantBossResult.gameObject.SetActive(false);
		yield return new WaitForSeconds(0.5f);

		// Alpha follows each factor FixedLoops.SinFactor yields for backgroundFadeInTime, one step
		// per fixed update.
		foreach ( float factor in FixedLoops.SinFactor(backgroundFadeInTime))
		{
			backgroundSprite.alpha = factor;
			backgroundSprite_L.alpha = factor;
			backgroundSprite_R.alpha = factor;
			yield return new WaitForFixedUpdate();
		}

		yield return new WaitForSeconds(0.5f);

		levelFailSound.Play();

		if ( Level.instance.type == Level.eType.GiantBoss )
		{
			Panel_GuildGiantBossResult.gameObject.SetActive(true);
			foreach ( float factor in FixedLoops.SinFactor(0.2f) )
			{
				Panel_GuildGiantBossResult.alpha = factor;
				yield return new WaitForFixedUpdate();
			}

			// Showing the close button here makes the check below end the coroutine, so a
			// GiantBoss failure finishes only through OnButtonClick.
			nodeButtonClose.SetActive(true);
		}

		foreach ( float factor in FixedLoops.SinFactor(levelFailFadeInTime))
		{
			levelFailSprite.alpha = factor;
			yield return new WaitForFixedUpdate();
		}

		// If the close button is visible, completion is left to the button, and the automatic
		// leave delay is skipped.
		if ( nodeButtonClose.activeSelf )
			yield break;

		yield return new WaitForSeconds(delayLeaveLevel);

		// The button is checked again because ShowButtonClose may have been called during the
		// delay.
		if ( false == nodeButtonClose.activeSelf )
			isDone = true;
	}

	/// <summary>
	/// Sets isDone when the close button is pressed.
	/// </summary>
	void OnButtonClick()
	{
		isDone = true;
	}

}
