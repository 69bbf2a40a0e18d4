/*
 * Toggles auto battle for the player. The isChecked setter stores the choice in
 * GameOption.autoBattle, swaps the background and foreground sprites, shows or hides the auto tag
 * and supporter-spawn checkboxes, and installs a matching avatar controller. Start applies the
 * saved option at once and again once the avatar exists and the level is in play. OnClick flips
 * the state only while in the level.
 */
using UnityEngine;
using System.Collections;

public class UIButton_Level_AutoBattle : MonoBehaviour
{
	public UISprite background;
	public UISprite foreground;
	[SerializeField]
	private GameObject autoMarkFx;		//FX : AutoBattleState
	[SerializeField]
	private UICheckBox_Level_AutoTag autoTagCheckBox;
	[SerializeField]
	private UICheckBox_Level_AutoSupportersSpawn autoSupportersSpawnCheckBox;

	private bool m_isChecked = false;
	public bool isChecked
	{
		get { return m_isChecked; }
		set
		{
			m_isChecked = value;
			GameOption.autoBattle = m_isChecked;
			background.enabled = !m_isChecked;
			foreground.enabled = m_isChecked;
			SetActiveCheckBoxButton(m_isChecked);
			// Monster arena levels get the arena unit controller whatever the checked state, and
			// the effect object is left untouched there. The other branch picks one of four
			// controllers by checked state and giant boss type; for example, checked on a giant
			// boss level gives the auto-battle versus giant boss controller.
			if (Level.instance != null && Level.instance is Level_MonsterArena)
			{
				if (AvatarManager.instance.avatarPlayer != null) {
					AvatarManager.instance.avatarPlayer.avatarController = new AvatarController_ArenaUnit();
				}
			}
			else
			{
				if(m_isChecked == true){
					if (Level.instance != null && Level.instance.type == Level.eType.GiantBoss) {
						if (AvatarManager.instance.avatarPlayer != null) {
							AvatarManager.instance.avatarPlayer.avatarController = new AvatarController_Player_AutoBattle_Versus_GiantBoss();
						}
					}
					else {
						if (AvatarManager.instance.avatarPlayer != null) {
							AvatarManager.instance.avatarPlayer.avatarController = new AvatarController_Player_AutoBattle();
						}
					}
				}
				else {
					if (Level.instance != null && Level.instance.type == Level.eType.GiantBoss) {
						if (AvatarManager.instance.avatarPlayer != null) {
							AvatarManager.instance.avatarPlayer.avatarController = new AvatarController_Player_Versus_GiantBoss();
						}
					}
					else {
						if (AvatarManager.instance.avatarPlayer != null) {
							AvatarManager.instance.avatarPlayer.avatarController = new AvatarController_Player();
						}
					}
				}


				if (autoMarkFx != null)
					autoMarkFx.SetActive(m_isChecked);
			}
		}
	}

	private IEnumerator Start()
	{
		isChecked = GameOption.autoBattle;
		SetActiveCheckBoxButton(GameOption.autoBattle);
		// The value is applied a second time after this wait because the first assignment can run
		// before the player avatar exists, and then the setter installs no controller.
		while (AvatarManager.instance.avatarPlayer == null || Level.instance.state != Level.eState.InLevel)
		{
			yield return new WaitForEndOfFrame();
		}
		isChecked = GameOption.autoBattle;
	}

	void OnClick()
	{
		if (Level.instance.state != Level.eState.InLevel)
			return;
		isChecked = (isChecked == true) ? false : true;
	}

	public void SetActiveCheckBoxButton(bool flag)
	{
		if (autoTagCheckBox != null)
		{
			autoTagCheckBox.gameObject.SetActive(flag);
			autoTagCheckBox.SetImageState();
		}
		if (autoSupportersSpawnCheckBox != null)
		{
			// In arena net mode the supporter-spawn checkbox stays hidden even when auto battle is
			// on.
			if (StartLevel_Info.arenaNetMode)
				autoSupportersSpawnCheckBox.gameObject.SetActive(false);
			else
			{
				autoSupportersSpawnCheckBox.gameObject.SetActive(flag);
				autoSupportersSpawnCheckBox.SetImageState();
			}
		}
	}

	public void OnDisableAutoSkillButton()
	{
	}

	public void ShowMark(bool flag)
	{
		if (autoMarkFx == null)
			return;
		autoMarkFx.SetActive(flag);
	}
}
