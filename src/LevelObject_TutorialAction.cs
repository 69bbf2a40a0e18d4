/*
 * Runs one tutorial step chosen by actionName, then completes. Some steps wait on a coroutine
 * before finishing: casting the leader skill, or fading in the skill or party panel. The other
 * steps switch a flag on a UI panel, the avatar manager or the level. An empty name completes
 * immediately, and a name that matches no branch completes without doing anything.
 */
using System.Collections;

using UnityEngine;

public class LevelObject_TutorialAction : LevelObject {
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

		// Lowercasing the name and comparing it with lowercase literals makes the match
		// case-insensitive.
		if(this.actionName.ToLower() == "castleaderskill")
		{
			// The leader skill is cast only when the current level is a Level_Tutorial; otherwise
			// this step does nothing.
			if(Level.instance is Level_Tutorial)
			{
				Level_Tutorial tutorialLevel = (Level_Tutorial)Level.instance;
				// Yielding on the started coroutine holds OnComplete back until the cast has
				// finished.
				yield return StartCoroutine(tutorialLevel.CastLeaderSkill());
			}
		}
		else if (this.actionName.ToLower() == "chargempfull")
		{
			// Fills the player's MP to its maximum.
			AvatarManager.instance.avatarPlayer.formula.mp = AvatarManager.instance.avatarPlayer.formula.maxMp;
		}
		else if (this.actionName.ToLower() == "showskillpanel")
		{
			yield return StartCoroutine(SceneState_Level.instance.mainPanel.skillPanel.FadeIn(0.5f));
		}
		else if (this.actionName.ToLower() == "showpartypanel")
		{
			yield return StartCoroutine(SceneState_Level.instance.mainPanel.playerPanel.FadeInPartyPanel(0.5f));
		}
		else if (this.actionName.ToLower() == "highlightmpon")
		{
			SceneState_Level.instance.mainPanel.playerPanel.highlightMp = true;
		}
		else if (this.actionName.ToLower() == "highlightmpoff")
		{
			SceneState_Level.instance.mainPanel.playerPanel.highlightMp = false;
		}
		else if (this.actionName.ToLower() == "highlighthpon")
		{
			SceneState_Level.instance.mainPanel.playerPanel.highlightHp = true;
		}
		else if (this.actionName.ToLower() == "highlighthpoff")
		{
			SceneState_Level.instance.mainPanel.playerPanel.highlightHp = false;
		}
		else if (this.actionName.ToLower() == "highlightpartyon")
		{
			SceneState_Level.instance.mainPanel.playerPanel.highlightParty = true;
		}
		else if (this.actionName.ToLower() == "highlightpartyoff")
		{
			SceneState_Level.instance.mainPanel.playerPanel.highlightParty = false;
		}
		else if (this.actionName.ToLower() == "highlightskillon")
		{
			SceneState_Level.instance.mainPanel.skillPanel.highlightSkill = true;
		}
		else if (this.actionName.ToLower() == "highlightskilloff")
		{
			SceneState_Level.instance.mainPanel.skillPanel.highlightSkill = false;
		}
		else if (this.actionName.ToLower() == "showautobattle")
		{
			SceneState_Level.instance.mainPanel.battlePanel.autoBattleButton.gameObject.SetActive(true);
			// The checkbox state comes from the saved GameOption.autoBattle value.
			SceneState_Level.instance.mainPanel.battlePanel.autoBattleButton.isChecked = GameOption.autoBattle;
		}
		else if(this.actionName.ToLower() == "pauseavatar")
		{
			// The pause and resume names come in pairs, so a later step is needed to clear each
			// flag.
			AvatarManager.instance.pause = true;
		}
		else if(this.actionName.ToLower() == "resumeavatar")
		{
			AvatarManager.instance.pause = false;
		}
		else if(this.actionName.ToLower() == "pausescene")
		{
			Level.instance.pause = true;
		}
		else if(this.actionName.ToLower() == "resumescene")
		{
			Level.instance.pause = false;
		}
		// Every branch reaches this call, including names that matched nothing.
		OnComplete();
	}
}
