/*
 * Plays the stage-clear banner and reports when it is finished through isDone. Awake registers the
 * panel with PanelRoot and hides the close button, and Start resets isDone and runs
 * Coroutine_LevelClear. That coroutine hides every sprite, fades in the dim layer and backgrounds,
 * and on giant boss levels fades in the result panel and shows the close button. It then pops in
 * the title with an effect and plays the mission-success music. Without a close button the banner
 * fades out and sets isDone; with one, isDone waits for OnClick_Close.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[UIPanelPrefab("Prefabs/UI/Level/LevelClearPanel", "Anchor_Center")]
public class UIPanel_Level_Clear : MonoBehaviour
{
	public UISprite whiteSprite;
	public UISprite graySprite;
	public UISprite backgroundSprite;
	public UISprite backgroundSprite_L;
	public UISprite backgroundSprite_R;
	public UISprite levelClearSprite;
	public PlaySoundOneShot spriteMoveSound;
	public PlaySoundOneShot scaleSound;

	public GameObject Title;
	public GameObject FxPrefab;

	public GameObject nodeButtonClose;

	public UIPanel Panel_GuildGiantBossResult;
	public UILabel Label_GuildGiantBossScore;
	public UILabel Label_GuildGiantBossGuildPoint;
	public UILabel Label_GuildGiantBossLoyaltyPoint;
	public UILabel Label_GuildGiantBossLastDamage;
	public UILabel Label_GuildGiantBossDamage;


	/// <summary>
	/// Each GuildGiantBoss setter stores the value and writes it straight to its label, so the
	/// matching label must be assigned before a setter runs.
	/// </summary>
	private ulong guildGiantBoss_score = 0;
	public ulong GuildGiantBossScore
	{
		get { return guildGiantBoss_score; }
		set
		{
			guildGiantBoss_score = value;
			Label_GuildGiantBossScore.text = guildGiantBoss_score.ToString();
		}
	}

	private ulong guildGiantBossGuild_point = 0;
	public ulong GuildGiantBossGuildPoint
	{
		get { return guildGiantBossGuild_point; }
		set
		{
			guildGiantBossGuild_point = value;
			Label_GuildGiantBossGuildPoint.text = guildGiantBossGuild_point.ToString();
		}
	}

	private uint guildGiantBossLoyalty_point = 0;
	public uint GuildGiantBossLoyaltyPoint
	{
		get { return guildGiantBossLoyalty_point; }
		set
		{
			guildGiantBossLoyalty_point = value;
			Label_GuildGiantBossLoyaltyPoint.text = guildGiantBossLoyalty_point.ToString();
		}
	}

	private string guildGiantBossLast_damage = string.Empty;
	public string GuildGiantBossLastDamage
	{
		get { return guildGiantBossLast_damage; }
		set
		{
			guildGiantBossLast_damage = value;
			Label_GuildGiantBossLastDamage.text = guildGiantBossLast_damage;
		}
	}

	private int guildGiantBoss_damage = 0;
	public int GuildGiantBossDamage
	{
		get { return guildGiantBoss_damage; }
		set
		{
			guildGiantBoss_damage = value;
			Label_GuildGiantBossDamage.text = guildGiantBoss_damage.ToString();
		}
	}

	/// <summary>
	/// Becomes true either when the closing fade ends with no close button or when OnClick_Close
	/// runs.
	/// </summary>
	private bool m_isDone = false;
	public bool isDone { get { return m_isDone; } }

	void Awake()
	{
		PanelRoot.Register<UIPanel_Level_Clear>(this);

		// Stays hidden until the coroutine or ShowButtonClose turns it on; its active state later
		// decides whether the banner fades out by itself.
		nodeButtonClose.SetActive(false);
	}

	void Start()
	{
		m_isDone = false;
		StartCoroutine(Coroutine_LevelClear());
	}

	/// <summary>
	/// If this runs before the coroutine's final one-second hold ends, the coroutine stops there
	/// and only OnClick_Close can set isDone.
	/// </summary>
	public void ShowButtonClose()
	{
		nodeButtonClose.SetActive(true);
	}

	IEnumerator Coroutine_LevelClear()
	{
		if (Level.instance.type == Level.eType.GiantBoss)
			nodeButtonClose.SetActive(false);

		whiteSprite.alpha = 0f;
		graySprite.alpha = 0f;
		backgroundSprite.alpha = 0f;
		backgroundSprite_L.alpha = 0f;
		backgroundSprite_R.alpha = 0f;
		levelClearSprite.alpha = 0f;
		Panel_GuildGiantBossResult.gameObject.SetActive(false);

		yield return new WaitForSeconds(1f);

		spriteMoveSound.Play();

		// Gray is scaled by 0.3 so it only dims the scene, while the backgrounds take the full
		// factor.
		foreach (var factor in FixedLoops.SinFactor(0.2f))
		{
			graySprite.alpha = factor * 0.3f;
			backgroundSprite_L.alpha = factor;
			backgroundSprite_R.alpha = factor;
			backgroundSprite.alpha = factor;
			yield return new WaitForFixedUpdate();
		}
		yield return new WaitForSeconds(0.5f);

		if (Level.instance.type == Level.eType.GiantBoss)
		{
			Panel_GuildGiantBossResult.gameObject.SetActive(true);

			// The close button appears only after the result panel has faded in.
			foreach (var factor in FixedLoops.SinFactor(0.2f))
			{
				Panel_GuildGiantBossResult.alpha = factor;
				yield return new WaitForFixedUpdate();
			}

			nodeButtonClose.SetActive(true);
		}

		scaleSound.Play();

		levelClearSprite.alpha = 1f;
		Vector3 vLevelScale = levelClearSprite.transform.localScale;
		// The title starts at three times its size, and ScaleTo shrinks it back to the stored
		// scale over 0.3 seconds with an exponential ease-out.
		levelClearSprite.transform.localScale = vLevelScale * 3f;

		var fx = Instantiate(FxPrefab, Title.transform.position, Quaternion.identity) as GameObject;
		fx.transform.parent = Title.transform;
		iTween.ScaleTo(levelClearSprite.gameObject, iTween.Hash(
			"scale", vLevelScale,
			"time", .3f,
			"easetype", iTween.EaseType.easeOutExpo
			));

		foreach (var factor in FixedLoops.SinFactor(0.5f))
		{
			whiteSprite.alpha = 1f - factor;
			yield return new WaitForFixedUpdate();
		}

		AudioManager.instance.Play(0, "BGM_MissionSuccess", false);

		yield return new WaitForSeconds(1f);

		// While a close button is showing, the banner stays on screen and completion waits for
		// OnClick_Close.
		if (nodeButtonClose.activeSelf == true)
			yield break;

		foreach (var factor in FixedLoops.SinFactor(0.5f))
		{
			backgroundSprite.alpha = 1f - factor;
			backgroundSprite_L.alpha = 1f - factor;
			backgroundSprite_R.alpha = 1f - factor;
			levelClearSprite.alpha = 1f - factor;
			graySprite.alpha = (1f - factor) * 0.3f;
			yield return new WaitForFixedUpdate();
		}

		// If the close button was turned on during the fade-out, completion is again left to
		// OnClick_Close.
		if (nodeButtonClose.activeSelf == false)
			m_isDone = true;
	}

	void OnClick_Close()
	{
		m_isDone = true;
	}
}
