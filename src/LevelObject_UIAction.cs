/*
 * Sets the icon sprite and localized text of the level notice panel's spawn notice, based on the
 * lowercased actionName, then completes. The cases fall into groups for element resistance,
 * defensive power, power, and cast-skill notices. An empty or unknown name completes without
 * changing the notice.
 */
using System.Collections;
using System.Collections.Generic;

using UnityEngine;

public class LevelObject_UIAction : LevelObject {
	public string actionName = string.Empty;

	public override void Activate()
	{
		base.Activate();

		StartCoroutine(Coroutine_CheckComplete());
	}

	private IEnumerator Coroutine_CheckComplete()
	{
		// CheckComplete
		// OnAction
		if(string.IsNullOrEmpty(this.actionName))
		{
			OnComplete();
			yield break;
		}

		// Lowercasing the name first makes the match case-insensitive against the lowercase case
		// labels.
		switch(this.actionName.ToLower())
		{
			// Each case writes the same two fields, the foreground sprite name and the text found
			// by its locale key, so adding a notice means adding one case with both values.
			case "notice_spawn_all_resist":
				SceneState_Level.instance.mainPanel.levelNoticePanel.spawnNoticeText.foregroundSprite.spriteName	= "icon_debuff_heal";
				SceneState_Level.instance.mainPanel.levelNoticePanel.spawnNoticeText.text						= LocaleString.Find("Level.Notice.Spawn.AllResist");
				break;
			// The element-specific resist notices each use their own character frame icon; the
			// all-resist notice above uses icon_debuff_heal.
			case "notice_spawn_fire_resist":
				SceneState_Level.instance.mainPanel.levelNoticePanel.spawnNoticeText.foregroundSprite.spriteName	= "character_frame_icon_f";
				SceneState_Level.instance.mainPanel.levelNoticePanel.spawnNoticeText.text						= LocaleString.Find("Level.Notice.Spawn.FireResist");
				break;
			case "notice_spawn_ice_resist":
				SceneState_Level.instance.mainPanel.levelNoticePanel.spawnNoticeText.foregroundSprite.spriteName	= "character_frame_icon_c";
				SceneState_Level.instance.mainPanel.levelNoticePanel.spawnNoticeText.text						= LocaleString.Find("Level.Notice.Spawn.IceResist");
				break;
			case "notice_spawn_electric_resist":
				SceneState_Level.instance.mainPanel.levelNoticePanel.spawnNoticeText.foregroundSprite.spriteName	= "character_frame_icon_n";
				SceneState_Level.instance.mainPanel.levelNoticePanel.spawnNoticeText.text						= LocaleString.Find("Level.Notice.Spawn.ElectricResist");
				break;
			case "notice_spawn_earth_resist":
				SceneState_Level.instance.mainPanel.levelNoticePanel.spawnNoticeText.foregroundSprite.spriteName	= "character_frame_icon_e";
				SceneState_Level.instance.mainPanel.levelNoticePanel.spawnNoticeText.text						= LocaleString.Find("Level.Notice.Spawn.EarthResist");
				break;
			
			// Defensive-power notices use shop_item_df_s for all, icon_buff_att_defense for
			// attack, and icon_buff_reflect for magic.
			case "notice_spawn_all_defensivepower":
				SceneState_Level.instance.mainPanel.levelNoticePanel.spawnNoticeText.foregroundSprite.spriteName	= "shop_item_df_s";
				SceneState_Level.instance.mainPanel.levelNoticePanel.spawnNoticeText.text						= LocaleString.Find("Level.Notice.Spawn.AllDefensivePower");
				break;
			case "notice_spawn_attack_defensivepower":
				SceneState_Level.instance.mainPanel.levelNoticePanel.spawnNoticeText.foregroundSprite.spriteName	= "icon_buff_att_defense";
				SceneState_Level.instance.mainPanel.levelNoticePanel.spawnNoticeText.text						= LocaleString.Find("Level.Notice.Spawn.AttackDefensivePower");
				break;
			case "notice_spawn_magic_defensivepower":
				SceneState_Level.instance.mainPanel.levelNoticePanel.spawnNoticeText.foregroundSprite.spriteName	= "icon_buff_reflect";
				SceneState_Level.instance.mainPanel.levelNoticePanel.spawnNoticeText.text						= LocaleString.Find("Level.Notice.Spawn.MagicDefensivePower");
				break;

			// Power notices use icon_buff_critical for all, icon_buff_attack for attack, and
			// icon_buff_magic for magic.
			case "notice_spawn_all_power":
				SceneState_Level.instance.mainPanel.levelNoticePanel.spawnNoticeText.foregroundSprite.spriteName	= "icon_buff_critical";
				SceneState_Level.instance.mainPanel.levelNoticePanel.spawnNoticeText.text						= LocaleString.Find("Level.Notice.Spawn.AllPower");
				break;
			case "notice_spawn_attack_power":
				SceneState_Level.instance.mainPanel.levelNoticePanel.spawnNoticeText.foregroundSprite.spriteName	= "icon_buff_attack";
				SceneState_Level.instance.mainPanel.levelNoticePanel.spawnNoticeText.text						= LocaleString.Find("Level.Notice.Spawn.AttackPower");
				break;
			case "notice_spawn_magic_power":
				SceneState_Level.instance.mainPanel.levelNoticePanel.spawnNoticeText.foregroundSprite.spriteName	= "icon_buff_magic";
				SceneState_Level.instance.mainPanel.levelNoticePanel.spawnNoticeText.text						= LocaleString.Find("Level.Notice.Spawn.MagicPower");
				break;
			
			// All three cast-skill notices reuse icon_buff_magic, the same sprite as the
			// magic-power notice, and differ only in their locale key.
			case "notice_castskill_hpregen":
				SceneState_Level.instance.mainPanel.levelNoticePanel.spawnNoticeText.foregroundSprite.spriteName	= "icon_buff_magic";
				SceneState_Level.instance.mainPanel.levelNoticePanel.spawnNoticeText.text						= LocaleString.Find("Level.Notice.CastSkill.HpRegen");
				break;
			case "notice_castskill_movespeedup":
				SceneState_Level.instance.mainPanel.levelNoticePanel.spawnNoticeText.foregroundSprite.spriteName	= "icon_buff_magic";
				SceneState_Level.instance.mainPanel.levelNoticePanel.spawnNoticeText.text						= LocaleString.Find("Level.Notice.CastSkill.MoveSpeedUp");
				break;
			case "notice_castskill_allstatusup":
				SceneState_Level.instance.mainPanel.levelNoticePanel.spawnNoticeText.foregroundSprite.spriteName	= "icon_buff_magic";
				SceneState_Level.instance.mainPanel.levelNoticePanel.spawnNoticeText.text						= LocaleString.Find("Level.Notice.CastSkill.AllStatusUp");
				break;

			// An unknown name leaves the notice untouched and completes right away.
			default:
				OnComplete();
				yield break;
		}

		// Every matched case reaches this call, so the object always completes in the same frame
		// it was activated.
		OnComplete();
	}
}
