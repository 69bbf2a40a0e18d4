// The host's part: what the single-player modes' scenes and prefabs hold beyond a normal stage's: the battle tutorial's
// heroes (the level scene's tutorial party) and its level design's guide objects, the tutorial panels' art, the exit
// panel's message label.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static partial class Scenes
{
	/// <summary>
	/// The level scene's tutorial party (SceneState_Level.tutorialHeroList, used when no party was chosen, as for the
	/// battle tutorial): the first three player heroes of Table_Hero_Info.
	/// </summary>
	static void ModesLevel(SceneState_Level state)
	{
		// The party's buttons and the skill buttons are panels of their own (the tutorial hides them until its guide shows them).
		UIPanel_Level_Player player = state.mainPanel.playerPanel;
		if (player.partyPanel == null || player.partyPanel.gameObject != player.gameObject && !player.partyPanel.transform.IsChildOf(player.transform))
			player.partyPanel = Child(player.gameObject, "partyPanel", true).AddComponent<UIPanel>();
		if (state.mainPanel.skillPanel.GetComponents<UIPanel>().Length == 0)
			state.mainPanel.skillPanel.gameObject.AddComponent<UIPanel>();
		if (state.tutorialHeroList.Count > 0)
			return;
		foreach (GameKernel.IRecord record in GameKernel.GameDatabase.FindTable("Table_Hero_Info").Values.Where(r => !((Record_Hero_Info)r).IsNpc).Take(3))
			state.tutorialHeroList.Add(new Builder_Play_Hero_Info { heroInfoRecordIndex = (int)((Record_Hero_Info)record).Index });
	}

	/// <summary>
	/// The battle tutorial's guide, in the level design's activator beside its spawners: a chain of tutorial objects, each
	/// started when the one before completes: the guide's dialog (a tap goes on), the leader skill, the party panel shown, a
	/// comment shown until the player tags a hero (a tap on a party hero; comment and tag wait in one activator), the skill panel
	/// and the auto battle button shown.
	/// </summary>
	static void ModesStage(Level level, GameObject manager)
	{
		if (!(level is Level_Tutorial) || manager == null)
			return;
		GameObject parent = manager.GetComponentsInChildren<LevelDesign>(true)[0].activateOnStartLevelObject.gameObject;

		GameObject dialogObject = Child(parent, "Tutorial_Dialog", true);
		LevelObject dialog = (LevelObject)dialogObject.AddComponent(typeof(LevelObject).Assembly.GetType("LevelObject_TutorialGuideDialog"));
		Set(dialog, "guideDialogList", new List<string> { "Tutorial.Level.Guide1" });

		LevelObject_TutorialAction leaderSkill = Child(dialogObject, "Tutorial_LeaderSkill", true).AddComponent<LevelObject_TutorialAction>();
		leaderSkill.actionName = "CastLeaderSkill";
		dialog.activateLevelObjectOnComplete = leaderSkill;

		LevelObject_TutorialAction partyPanel = Child(leaderSkill.gameObject, "Tutorial_ShowPartyPanel", true).AddComponent<LevelObject_TutorialAction>();
		partyPanel.actionName = "ShowPartyPanel";
		leaderSkill.activateLevelObjectOnComplete = partyPanel;

		LevelObject_Activator tag = Child(leaderSkill.gameObject, "Tutorial_Tag", true).AddComponent<LevelObject_Activator>();
		partyPanel.activateLevelObjectOnComplete = tag;
		LevelObject_TutorialGuideComment comment = Child(tag.gameObject, "Tutorial_TagComment", true).AddComponent<LevelObject_TutorialGuideComment>();
		comment.guideComment = "Tutorial.Level.Tag";
		comment.completeOnCompleteLevelObject = Child(tag.gameObject, "Tutorial_WaitTag", true).AddComponent<LevelObject_TutorialWaitTag>();

		LevelObject_TutorialAction skillPanel = Child(leaderSkill.gameObject, "Tutorial_ShowSkillPanel", true).AddComponent<LevelObject_TutorialAction>();
		skillPanel.actionName = "ShowSkillPanel";
		tag.activateLevelObjectOnComplete = skillPanel;
		LevelObject_TutorialAction autoBattle = Child(leaderSkill.gameObject, "Tutorial_ShowAutoBattle", true).AddComponent<LevelObject_TutorialAction>();
		autoBattle.actionName = "ShowAutoBattle";
		skillPanel.activateLevelObjectOnComplete = autoBattle;
	}

	/// <summary>
	/// The modes' panels as their prefabs are: the exit panel's message label carries its locale string script and key; the
	/// tutorial guide's sprite is in the tutorial atlas (the guides' pictures) and the dialog takes a tap; the tower reward's card
	/// turns and fades; the wave status's labels have their tweens.
	/// </summary>
	static void ModesPrefab(GameObject prefab)
	{
		if (prefab.name == "LevelExitPanel")
		{
			UILabel message = (UILabel)typeof(UIPanel_Level_Exit).GetField("message", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(prefab.GetComponent<UIPanel_Level_Exit>());
			message.gameObject.AddComponent<LocaleStringToUILabel>().localeStringIndex = "Level.Window.LevelExitPanel.Message";
		}
		if (prefab.name == "Panel_TowerReward")
		{
			// The tower's reward card turns over (its rotation tween) and fades with the panel (a panel of its own).
			Component panel = prefab.GetComponent(typeof(UIRewardCardItem).Assembly.GetType("UIPanel_TowerReward"));
			UIRewardCardItem card = (UIRewardCardItem)panel.GetType().GetField("rewardCardItem", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(panel);
			if (card.GetComponents<TweenRotation>().Length == 0)
				card.gameObject.AddComponent<TweenRotation>();
			if (card.GetComponents<UIPanel>().Length == 0)
				card.gameObject.AddComponent<UIPanel>();
		}
		if (prefab.name == "LevelInfiniteWaveStatus")
		{
			// The wave's countdown label slides and grows in, its clear label grows and fades, each by its tweens.
			UIPanel_Level_InfiniteWaveStatus status = prefab.GetComponent<UIPanel_Level_InfiniteWaveStatus>();
			foreach (var tweens in new[] { new { label = status.countdownLabel, types = new[] { typeof(TweenScale), typeof(TweenPosition) } }, new { label = status.clearLabel, types = new[] { typeof(TweenScale), typeof(TweenAlpha) } } })
				foreach (System.Type type in tweens.types)
					if (tweens.label.GetComponents(type).Length == 0)
						tweens.label.gameObject.AddComponent(type);
		}
		if (prefab.name == "LevelTutorialGuideDialogPanel")
		{
			Component panel = prefab.GetComponent(typeof(UIGuideDialog).Assembly.GetType("UIPanel_LevelTutorialGuideDialog"));
			UIGuideDialog dialog = (UIGuideDialog)panel.GetType().GetField("guideDialog").GetValue(panel);
			UIAtlas atlas = Child(prefab, "TutorialAtlas", true).AddComponent<UIAtlas>();
			foreach (string name in new[] { "tutorial_level_1", "tutorial_level_2", "tutorial_level_3" })
				atlas.spriteList.Add(new UIAtlas.Sprite { name = name, outer = new Rect(0, 0, 256, 256) });
			dialog.guideSprite.atlas = atlas;
			if (dialog.GetComponents<Collider>().Length == 0)
				dialog.gameObject.AddComponent<BoxCollider>();
		}
	}

	/// <summary>A tower floor's and the tower info's reward icon is in the atlas of the tower's reward icons (Table_TowerReward's RewardIcon).</summary>
	static void ModesPrefabData(Component component)
	{
		if (component.GetType().Name != "UINode_TowerFloor" && component.GetType().Name != "UIPanel_TowerInfo")
			return;
		UISprite icon = (UISprite)component.GetType().GetField("spriteRewardIcon", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(component);
		if (icon == null)
			return;
		if (icon.atlas == null)
			icon.atlas = Child(component.gameObject, "RewardIconAtlas", true).AddComponent<UIAtlas>();
		foreach (GameKernel.IRecord record in GameKernel.GameDatabase.FindTable("Table_TowerReward").Values)
			if (icon.atlas.GetSprite(((Record_TowerReward_Info)record).RewardIcon) == null)
				icon.atlas.spriteList.Add(new UIAtlas.Sprite { name = ((Record_TowerReward_Info)record).RewardIcon, outer = new Rect(0, 0, 64, 64) });
	}
}
