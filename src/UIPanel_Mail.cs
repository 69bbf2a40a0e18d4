using System.Collections;
using UnityEngine;

/// <summary>
/// The mailbox: one tab a kind of mail (gold and gem, hero and rune, stamina, friendship), each a
/// grid that reads MailManager's list as it is shown. After a reward is taken, MailManager plays the
/// reward effect here and refreshes the open tab.
/// </summary>
[UIPanelPrefab("Prefabs/UI/Mail/Panel_Mail", "Anchor_Center")]
public class UIPanel_Mail : MonoBehaviour
{
	public UIGrid_Mail_GoldGem grid_GoldGem;
	public UIGrid_Mail_HeroRune grid_HeroRune;
	public UIGrid_Mail_Stamina grid_Stamina;
	public UIGrid_Mail_FriendShip grid_FriendShip;

	public GameObject FxPrefab;
	public GameObject FxTrans;

	void Awake()
	{
		PanelRoot.Register<UIPanel_Mail>(this);
		UndoRoot.StackPanel<UIPanel_Mail>(this);
	}

	/// <summary>
	/// Rebuilds the rows of the tabs that are open.
	/// </summary>
	public void RefreshMailList()
	{
		if (grid_GoldGem != null && grid_GoldGem.gameObject.activeInHierarchy) grid_GoldGem.ReFreshMailList();
		if (grid_HeroRune != null && grid_HeroRune.gameObject.activeInHierarchy) grid_HeroRune.ReFreshMailList();
		if (grid_Stamina != null && grid_Stamina.gameObject.activeInHierarchy) grid_Stamina.ReFreshMailList();
		if (grid_FriendShip != null && grid_FriendShip.gameObject.activeInHierarchy) grid_FriendShip.ReFreshMailList();
	}

	/// <summary>
	/// Plays the reward sound and effect and holds 1.1 s before the result is shown.
	/// </summary>
	public IEnumerator Coroutine_ShowFX()
	{
		AudioManager.instance.PlayOneShot((int)eAudioChannel.Channel_1, "soulstone_explosion", true);

		if (FxPrefab != null && FxTrans != null)
		{
			GameObject fx = Instantiate(FxPrefab, FxTrans.transform.position, Quaternion.identity) as GameObject;
			fx.transform.parent = FxTrans.transform;
		}
		yield return new WaitForSeconds(1.1f);
	}

	void OnClick_CheckBox_GoldGem(bool isActive) { if (isActive) ShowTab(grid_GoldGem); }
	void OnClick_CheckBox_HeroRune(bool isActive) { if (isActive) ShowTab(grid_HeroRune); }
	void OnClick_CheckBox_Stamina(bool isActive) { if (isActive) ShowTab(grid_Stamina); }
	void OnClick_CheckBox_FriendShip(bool isActive) { if (isActive) ShowTab(grid_FriendShip); }

	/// <summary>
	/// Only the chosen tab's grid stays active; activating it refills it (the grids refresh in
	/// OnEnable).
	/// </summary>
	private void ShowTab(MonoBehaviour i_grid)
	{
		MonoBehaviour[] grids = { grid_GoldGem, grid_HeroRune, grid_Stamina, grid_FriendShip };
		foreach (MonoBehaviour grid in grids)
		{
			if (grid != null)
				grid.gameObject.SetActive(grid == i_grid);
		}
	}

	void OnClick_Exit()
	{
		PanelRoot.Hide(this);
	}
}
